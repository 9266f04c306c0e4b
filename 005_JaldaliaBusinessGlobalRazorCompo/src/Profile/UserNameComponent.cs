/*
 * Renders the first-name and last-name part of a profile window, bound both ways to
 * ViewModel.ProfileName through a render fragment that takes an EditContext. IsEnabled switches
 * the section between two modes. In edit mode it has data-annotation validation and Cancel/Save
 * buttons. Otherwise it shows only disabled text boxes. Each text box reads its value from the
 * view model when rendered and writes edits back through its ValueChanged callback, and the
 * matching ValidationMessage uses the same property expression so its messages attach to that
 * field. Cancel only raises WindowCloseEvent for the parent, while Save is a submit button that
 * leaves saving to the enclosing form.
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

public class UserNameComponent : ComponentViewModelBase<ProfileViewModel>
{

	/// <summary>
	/// When false, the text boxes render disabled and both the validator and the button row are
	/// left out, so the section only displays the stored name.
	/// </summary>
	[Parameter]
	public bool IsEnabled { get; set; }

	/// <summary>
	/// Raised by the Cancel button; nothing else happens here on cancel, so closing the window is
	/// up to the parent.
	/// </summary>
	[Parameter]
	public EventCallback WindowCloseEvent { get; set; }
		
	public override void OnViewModelChange()
	{
			
	}

	/// <summary>
	/// The EditContext argument is not read; DataAnnotationsValidator and ValidationMessage take
	/// the EditContext cascaded by an enclosing form instead.
	/// </summary>
	private RenderFragment NameFormContent(EditContext context) => builder =>
	{
		if (IsEnabled)
		{
			builder.OpenComponent<DataAnnotationsValidator>(0);
			builder.CloseComponent();
		}

		// Sequence numbers are fixed literals, not counters, so Blazor's diff can match the same
		// frame across renders even when the IsEnabled blocks appear or disappear.
		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "profile");
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "profile-first");

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "input-wrap text");
		builder.AddMarkupContent(7, "<label for=\"fname\">First Name</label>");
		builder.OpenElement(8, "div");
		builder.AddAttribute(9, "class", "input-wrap-inner");
		builder.OpenComponent<TelerikTextBox>(10);
		builder.AddComponentParameter(11, "Enabled", IsEnabled);
		builder.AddComponentParameter(12, "Value", ViewModel.ProfileName.FirstName);
		builder.AddComponentParameter(13, "ValueChanged",
			EventCallback.Factory.Create<string>(this, value => ViewModel.ProfileName.FirstName = value));
		// ValueExpression names the bound property so the text box can report its field to the
		// EditContext; without it validation could not tie edits or messages to FirstName.
		builder.AddComponentParameter(14, "ValueExpression",
			(Expression<Func<string>>)(() => ViewModel.ProfileName.FirstName));
		builder.CloseComponent();
		// For uses the same expression as ValueExpression, so this message shows only errors
		// recorded for FirstName.
		builder.OpenComponent<ValidationMessage<string>>(15);
		builder.AddComponentParameter(16, "For",
			(Expression<Func<string>>)(() => ViewModel.ProfileName.FirstName));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "input-wrap text");
		builder.AddMarkupContent(19, "<label for=\"lname\">Last Name</label>");
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "input-wrap-inner");
		builder.OpenComponent<TelerikTextBox>(22);
		builder.AddComponentParameter(23, "Enabled", IsEnabled);
		builder.AddComponentParameter(24, "id", "lname");
		builder.AddComponentParameter(25, "Value", ViewModel.ProfileName.LastName);
		builder.AddComponentParameter(26, "ValueChanged",
			EventCallback.Factory.Create<string>(this, value => ViewModel.ProfileName.LastName = value));
		builder.AddComponentParameter(27, "ValueExpression",
			(Expression<Func<string>>)(() => ViewModel.ProfileName.LastName));
		builder.CloseComponent();
		builder.OpenComponent<ValidationMessage<string>>(28);
		builder.AddComponentParameter(29, "For",
			(Expression<Func<string>>)(() => ViewModel.ProfileName.LastName));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		// Closes profile-first and then profile, so the button row below sits outside both divs.
		builder.CloseElement();
		builder.CloseElement();

		if (IsEnabled)
		{
			builder.OpenComponent<TelerikStackLayout>(30);
			builder.AddComponentParameter(31, "Orientation", StackLayoutOrientation.Horizontal);
			builder.AddComponentParameter(32, "HorizontalAlign", StackLayoutHorizontalAlign.Right);
			builder.AddComponentParameter(33, "Spacing", "10px;");
			builder.AddComponentParameter(34, "Class", "buttonGroupMargin");
			builder.AddAttribute(35, "ChildContent", (RenderFragment)(buttons =>
			{
				buttons.OpenComponent<TelerikButton>(36);
				buttons.AddComponentParameter(37, "Class", "buttonSize");
				buttons.AddComponentParameter(38, "Icon", (object)FontIcon.Cancel);
				buttons.AddComponentParameter(39, "FillMode", "solid");
				buttons.AddComponentParameter(40, "Rounded", "md");
				buttons.AddComponentParameter(41, "Size", "sm");
				// Button type keeps Cancel from submitting, so clicking it skips validation and
				// only raises WindowCloseEvent; edits already written to the view model by
				// ValueChanged stay there.
				buttons.AddComponentParameter(42, "ButtonType", ButtonType.Button);
				buttons.AddComponentParameter(43, "OnClick",
					EventCallback.Factory.Create<MouseEventArgs>(this, () => { WindowCloseEvent.InvokeAsync(); }));
				buttons.AddAttribute(44, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Cancel")));
				buttons.CloseComponent();

				buttons.OpenComponent<TelerikButton>(45);
				buttons.AddComponentParameter(46, "Class", "buttonSize");
				buttons.AddComponentParameter(47, "Icon", (object)FontIcon.Save);
				buttons.AddComponentParameter(48, "FillMode", "solid");
				buttons.AddComponentParameter(49, "Rounded", "md");
				buttons.AddComponentParameter(50, "Size", "sm");
				buttons.AddComponentParameter(51, "ThemeColor", "primary");
				// Submit type makes the enclosing form validate and run its own submit handling;
				// no OnClick is set here.
				buttons.AddComponentParameter(52, "ButtonType", ButtonType.Submit);
				buttons.AddAttribute(53, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Save")));
				buttons.CloseComponent();
			}));
			builder.CloseComponent();
		}
	};
}
