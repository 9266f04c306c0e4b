/*
 * Renders the trust-beneficiary input form in code rather than markup and binds each input to a
 * property of the Trust parameter. BuildRenderTree opens one container div and calls RenderField
 * once per field. RenderField supplies the label and wrapper markup, while TextBox and PhoneNumber
 * return the input fragments. Each input's ValueChanged callback writes the edited value straight
 * back into Trust. Address picks arrive through AddressSelected, which stores the result as an
 * AccountAddress.
 */
using System;
using System.Linq.Expressions;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class CpExaminerAddEditBeneficiaryTrustComponent : ComponentBase
{
	[Inject]
	private RegionService RegionService { get; set; }

	/// <summary>
	/// Starts as a new ClaimantTrust so the form can render and bind before a parent supplies one.
	/// </summary>
	[Parameter]
	public ClaimantTrust Trust { get; set; } = new();

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "inputs");

		RenderField(builder, 2, "fname", "Trust Name", true, fieldBuilder =>
		{
			fieldBuilder.AddContent(0, TextBox("fname", Trust.TrustName, value => Trust.TrustName = value, () => Trust.TrustName));
			fieldBuilder.OpenComponent<ValidationMessage<string>>(1);
			// The explicit cast is needed because AddComponentParameter takes an object, and a
			// bare lambda has no type to convert from. The expression names the same property as
			// the text box's ValueExpression so that validation messages for TrustName appear
			// here.
			fieldBuilder.AddComponentParameter(2, "For", (Expression<Func<string>>)(() => Trust.TrustName));
			fieldBuilder.CloseComponent();
		});

		RenderField(builder, 3, "lauthFirst", "Trustee First Name", true,
			TextBox("lauthFirst", Trust.TrusteeFirstName, value => Trust.TrusteeFirstName = value, () => Trust.TrusteeFirstName));

		RenderField(builder, 4, "lauthMiddel", "Trustee Middle Name", true,
			TextBox("lauthMiddel", Trust.TrusteeMiddleName, value => Trust.TrusteeMiddleName = value, () => Trust.TrusteeMiddleName));

		RenderField(builder, 5, "lauthLast", "Trustee Last Name", true,
			TextBox("lauthLast", Trust.TrusteeLastName, value => Trust.TrusteeLastName = value, () => Trust.TrusteeLastName));

		RenderField(builder, 6, "address", "Address", false, fieldBuilder =>
		{
			// The address field passes false for wrapInner, so this component sits directly inside
			// the outer wrapper, not inside an input-wrap-inner div.
			fieldBuilder.OpenComponent<AddressAutoComplete<AccountAddress>>(0);
			fieldBuilder.AddComponentParameter(1, "Id", "address");
			fieldBuilder.AddComponentParameter(2, "Address", Trust.Address);
			fieldBuilder.AddComponentParameter(3, "AddressChanged", EventCallback.Factory.Create<AccountAddress>(this, AddressSelected));
			fieldBuilder.CloseComponent();
		});

		RenderField(builder, 7, "ltax", "Tax Identification Number", true, fieldBuilder =>
		{
			fieldBuilder.OpenComponent<FtIdentityNumber>(0);
			fieldBuilder.AddComponentParameter(1, "Mask", FtIdentityNumber.MaskType.Tin);
			fieldBuilder.AddComponentParameter(2, "Id", "ltax");
			fieldBuilder.AddComponentParameter(3, "Value", Trust.EinTaxId);
			// This input gets no ValueExpression, so only the callback keeps Trust.EinTaxId in
			// step with what is typed.
			fieldBuilder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Trust.EinTaxId = value));
			fieldBuilder.CloseComponent();
		});

		RenderField(builder, 8, "email", "Email", false,
			TextBox("email", Trust.EmailAddress, value => Trust.EmailAddress = value, () => Trust.EmailAddress));

		RenderField(builder, 9, "phone", "Home Number", false,
			PhoneNumber("phone", Trust.HomePhone, value => Trust.HomePhone = value));

		RenderField(builder, 10, "mobilePhone", "Mobile Number", false,
			PhoneNumber("mobilePhone", Trust.MobilePhone, value => Trust.MobilePhone = value));

		RenderField(builder, 11, "workphone", "Work Number", false,
			PhoneNumber("workphone", Trust.WorkPhone, value => Trust.WorkPhone = value));

		builder.CloseElement();
	}

	private static void RenderField(RenderTreeBuilder builder, int sequence, string id, string label, bool wrapInner, RenderFragment content)
	{
		// Each field gets its own region, and numbering restarts inside a region. Every call can
		// therefore reuse sequence numbers 0 to 5 while the caller's numbers 2 to 11 keep the
		// fields apart.
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "input-wrap text");
		// The for attribute points at the id that the caller also passes to the input, which links
		// the label to its control.
		builder.AddMarkupContent(2, $"<label for=\"{id}\">{label}</label>");
		if (wrapInner)
		{
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "input-wrap-inner");
		}
		builder.AddContent(5, content);
		// The same flag is tested again so that the inner div is closed only when it was opened.
		if (wrapInner)
		{
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// The fragment captures value when it is created, and it is rebuilt on every render so it
	/// shows the current Trust value.
	/// </summary>
	private RenderFragment TextBox(string id, string value, Action<string> setValue, Expression<Func<string>> valueExpression) => builder =>
	{
		builder.OpenComponent<FtTextBox>(0);
		builder.AddComponentParameter(1, "id", id);
		builder.AddComponentParameter(2, "Value", value);
		// Creating the callback with this as receiver makes the component re-render after setValue
		// runs.
		builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
		builder.AddComponentParameter(4, "ValueExpression", valueExpression);
		builder.CloseComponent();
	};

	private RenderFragment PhoneNumber(string id, string value, Action<string> setValue) => builder =>
	{
		builder.OpenComponent<FtPhoneNumber>(0);
		builder.AddComponentParameter(1, "Id", id);
		builder.AddComponentParameter(2, "Value", value);
		builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, setValue));
		builder.CloseComponent();
	};

	private void AddressSelected(IAddress address)
	{
		// The AddressChanged callback is declared for AccountAddress, but this handler accepts
		// IAddress. JsonClone turns the incoming address into the AccountAddress type that
		// Trust.Address holds.
		Trust.Address = address.JsonClone<IAddress, AccountAddress>();
	}
}
