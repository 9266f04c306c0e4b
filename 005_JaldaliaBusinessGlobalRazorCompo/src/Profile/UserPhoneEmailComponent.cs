/*
 * Renders the contact part of a profile window: mobile number, phone number and email address,
 * each bound both ways to ViewModel.ProfileEmailPhone. It follows the same pattern as
 * UserNameComponent. A render fragment reads current values on each render, writes edits back
 * through ValueChanged callbacks, and pairs every input with a ValidationMessage on the same
 * property expression. IsEnabled decides whether the fields are editable and whether
 * data-annotation validation and the Cancel/Save row are rendered at all. Cancel raises
 * WindowCloseEvent for the parent, while Save submits the enclosing form.
 */
using System;
using System.Linq.Expressions;
using System.Security.Claims;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Client.ViewModels.Profile;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Telerik.FontIcons;
using Microsoft.AspNetCore.Components.Forms;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Profile;

public class UserPhoneEmailComponent : ComponentViewModelBase<ProfileViewModel>
{

	/// <summary>
	/// When false, all three inputs render disabled and neither the validator nor the buttons are
	/// built.
	/// </summary>
	[Parameter]
	public bool IsEnabled { get; set; }

	/// <summary>
	/// Raised by Cancel; the parent decides what closing the window means.
	/// </summary>
	[Parameter]
	public EventCallback WindowCloseEvent { get; set; }
		
	public override void OnViewModelChange()
	{
			
	}

