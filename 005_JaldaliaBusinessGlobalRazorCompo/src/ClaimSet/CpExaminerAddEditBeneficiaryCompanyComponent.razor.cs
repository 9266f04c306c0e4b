/*
 * Renders an edit form for a beneficiary company by building the Blazor render tree directly in
 * code. The form holds company name, tax number, the authorized signer's first and last name,
 * address, email, mobile phone and work phone. Each field starts from a property of the Company
 * parameter, and its change callback writes the new value straight back onto that same object. The
 * parent therefore sees edits through the instance it passed in, not through a change event. The
 * address field is the exception: it goes through AddressSelected, which replaces Company.Address
 * as a whole.
 */
using System;
using System.Linq.Expressions;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class CpExaminerAddEditBeneficiaryCompanyComponent : ComponentBase
{
    [Inject] private RegionService RegionService { get; set; } = default!;
    /// <summary>
    /// Defaults to a fresh ClaimantCompany so the render lambdas can read Company before any parent
    /// supplies one. When a parent passes its own instance, that instance is changed in place,
    /// because no CompanyChanged callback exists to report a new object.
    /// </summary>
    [Parameter] public ClaimantCompany Company { get; set; } = new ClaimantCompany();

    /// <summary>
    /// Sequence numbers are literal constants that rise from 0 to 80 through the method, and the
    /// renderer's diff matches frames by them across renders. A new field needs its own fixed
    /// literals that no other frame uses, never computed or reused values.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "inputs");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "input-wrap text");
        // The markup holds the label plus whitespace text kept from the template. The label's for
        // value matches the id passed to the text box below.
        builder.AddMarkupContent(4, "<label for=\"fname\">Company Name</label>\r\n        ");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(7);
        builder.AddComponentParameter(8, "id", "fname");
        builder.AddComponentParameter(9, "Value", Company.CompanyName);
        // The callback is created with this component as receiver, so this component re-renders
        // after it runs. The new CompanyName then flows back down as Value on the next render.
        builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.CompanyName = value));
        // Points at the same property as the ValidationMessage's For expression below, so both
        // refer to one field of Company.
        builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<string>>)(() => Company.CompanyName));
        builder.CloseComponent();
        builder.AddMarkupContent(12, "\r\n\t\t\t");
        // ValidationMessage needs a cascaded EditContext and throws without one. This component
        // must therefore sit inside an EditForm or another provider of an EditContext. Company
        // name is the only field here that shows messages.
        builder.OpenComponent<ValidationMessage<string>>(13);
        builder.AddComponentParameter(14, "For", (Expression<Func<string>>)(() => Company.CompanyName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(15, "\r\n    ");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "input-wrap text");
        builder.AddMarkupContent(18, "<label for=\"ltax\">Tax Identification Number</label>\r\n        ");
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "input-wrap-inner");
        builder.OpenComponent<FtIdentityNumber>(21);
        // The Tin mask is passed to FtIdentityNumber. This field and the phone fields below get no
        // ValueExpression; they are bound only through Value and ValueChanged.
        builder.AddComponentParameter(22, "Mask", FtIdentityNumber.MaskType.Tin);
        builder.AddComponentParameter(23, "Id", "ltax");
        builder.AddComponentParameter(24, "Value", Company.EinTaxId);
        builder.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.EinTaxId = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(26, "\r\n\t");

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "input-wrap text");
        builder.AddMarkupContent(29, "<label for=\"lauthFirst\">Authorized Signer First Name</label>\r\n\t\t");
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(32);
        builder.AddComponentParameter(33, "id", "lauthFirst");
        builder.AddComponentParameter(34, "Value", Company.AuthorizedSignerFirstName);
        builder.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.AuthorizedSignerFirstName = value));
        builder.AddComponentParameter(36, "ValueExpression", (Expression<Func<string>>)(() => Company.AuthorizedSignerFirstName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(37, "\r\n\t");

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "input-wrap text");
        builder.AddMarkupContent(40, "<label for=\"lauthLast\">Authorized Signer Last Name</label>\r\n\t\t");
        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(43);
        builder.AddComponentParameter(44, "id", "lauthLast");
        builder.AddComponentParameter(45, "Value", Company.AuthorizedSignerLastName);
        builder.AddComponentParameter(46, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.AuthorizedSignerLastName = value));
        builder.AddComponentParameter(47, "ValueExpression", (Expression<Func<string>>)(() => Company.AuthorizedSignerLastName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(48, "\r\n\t");

        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "input-wrap text");
        builder.AddMarkupContent(51, "<label for=\"address\">Address</label>\r\n\t\t");
        // The autocomplete sits directly in the input-wrap div with no inner wrapper, unlike the
        // fields above it. It reports the chosen address to AddressSelected rather than through an
        // inline lambda.
        builder.OpenComponent<AddressAutoComplete<AccountAddress>>(52);
        builder.AddComponentParameter(53, "Id", "address");
        builder.AddComponentParameter(54, "Address", Company.Address);
        // The cast selects the Action<AccountAddress> overload. The method group conversion is
        // accepted because the AccountAddress raised by the autocomplete converts to the IAddress
        // parameter of AddressSelected.
        builder.AddComponentParameter(55, "AddressChanged", EventCallback.Factory.Create<AccountAddress>(this, (Action<AccountAddress>)AddressSelected));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(56, "\r\n\t");

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "input-wrap text");
        builder.AddMarkupContent(59, "<label for=\"email\">Email Address</label>\r\n\t\t");
        builder.OpenComponent<FtTextBox>(60);
        builder.AddComponentParameter(61, "id", "email");
        builder.AddComponentParameter(62, "Value", Company.EmailAddress);
        builder.AddComponentParameter(63, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.EmailAddress = value));
        builder.AddComponentParameter(64, "ValueExpression", (Expression<Func<string>>)(() => Company.EmailAddress));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(65, "\r\n\t");

        builder.OpenElement(66, "div");
        builder.AddAttribute(67, "class", "input-wrap text");
        builder.AddMarkupContent(68, "<label for=\"mobilePhone\">Mobile Number</label>\r\n\t\t");
        builder.OpenComponent<FtPhoneNumber>(69);
        builder.AddComponentParameter(70, "Id", "mobilePhone");
        builder.AddComponentParameter(71, "Value", Company.MobilePhone);
        builder.AddComponentParameter(72, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.MobilePhone = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(73, "\r\n\t");

        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "input-wrap text");
        builder.AddMarkupContent(76, "<label for=\"phone\">Phone Number</label>\r\n\t\t");
        builder.OpenComponent<FtPhoneNumber>(77);
        builder.AddComponentParameter(78, "Id", "phone");
        builder.AddComponentParameter(79, "Value", Company.WorkPhone);
        builder.AddComponentParameter(80, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Company.WorkPhone = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the outer inputs div opened at sequence 0. Every Open call above must have one
        // matching Close, in reverse order, or the frame tree is malformed.
        builder.CloseElement();
    }

    /// <summary>
    /// Stores in Company.Address the AccountAddress that JsonClone returns for the selected value,
    /// not the object the autocomplete raised. The source type argument is IAddress because that is
    /// the parameter's static type.
    /// </summary>
    private void AddressSelected(Models.BusinessModels.Account.IAddress address)
    {
        Company.Address = address.JsonClone<Models.BusinessModels.Account.IAddress, Models.BusinessModels.Account.AccountAddress>();
    }
}
