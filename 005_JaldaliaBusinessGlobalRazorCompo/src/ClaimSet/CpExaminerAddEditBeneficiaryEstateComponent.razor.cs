/*
 * Renders an edit form for an estate beneficiary by building the Blazor render tree in code. It
 * shows estate name, tax number, the executor's first, middle and last name, address, email, and
 * home, mobile and work phone. Each field reads its starting value from the Estate parameter, and
 * its change callback assigns back onto that same object. Edits therefore reach the parent through
 * the instance it bound. A picked address is routed through AddressSelected, which swaps
 * Estate.Address for a newly built AccountAddress.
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

public class CpExaminerAddEditBeneficiaryEstateComponent : ComponentBase
{
    [Inject] private RegionService RegionService { get; set; } = default!;
    /// <summary>
    /// Defaults to a new ClaimantEstate so the property reads during rendering have an object
    /// before the parent sets one. A bound instance is changed in place, because no EstateChanged
    /// callback is raised.
    /// </summary>
    [Parameter] public ClaimantEstate Estate { get; set; } = new ClaimantEstate();

    /// <summary>
    /// Frames carry fixed literal sequence numbers from 0 to 99 in source order, and the renderer
    /// pairs frames across renders by these numbers. Inserting a field means giving it fresh
    /// constants that collide with no existing frame.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "inputs");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "input-wrap text");
        // The label text plus template whitespace go out as one markup frame. The for value equals
        // the id handed to the text box that follows.
        builder.AddMarkupContent(4, "<label for=\"fname\">Estate Name</label>\r\n\t\t");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(7);
        builder.AddComponentParameter(8, "id", "fname");
        builder.AddComponentParameter(9, "Value", Estate.EstateName);
        // Uses this component as the receiver, so the component re-renders after the assignment
        // and EstateName is read again for Value.
        builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.EstateName = value));
        builder.AddComponentParameter(11, "ValueExpression", (Expression<Func<string>>)(() => Estate.EstateName));
        builder.CloseComponent();
        builder.AddMarkupContent(12, "\r\n\t\t\t");
        builder.OpenComponent<ValidationMessage<string>>(13);
        // Targets the same property as the ValueExpression above, so messages recorded for
        // Estate.EstateName appear here. ValidationMessage throws unless an EditContext is
        // cascaded from an enclosing EditForm or similar. Estate name is the only field in this
        // form with a message.
        builder.AddComponentParameter(14, "For", (Expression<Func<string>>)(() => Estate.EstateName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(15, "\r\n\t");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "input-wrap text");
        builder.AddMarkupContent(18, "<label for=\"ltax\">Tax Identification Number</label>\r\n\t\t");
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "input-wrap-inner");
        builder.OpenComponent<FtIdentityNumber>(21);
        // Same Tin mask as the company form. The tax number carries no ValueExpression, so no
        // validation expression is tied to it here.
        builder.AddComponentParameter(22, "Mask", FtIdentityNumber.MaskType.Tin);
        builder.AddComponentParameter(23, "Id", "ltax");
        builder.AddComponentParameter(24, "Value", Estate.EinTaxId);
        builder.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.EinTaxId = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(26, "\r\n\t");

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "input-wrap text");
        // The lauthFirst and lauthLast ids are kept from the company form but here label the
        // executor's names. Each for value still matches the id passed a few lines below.
        builder.AddMarkupContent(29, "<label for=\"lauthFirst\">Executor First Name</label>\r\n\t\t");
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(32);
        builder.AddComponentParameter(33, "id", "lauthFirst");
        builder.AddComponentParameter(34, "Value", Estate.ExecutorFirstName);
        builder.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.ExecutorFirstName = value));
        builder.AddComponentParameter(36, "ValueExpression", (Expression<Func<string>>)(() => Estate.ExecutorFirstName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(37, "\r\n\t");

        builder.OpenElement(38, "div");
        builder.AddAttribute(39, "class", "input-wrap text");
        // The middle-name field exists only for estates. It binds Estate.ExecutorMiddleName with
        // the same Value, ValueChanged and ValueExpression trio as the other text fields.
        builder.AddMarkupContent(40, "<label for=\"lauthMiddle\">Executor Middle Name</label>\r\n\t\t");
        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(43);
        builder.AddComponentParameter(44, "id", "lauthMiddle");
        builder.AddComponentParameter(45, "Value", Estate.ExecutorMiddleName);
        builder.AddComponentParameter(46, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.ExecutorMiddleName = value));
        builder.AddComponentParameter(47, "ValueExpression", (Expression<Func<string>>)(() => Estate.ExecutorMiddleName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(48, "\r\n\t");

        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "input-wrap text");
        builder.AddMarkupContent(51, "<label for=\"lauthLast\">Executor Last Name</label>\r\n\t\t");
        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(54);
        builder.AddComponentParameter(55, "id", "lauthLast");
        builder.AddComponentParameter(56, "Value", Estate.ExecutorLastName);
        builder.AddComponentParameter(57, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.ExecutorLastName = value));
        builder.AddComponentParameter(58, "ValueExpression", (Expression<Func<string>>)(() => Estate.ExecutorLastName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(59, "\r\n\t");

        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "class", "input-wrap text");
        builder.AddMarkupContent(62, "<label for=\"address\">Address</label>\r\n\t\t");
        // The address autocomplete is placed straight inside the input-wrap div, with no
        // input-wrap-inner wrapper. Its AddressChanged goes to AddressSelected instead of a
        // property-setting lambda.
        builder.OpenComponent<AddressAutoComplete<AccountAddress>>(63);
        builder.AddComponentParameter(64, "Id", "address");
        builder.AddComponentParameter(65, "Address", Estate.Address);
        // The explicit cast chooses the Action<AccountAddress> overload of the factory. The
        // conversion is accepted because AddressSelected takes IAddress, which the raised
        // AccountAddress converts to.
        builder.AddComponentParameter(66, "AddressChanged", EventCallback.Factory.Create<AccountAddress>(this, (Action<AccountAddress>)AddressSelected));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(67, "\r\n\t");

        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "input-wrap text");
        builder.AddMarkupContent(70, "<label for=\"email\">Email Address</label>\r\n\t\t");
        builder.OpenComponent<FtTextBox>(71);
        builder.AddComponentParameter(72, "id", "email");
        builder.AddComponentParameter(73, "Value", Estate.EmailAddress);
        builder.AddComponentParameter(74, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.EmailAddress = value));
        builder.AddComponentParameter(75, "ValueExpression", (Expression<Func<string>>)(() => Estate.EmailAddress));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(76, "\r\n\t");

        builder.OpenElement(77, "div");
        builder.AddAttribute(78, "class", "input-wrap text");
        builder.AddMarkupContent(79, "<label for=\"phone\">Phone Number</label>\r\n\t\t");
        // The three phone fields bind HomePhone, MobilePhone and WorkPhone separately, each with
        // its own id. They render in home, mobile, work order, while the company form has no home
        // phone.
        builder.OpenComponent<FtPhoneNumber>(80);
        builder.AddComponentParameter(81, "Id", "phone");
        builder.AddComponentParameter(82, "Value", Estate.HomePhone);
        builder.AddComponentParameter(83, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.HomePhone = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(84, "\r\n\t");

        builder.OpenElement(85, "div");
        builder.AddAttribute(86, "class", "input-wrap text");
        builder.AddMarkupContent(87, "<label for=\"mobilePhone\">Mobile Number</label>\r\n\t\t");
        builder.OpenComponent<FtPhoneNumber>(88);
        builder.AddComponentParameter(89, "Id", "mobilePhone");
        builder.AddComponentParameter(90, "Value", Estate.MobilePhone);
        builder.AddComponentParameter(91, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.MobilePhone = value));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(92, "\r\n\t");

        builder.OpenElement(93, "div");
        builder.AddAttribute(94, "class", "input-wrap text");
        builder.AddMarkupContent(95, "<label for=\"workphone\">Work Number</label>\r\n\t\t");
        builder.OpenComponent<FtPhoneNumber>(96);
        builder.AddComponentParameter(97, "Id", "workphone");
        builder.AddComponentParameter(98, "Value", Estate.WorkPhone);
        builder.AddComponentParameter(99, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Estate.WorkPhone = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the outer inputs div from sequence 0. Every OpenElement and OpenComponent above
        // needs exactly one matching close, in nested order.
        builder.CloseElement();
    }

    /// <summary>
    /// Assigns to Estate.Address the AccountAddress that JsonClone builds from the chosen address,
    /// not the instance the autocomplete handed over. The declared source type is IAddress,
    /// matching the parameter.
    /// </summary>
    private void AddressSelected(Models.BusinessModels.Account.IAddress address)
    {
        Estate.Address = address.JsonClone<Models.BusinessModels.Account.IAddress, Models.BusinessModels.Account.AccountAddress>();
    }
}
