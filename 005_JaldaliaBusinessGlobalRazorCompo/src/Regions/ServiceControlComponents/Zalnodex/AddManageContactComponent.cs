/*
 * Renders an "Add Contact" icon button and a pop-up window holding a contact entry form, all built
 * by hand with `RenderTreeBuilder` calls instead of Razor markup. Clicking the button calls
 * `ViewModel.AddNewContact`, and the window's visibility is bound two ways to
 * `ViewModel.EditWindowVisible`. Each form field writes into `ViewModel.Contact` through its
 * `ValueChanged` callback. When validation passes, the form calls `ViewModel.SaveContact` with
 * `ClaimSetId`. The helper methods keep sequence numbers unique: `BuildTextBoxGroup` wraps each
 * field in a region, and `AddValidationMessage` takes two consecutive numbers.
 */
#pragma warning disable BL0006

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.ComponentModels;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Models.BusinessModels.Region;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex;

public class 
AddManageContactComponent : ComponentViewModelBase<ManageContactViewModel>
{
	/// <summary>
	/// Holds the rendered `EditForm` through the reference capture in `BuildEditForm`; it stays
	/// unset until the first render, so readers use null-conditional access.
	/// </summary>
	private EditForm form = default!;

	/// <summary>
	/// Handed unchanged to `SaveContact` on valid submit; may be null.
	/// </summary>
	[Parameter]
	public int? ClaimSetId { get; set; }

	[Inject]
	private ILogger<ManageContactsComponent> Logger { get; set; } = default!;

	/// <summary>
	/// Label and value match, so `PhoneType` ends up holding "Home" or "Mobile".
	/// </summary>
	private List<ILabelValue> phoneTypeValues = new List<ILabelValue>
	{
		new RegionFieldValueOption("Home", "Home", null),
		new RegionFieldValueOption("Mobile", "Mobile", null)
	};

	public override void OnViewModelChange()
	{
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<IconButton>(0);
		builder.AddComponentParameter(1, "OnClick", EventCallback.Factory.Create(this, () => ViewModel.AddNewContact()));
		builder.AddComponentParameter(2, "Icon", "person_add");
		builder.AddComponentParameter(3, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Medium);
		builder.AddComponentParameter(4, "ToolTip", "Add Contact");
		builder.AddComponentParameter(5, "ToolTipType", (IconButton.ToolTipTypes?)IconButton.ToolTipTypes.Hover);
		builder.AddComponentParameter(6, "HasBackground", false);
		builder.CloseComponent();

		builder.OpenComponent<CpWindow>(7);
		builder.AddComponentParameter(8, "WindowTitle", "Add Contact");
		builder.AddComponentParameter(9, "CanMaximize", false);
		builder.AddComponentParameter(10, "CanMinimize", false);
		builder.AddComponentParameter(11, "Width", "400px");
		// Paired with `VisibleChanged` so that a close from inside the window writes false back to
		// the view model; without it the next render would show the window again.
		builder.AddComponentParameter(12, "Visible", ViewModel.EditWindowVisible);
		builder.AddComponentParameter(13, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => ViewModel.EditWindowVisible = value));
		// `BuildEditForm` becomes a separate fragment, so its sequence numbers start again at 0
		// without clashing with the ones here.
		builder.AddComponentParameter(14, "ChildContent", (RenderFragment)BuildEditForm);
		builder.CloseComponent();
	}

	private void BuildEditForm(RenderTreeBuilder builder)
	{
		builder.OpenComponent<EditForm>(0);
		builder.AddComponentParameter(1, "Model", ViewModel.Contact);
		// Runs only after the form's validation succeeds; the `EditContext` argument is ignored.
		builder.AddComponentParameter(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => ViewModel.SaveContact(ClaimSetId)));
		// The context is ignored; every render returns `BuildContactFields` as the form body.
		builder.AddComponentParameter(3, "ChildContent", (RenderFragment<EditContext>)(context => BuildContactFields));
		builder.AddComponentReferenceCapture(4, value => form = (EditForm)value);
		builder.CloseComponent();
	}

	private void BuildContactFields(RenderTreeBuilder builder)
	{
		// Validates `Contact` with data annotations and follows nested members marked for complex
		// validation.
		builder.OpenComponent<ObjectGraphDataAnnotationsValidator>(0);
		builder.CloseComponent();

		// The outer sequence (1, 2, 3) is the region number; the helper numbers its inner frames
		// from 0.
		BuildTextBoxGroup(builder, 1, "fname", "First Name", ViewModel.Contact.FirstName,
			value => ViewModel.Contact.FirstName = value, () => ViewModel.Contact.FirstName);
		BuildTextBoxGroup(builder, 2, "mname", "Middle Name", ViewModel.Contact.MiddleName,
			value => ViewModel.Contact.MiddleName = value, () => ViewModel.Contact.MiddleName);
		BuildTextBoxGroup(builder, 3, "lname", "Last Name", ViewModel.Contact.LastName,
			value => ViewModel.Contact.LastName = value, () => ViewModel.Contact.LastName);

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "autocomplete-wrap");
		// No `ValueExpression` is passed here, so the callback below triggers validation itself.
		builder.OpenComponent<AddressAutoComplete<AccountAddress>>(6);
		builder.AddComponentParameter(7, "Required", true);
		builder.AddComponentParameter(8, "Address", ViewModel.Contact.Address);
		builder.AddComponentParameter(9, "AddressChanged", EventCallback.Factory.Create<AccountAddress>(this, address =>
		{
			ViewModel.Contact.Address = address;
			// Re-validates the whole model so the address message reflects the newly chosen
			// address; skipped if the form reference isn't captured yet.
			form?.EditContext?.Validate();
			StateHasChanged();
		}));
		builder.CloseComponent();
		// Uses sequences 10 and 11 (component and its `For` parameter), which is why the next
		// element starts at 12.
		AddValidationMessage(builder, 10, () => ViewModel.Contact.Address);
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "form-group");
		builder.AddMarkupContent(14, "<label for=\"email\">Email</label>");
		builder.OpenComponent<FtEmailAddress>(15);
		builder.AddComponentParameter(16, "Value", ViewModel.Contact.Email);
		builder.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ViewModel.Contact.Email = value));
		builder.CloseComponent();
		// Takes 18 and 19, so the next block begins at 20; the phone block below likewise takes 26
		// and 27 before 28.
		AddValidationMessage(builder, 18, () => ViewModel.Contact.Email);
		builder.CloseElement();

		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "form-group");
		builder.AddMarkupContent(22, "<label for=\"phoneNumber\">Phone Number</label>");
		builder.OpenComponent<FtPhoneNumber>(23);
		builder.AddComponentParameter(24, "Value", ViewModel.Contact.Phone);
		builder.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ViewModel.Contact.Phone = value));
		builder.CloseComponent();
		AddValidationMessage(builder, 26, () => ViewModel.Contact.Phone);
		builder.CloseElement();

		builder.OpenElement(28, "div");
		builder.AddAttribute(29, "class", "form-group");
		builder.AddMarkupContent(30, "<label for=\"phoneNumberType\">Phone Type</label>");
		// The phone type has no validation message, unlike the other fields.
		builder.OpenComponent<FtRadioSet>(31);
		builder.AddComponentParameter(32, "RadioValues", (IEnumerable<ILabelValue>)phoneTypeValues);
		builder.AddComponentParameter(33, "Value", ViewModel.Contact.PhoneType);
		builder.AddComponentParameter(34, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ViewModel.Contact.PhoneType = value));
		builder.CloseComponent();
		builder.CloseElement();

		BuildTextBoxGroup(builder, 35, "businessName", "Business Name", ViewModel.Contact.BusinessName,
			value => ViewModel.Contact.BusinessName = value, () => ViewModel.Contact.BusinessName);

		builder.OpenElement(36, "div");
		builder.AddAttribute(37, "class", "form-group");
		builder.AddMarkupContent(38, "<label for=\"rtd\">Relationship to Deceased</label>");
		builder.OpenComponent<TelerikAutoComplete<string>>(39);
		// Options only suggest values; the bound string holds whatever text the user types.
		builder.AddComponentParameter(40, "Data", ViewModel.RelationshipOptions);
		builder.AddComponentParameter(41, "Placeholder", "Enter a Relationship");
		builder.AddComponentParameter(42, "Width", "100%");
		builder.AddComponentParameter(43, "Value", ViewModel.Contact.RelationshipToTheDeceased);
		builder.AddComponentParameter(44, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ViewModel.Contact.RelationshipToTheDeceased = value));
		// Identifies the bound field so the component can report it to the form's `EditContext`.
		builder.AddComponentParameter(45, "ValueExpression", (Expression<Func<string>>)(() => ViewModel.Contact.RelationshipToTheDeceased));
		builder.CloseComponent();
		// Takes 46 and 47, leaving 48 for the submit button.
		AddValidationMessage(builder, 46, () => ViewModel.Contact.RelationshipToTheDeceased);
		builder.CloseElement();

		// A plain submit button: it triggers the `EditForm` validation that leads to
		// `OnValidSubmit`.
		builder.AddMarkupContent(48, "<button type=\"submit\" class=\"btn-primary\">Save</button>");
	}

	/// <summary>
	/// Emits one labelled `FtTextBox` group. `value` sets the displayed text, `setValue` stores
	/// edits and `valueExpression` serves both the text box and its validation message. The region
	/// gives inner frames their own sequence space (0 to 10), so the caller needs only one unique
	/// number per call.
	/// </summary>
	private void BuildTextBoxGroup(RenderTreeBuilder builder, int sequence, string id, string label, string value,
		Action<string> setValue, Expression<Func<string>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "form-group");
		builder.AddMarkupContent(2, $"<label for=\"{id}\">{label}</label>");
		builder.OpenComponent<FtTextBox>(3);
		builder.AddComponentParameter(4, "Id", id);
		builder.AddComponentParameter(5, "Class", "form-control");
		builder.AddComponentParameter(6, "Value", value);
		builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
		builder.AddComponentParameter(8, "ValueExpression", valueExpression);
		builder.CloseComponent();
		AddValidationMessage(builder, 9, valueExpression);
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Writes the component at `sequence` and its `For` parameter at `sequence + 1`, so callers
	/// must leave the following number unused. `TValue` is inferred from the expression's property
	/// type.
	/// </summary>
	private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forExpression)
	{
		builder.OpenComponent<ValidationMessage<TValue>>(sequence);
		builder.AddComponentParameter(sequence + 1, "For", forExpression);
		builder.CloseComponent();
	}
}