	/// <summary>
	/// The EditContext argument goes unused; the validator and messages rely on the cascaded
	/// context. Values are read from the view model each time the fragment runs, so a re-render
	/// shows the latest stored contact data.
	/// </summary>
	private RenderFragment PhoneEmailFormContent(EditContext context) => builder =>
	{
		// The validator is added only in edit mode, so a read-only view never runs data-annotation
		// checks or shows their messages.
		if (IsEnabled)
		{
			builder.OpenComponent<DataAnnotationsValidator>(0);
			builder.CloseComponent();
		}

		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "profile");
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "profile-first");

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "input-wrap text");
		builder.AddMarkupContent(7, "<label for=\"mobilePhone\">Mobile Number</label>");
		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "input-wrap-inner");
		// A masked text box limits typing to the mask's pattern; the phone field below uses the
		// same mask.
		builder.OpenComponent<TelerikMaskedTextBox>(10);
		builder.AddComponentParameter(11, "Enabled", IsEnabled);
		builder.AddComponentParameter(12, "Id", "mobilePhone");
		// In Telerik masks 0 requires a digit and 9 accepts a digit or a space, so the pattern
		// takes up to three area-code positions and seven required digits; typing 5551234567 shows
		// (555) 123-4567.
		builder.AddComponentParameter(13, "Mask", "(999) 000-0000");
		builder.AddComponentParameter(14, "Value", ViewModel.ProfileEmailPhone.MobileNumber);
		builder.AddComponentParameter(15, "ValueChanged",
			EventCallback.Factory.Create<string>(this, value => ViewModel.ProfileEmailPhone.MobileNumber = value));
		// ValueExpression points at MobileNumber so edits are recorded against that field in the
		// EditContext, which is what lets the ValidationMessage below find its errors.
		builder.AddComponentParameter(16, "ValueExpression",
			(Expression<Func<string>>)(() => ViewModel.ProfileEmailPhone.MobileNumber));
		builder.CloseComponent();
		// For matches the ValueExpression above; a different expression would show another field's
		// messages here.
		builder.OpenComponent<ValidationMessage<string>>(17);
		builder.AddComponentParameter(18, "For",
			(Expression<Func<string>>)(() => ViewModel.ProfileEmailPhone.MobileNumber));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "input-wrap text");
		builder.AddMarkupContent(21, "<label for=\"phone\">Phone Number</label>");
		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "input-wrap-inner");
		builder.OpenComponent<TelerikMaskedTextBox>(24);
		builder.AddComponentParameter(25, "Enabled", IsEnabled);
		builder.AddComponentParameter(26, "Id", "phone");
		builder.AddComponentParameter(27, "Mask", "(999) 000-0000");
		builder.AddComponentParameter(28, "Value", ViewModel.ProfileEmailPhone.PhoneNumber);
		builder.AddComponentParameter(29, "ValueChanged",
			EventCallback.Factory.Create<string>(this, value => ViewModel.ProfileEmailPhone.PhoneNumber = value));
		builder.AddComponentParameter(30, "ValueExpression",
			(Expression<Func<string>>)(() => ViewModel.ProfileEmailPhone.PhoneNumber));
		builder.CloseComponent();
		builder.OpenComponent<ValidationMessage<string>>(31);
		builder.AddComponentParameter(32, "For",
			(Expression<Func<string>>)(() => ViewModel.ProfileEmailPhone.PhoneNumber));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "input-wrap text");
		builder.AddMarkupContent(35, "<label for=\"email\">Email Address</label>");
		builder.OpenElement(36, "div");
		builder.AddAttribute(37, "class", "input-wrap-inner");
		// Email uses a plain text box with no mask, so no input format is enforced while typing;
		// any check depends on validation through DataAnnotationsValidator, rendered only when
		// IsEnabled is true.
		builder.OpenComponent<TelerikTextBox>(38);
		builder.AddComponentParameter(39, "Enabled", IsEnabled);
		builder.AddComponentParameter(40, "id", "email");
		builder.AddComponentParameter(41, "Value", ViewModel.ProfileEmailPhone.EmailAddress);
		builder.AddComponentParameter(42, "ValueChanged",
			EventCallback.Factory.Create<string>(this, value => ViewModel.ProfileEmailPhone.EmailAddress = value));
		builder.AddComponentParameter(43, "ValueExpression",
			(Expression<Func<string>>)(() => ViewModel.ProfileEmailPhone.EmailAddress));
		builder.CloseComponent();
		builder.OpenComponent<ValidationMessage<string>>(44);
		builder.AddComponentParameter(45, "For",
			(Expression<Func<string>>)(() => ViewModel.ProfileEmailPhone.EmailAddress));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		// Closes profile-first, then profile; each field wrapper above opens two divs and closes
		// both, so these two closes balance the outer pair.
		builder.CloseElement();
		builder.CloseElement();

		// The button row is built in a nested ChildContent fragment with its own builder,
		// continuing the outer sequence numbers, and exists only in edit mode.
		if (IsEnabled)
		{
			builder.OpenComponent<TelerikStackLayout>(46);
			builder.AddComponentParameter(47, "Orientation", StackLayoutOrientation.Horizontal);
			builder.AddComponentParameter(48, "HorizontalAlign", StackLayoutHorizontalAlign.Right);
			builder.AddComponentParameter(49, "Spacing", "10px;");
			builder.AddComponentParameter(50, "Class", "buttonGroupMargin");
			builder.AddAttribute(51, "ChildContent", (RenderFragment)(buttons =>
			{
				buttons.OpenComponent<TelerikButton>(52);
				buttons.AddComponentParameter(53, "Class", "buttonSize");
				buttons.AddComponentParameter(54, "Icon", (object)FontIcon.Cancel);
				buttons.AddComponentParameter(55, "FillMode", "solid");
				buttons.AddComponentParameter(56, "Rounded", "md");
				buttons.AddComponentParameter(57, "Size", "sm");
				buttons.AddComponentParameter(58, "ButtonType", ButtonType.Button);
				// Cancel is a plain button type, so it never submits; it only raises
				// WindowCloseEvent and leaves typed values in the view model.
				buttons.AddComponentParameter(59, "OnClick",
					EventCallback.Factory.Create<MouseEventArgs>(this, () => { WindowCloseEvent.InvokeAsync(); }));
				buttons.AddAttribute(60, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Cancel")));
				buttons.CloseComponent();

				buttons.OpenComponent<TelerikButton>(61);
				buttons.AddComponentParameter(62, "Class", "buttonSize");
				buttons.AddComponentParameter(63, "Icon", (object)FontIcon.Save);
				buttons.AddComponentParameter(64, "FillMode", "solid");
				buttons.AddComponentParameter(65, "Rounded", "md");
				buttons.AddComponentParameter(66, "Size", "sm");
				buttons.AddComponentParameter(67, "ThemeColor", "primary");
				buttons.AddComponentParameter(68, "ButtonType", ButtonType.Submit);
				// Submit type hands saving to the enclosing form, which validates first when the
				// validator is present; this fragment sets no OnClick.
				buttons.AddAttribute(69, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Save")));
				buttons.CloseComponent();
			}));
			builder.CloseComponent();
		}
	};
}
