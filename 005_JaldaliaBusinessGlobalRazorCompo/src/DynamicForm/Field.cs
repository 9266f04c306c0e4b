#pragma warning disable 1591

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.CompilerServices;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.Extensions.Logging;
    using Microsoft.JSInterop;
    using Jaldalia.Business.Global.Client.ViewModels;
    using global::Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
    using Jaldalia.Business.Models.ComponentModels;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;
    using Telerik.FontIcons;
    using Telerik.DataSource;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Utilities.Extensions;

    /// <summary>
    ///     Used for rendering fields.
    /// </summary>
    public class Field: ComponentBase, IDisposable
    {
        /// <summary>
        /// Added as a valueless attribute on each element this component renders, so that style
        /// rules keyed on this attribute apply to this component's markup only; the same token also
        /// appears inside the literal markup strings below and must be kept in step with this
        /// constant.
        /// </summary>
        private const string CssScope = "b-vw2ayr2efr";

        /// <summary>
        /// Generated once per component instance in the constructor as a GUID in "N" format (32 hex
        /// digits, no hyphens), so it is a valid HTML id that no other field instance repeats. Most
        /// partials give it to their input as the id, and the label's "for" points at it, so
        /// clicking the label focuses that input; the radio, combo and address partials use other
        /// ids or none.
        /// </summary>
        private readonly string _uniqueId;

        /// <summary>
        /// The model that every binding below writes into directly. When it is null,
        /// BuildRenderTree renders nothing and OnInitializedAsync returns at once, but several
        /// event handlers dereference it without a check, so they rely on it being set whenever
        /// their input exists.
        /// </summary>
        [Microsoft.AspNetCore.Components.ParameterAttribute]
        public DynamicFormField FormField { get; set; }

        /// <summary>
        /// This is only used for showing success check mark for emails.
        /// </summary>
        private bool _showSuccess;
        private bool _comboTextProcessed;

        [Microsoft.AspNetCore.Components.ParameterAttribute]
        public Action OnValidationComplete { get; set; }

        /// <summary>
        /// Supplied by an enclosing cascading value of type bool. When true, an edit button is
        /// added next to the label, and hidden fields are rendered as well if the view model's
        /// ShowHiddenFields flag is also set.
        /// </summary>
        [Microsoft.AspNetCore.Components.CascadingParameter]
        protected bool EditMode { get; set; }

        /// <summary>
        /// Creating the id here rather than during rendering keeps it stable across re-renders, so
        /// the label and input stay linked and the JavaScript tag extensions keep finding the same
        /// element.
        /// </summary>
        public Field()
        {
            _uniqueId = Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// True when the view model's current form has at least one state modifier whose target
        /// layout id equals this field's layout id. OnInitializedAsync uses it to subscribe to
        /// layout-change notifications, and Dispose evaluates it again to remove that subscription.
        /// </summary>
        private bool HasTargetedStateModifier
        {
            get
            {
                var localForm = ViewModel.Form;
                // Either null-conditional step can yield null when there is no form or no modifier
                // list; the comparison with true turns that null into false.
                return localForm?.StateModifiers?.Any(a => a.TargetDynamicFormLayoutId == FormField.DynamicFormLayoutId) == true;
            }
        }


        /// <summary>
        /// Builds the markup in two parts: a shared label header (text, required star, tooltip,
        /// hidden-lock icon, edit button) and then one input block chosen by PartialView, followed
        /// by an optional error paragraph. The whole output is wrapped in a column div and a
        /// field-wrap div whose classes carry the validation state.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (FormField != null)
            {
                // A hidden field is still rendered only in edit mode with ShowHiddenFields on; in
                // every other case an invisible field produces no markup at all, so its inputs,
                // tooltips and error text disappear from the page.
                if (FormField.Visible || (EditMode && ViewModel.ShowHiddenFields))
                {
                    // The integer passed to each builder call is a fixed sequence number that the
                    // renderer uses to match nodes between renders. Inside loops the same numbers
                    // repeat for every item, so items are matched by position; adding or moving
                    // builder calls means keeping these numbers unique and in ascending source
                    // order.
                    builder.OpenElement(0, "div");
                    // A null CssClassOverride leaves just "column " as the class value, so the
                    // override adds extra classes rather than replacing the base one.
                    builder.AddAttribute(1, "class", "column " + FormField.CssClassOverride);
                    builder.AddAttribute(2, CssScope);
                    builder.OpenElement(3, "div");
                    // FieldCss adds the validation classes. For example, a field whose
                    // ShowValidationMessage is true and that has been modified gets "dff
                    // field-wrap is-invalid is-modified". A field with ShowValidationMessage false
                    // and no modification gets "dff field-wrap is-valid".
                    builder.AddAttribute(4, "class", "dff field-wrap " + FieldCss);
                    // Exposes the field's layout id on the wrapper element as a data attribute, so
                    // markup outside this component can find a field by layout id.
                    builder.AddAttribute(5, "data-flid", FormField.DynamicFormLayoutId);
                    builder.AddAttribute(6, CssScope);
                    builder.OpenElement(7, "label");
                    builder.AddAttribute(8, "class", "field-label");
                    builder.AddAttribute(9, "for", _uniqueId);
                    builder.AddAttribute(10, CssScope);
                    builder.OpenElement(11, "span");
                    builder.AddAttribute(12, "class", "label-wrap");
                    builder.AddAttribute(13, CssScope);
                    // Passed as a plain string, so the label text is HTML-encoded. This differs
                    // from the radio and raw-HTML partials, which insert their labels as markup.
                    builder.AddContent(14, FormField.Label);
                    builder.CloseElement();

                    if (FormField.Required)
                    {
                        // Literal markup carries the scope token inline because no attribute
                        // builder call is used here.
                        builder.AddMarkupContent(15, "<label class=\"req-star\" b-vw2ayr2efr>*</label>");
                    }

                    if (FormField.ToolTip.HasContent())
                    {
                        builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.IconButton>(16);
                        builder.AddComponentParameter(17, "HasBackground", false);
                        builder.AddComponentParameter(18, "Icon", "info");
                        builder.AddComponentParameter(19, "ToolTip", FormField.ToolTip);
                        builder.AddComponentParameter(20, "ToolTipType", (IconButton.ToolTipTypes?)IconButton.ToolTipTypes.Hover);
                        builder.AddComponentParameter(21, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
                        builder.CloseComponent();
                    }

                    // Only reachable when the field is hidden yet shown through edit mode with
                    // ShowHiddenFields on, so the lock icon marks fields that normal users never
                    // see.
                    if (!FormField.Visible)
                    {
                        builder.OpenComponent<Telerik.Blazor.Components.TelerikFontIcon>(22);
                        builder.AddComponentParameter(23, "Icon", (FontIcon?)FontIcon.Lock);
                        builder.AddComponentParameter(24, "ThemeColor", "error");
                        builder.CloseComponent();
                    }

                    if (EditMode)
                    {
                        builder.OpenComponent<DynamicFormEditButton<DynamicFormField>>(25);
                        builder.AddComponentParameter(26, "Item", FormField);
                        builder.CloseComponent();
                    }

                    // Closes the label. Each branch of the switch that follows adds its input
                    // block as the next child of the field-wrap div.
                    builder.CloseElement();

                    // Matches PartialView by exact, case-sensitive string. A null or unknown value
                    // falls to the default branch, which renders a placeholder message instead of
                    // any input.
                    switch (FormField.PartialView)
                    {
                        case "_radio":
                            builder.OpenElement(27, "div");
                            builder.AddAttribute(28, "class", "df-input-wrap radio-wrap");
                            builder.AddAttribute(29, CssScope);
                            // One radio per value, ordered by Value. Every radio shares the group
                            // name built from the layout id, so the browser allows one checked
                            // radio per field.
                            foreach (var item in FormField.Values.OrderBy(o => o.Value))
                            {
                                // For example, layout id 12 and value "A" give the id "rs_12_A",
                                // which the sibling label's "for" targets. These ids repeat if two
                                // values share a Value.
                                var fieldId = $"rs_{FormField.DynamicFormLayoutId}_{item.Value}";
                                var groupName = $"rs_{FormField.DynamicFormLayoutId}";
                                builder.OpenElement(30, "div");
                                // The "selected" class and the checked attribute both come from
                                // comparing each value with FormField.Value, so re-rendering after
                                // a change moves both to the new choice.
                                builder.AddAttribute(31, "class", "radio" + (item.Value == FormField.Value ? " selected" : string.Empty));
                                builder.AddAttribute(32, CssScope);
                                builder.OpenElement(33, "input");
                                builder.AddAttribute(34, "id", fieldId);
                                builder.AddAttribute(35, "checked", item.Value == FormField.Value);
                                builder.AddAttribute(36, "name", groupName);
                                builder.AddAttribute(37, "type", "radio");
                                builder.AddAttribute(38, "value", item.Value);
                                // Native onchange goes to RadioValueChanged, which stores the
                                // chosen value and queues validation. The radios have no two-way
                                // binding.
                                builder.AddAttribute(39, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, RadioValueChanged));
                                builder.AddAttribute(40, CssScope);
                                builder.CloseElement();
                                builder.AddMarkupContent(41, "\r\n                                ");
                                builder.OpenElement(42, "label");
                                builder.AddAttribute(43, "for", fieldId);
                                builder.AddAttribute(44, CssScope);
                                // Labels are cast to MarkupString, so any HTML in them is rendered
                                // as markup, not as escaped text. A null label becomes an empty
                                // string.
                                builder.AddContent(45, (MarkupString)(item?.Label ?? string.Empty));
                                builder.CloseElement();
                                builder.CloseElement();
                            }
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(46);
                            builder.AddComponentParameter(47, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Text input bound two-way to FormField.Value. InputText, like the other
                        // Input* components here, needs an enclosing EditForm or EditContext, and
                        // uses the ValueExpression lambda to identify the bound field in it.
                        case "_text":
                            builder.OpenElement(48, "div");
                            builder.AddAttribute(49, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(50, CssScope);
                            builder.OpenComponent<InputText>(51);
                            builder.AddComponentParameter(52, "id", _uniqueId);
                            // Focusing the input clears any error message and the email check
                            // mark. Leaving it runs Validate through the EventArgs overload,
                            // because the Func<FocusEventArgs, Task> delegate can only bind to
                            // that overload.
                            builder.AddComponentParameter(53, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, ClearErrorMsg));
                            builder.AddComponentParameter(54, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, new Func<FocusEventArgs, Task>(Validate)));
                            builder.AddComponentParameter(55, "Value", FormField.Value);
                            builder.AddComponentParameter(56, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.AddComponentParameter(57, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.CloseComponent();
                            builder.AddMarkupContent(58, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(59);
                            builder.AddComponentParameter(60, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Same text binding as _text, but blur runs ValidateEmail. That method
                        // sets the field's validity itself instead of calling the view model's
                        // validator.
                        case "_email":
                            builder.OpenElement(61, "div");
                            builder.AddAttribute(62, "class", "df-input-wrap text-wrap email");
                            builder.AddAttribute(63, CssScope);
                            builder.OpenComponent<InputText>(64);
                            builder.AddComponentParameter(65, "id", _uniqueId);
                            builder.AddComponentParameter(66, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, ClearErrorMsg));
                            builder.AddComponentParameter(67, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, new Action<FocusEventArgs>(ValidateEmail)));
                            builder.AddComponentParameter(68, "Value", FormField.Value);
                            builder.AddComponentParameter(69, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.AddComponentParameter(70, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.CloseComponent();
                            builder.AddMarkupContent(71, "\r\n                        ");
                            builder.OpenElement(72, "span");
                            // The "show" class is added only while _showSuccess is true, which
                            // ValidateEmail sets for a valid, non-empty email and ClearErrorMsg
                            // resets on focus.
                            builder.AddAttribute(73, "class", "material-icons-round email-check " + (_showSuccess ? "show" : string.Empty));
                            builder.AddAttribute(74, CssScope);
                            builder.AddContent(75, "check_circle");
                            builder.CloseElement();
                            builder.AddMarkupContent(76, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(77);
                            builder.AddComponentParameter(78, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Date picker bound to the nullable DateValue and displayed as MM/dd/yyyy,
                        // with a YYYY/MM/DD placeholder while empty.
                        case "_textdate":
                            builder.OpenElement(79, "div");
                            builder.AddAttribute(80, "class", "df-input-wrap date-wrap");
                            builder.AddAttribute(81, CssScope);
                            builder.OpenComponent<TelerikDatePicker<DateTime?>>(82);
                            builder.AddComponentParameter(83, "Format", "MM/dd/yyyy");
                            builder.AddComponentParameter(84, "id", _uniqueId);
                            // A Func<object, Task> delegate binds to the Validate(object)
                            // overload. For date and money inputs, blur therefore goes straight to
                            // ValidateField without the checkbox or password handling.
                            builder.AddComponentParameter(85, "onblur", EventCallback.Factory.Create<object>(this, new Func<object, Task>(Validate)));
                            builder.AddComponentParameter(86, "Value", FormField.DateValue);
                            builder.AddComponentParameter(87, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.DateValue = __value, FormField.DateValue)));
                            builder.AddComponentParameter(88, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<DateTime?>>>(() => FormField.DateValue));
                            builder.AddComponentParameter(89, "ChildContent", (RenderFragment)((__builder2) => {
                                __builder2.OpenComponent<DatePickerFormatPlaceholder>(90);
                                __builder2.AddComponentParameter(91, "Year", "YYYY");
                                __builder2.AddComponentParameter(92, "Month", "MM");
                                __builder2.AddComponentParameter(93, "Day", "DD");
                                __builder2.CloseComponent();
                            }));
                            builder.CloseComponent();
                            builder.AddMarkupContent(94, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(95);
                            builder.AddComponentParameter(96, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Nullable decimal box bound to DecimalValue. It uses the standard "C"
                        // currency format with 2 decimals and no spinner arrows, so 1234.5 shows
                        // in the current culture's currency form with two decimal places.
                        case "_money":
                            builder.OpenElement(97, "div");
                            builder.AddAttribute(98, "class", "df-input-wrap date-wrap");
                            builder.AddAttribute(99, CssScope);
                            builder.OpenComponent<TelerikNumericTextBox<decimal?>>(100);
                            builder.AddComponentParameter(101, "id", _uniqueId);
                            builder.AddComponentParameter(102, "Decimals", 2);
                            builder.AddComponentParameter(103, "Format", "C");
                            builder.AddComponentParameter(104, "Arrows", false);
                            builder.AddComponentParameter(105, "onblur", EventCallback.Factory.Create<object>(this, new Func<object, Task>(Validate)));
                            builder.AddComponentParameter(106, "Value", FormField.DecimalValue);
                            builder.AddComponentParameter(107, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.DecimalValue = __value, FormField.DecimalValue)));
                            builder.AddComponentParameter(108, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<decimal?>>>(() => FormField.DecimalValue));
                            builder.CloseComponent();
                            builder.AddMarkupContent(109, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(110);
                            builder.AddComponentParameter(111, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Same as _money but with 0 decimals, so amounts are shown as whole
                        // currency units.
                        case "_whole-money":
                            builder.OpenElement(112, "div");
                            builder.AddAttribute(113, "class", "df-input-wrap date-wrap");
                            builder.AddAttribute(114, CssScope);
                            builder.OpenComponent<TelerikNumericTextBox<decimal?>>(115);
                            builder.AddComponentParameter(116, "id", _uniqueId);
                            builder.AddComponentParameter(117, "Decimals", 0);
                            builder.AddComponentParameter(118, "Format", "C");
                            builder.AddComponentParameter(119, "Arrows", false);
                            builder.AddComponentParameter(120, "onblur", EventCallback.Factory.Create<object>(this, new Func<object, Task>(Validate)));
                            builder.AddComponentParameter(121, "Value", FormField.DecimalValue);
                            builder.AddComponentParameter(122, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.DecimalValue = __value, FormField.DecimalValue)));
                            builder.AddComponentParameter(123, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<decimal?>>>(() => FormField.DecimalValue));
                            builder.CloseComponent();
                            builder.AddMarkupContent(124, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(125);
                            builder.AddComponentParameter(126, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Same as _textdate, except that the picker refuses dates after the
                        // present moment.
                        case "_past-textdate":
                            builder.OpenElement(127, "div");
                            builder.AddAttribute(128, "class", "df-input-wrap date-wrap");
                            builder.AddAttribute(129, CssScope);
                            builder.OpenComponent<TelerikDatePicker<DateTime?>>(130);
                            builder.AddComponentParameter(131, "Format", "MM/dd/yyyy");
                            builder.AddComponentParameter(132, "id", _uniqueId);
                            builder.AddComponentParameter(133, "onblur", EventCallback.Factory.Create<object>(this, new Func<object, Task>(Validate)));
                            // Max is taken from the current local date and time at each render.
                            builder.AddComponentParameter(134, "Max", DateTime.Now);
                            builder.AddComponentParameter(135, "Value", FormField.DateValue);
                            builder.AddComponentParameter(136, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.DateValue = __value, FormField.DateValue)));
                            builder.AddComponentParameter(137, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<DateTime?>>>(() => FormField.DateValue));
                            builder.AddComponentParameter(138, "ChildContent", (RenderFragment)((__builder2) => {
                                __builder2.OpenComponent<DatePickerFormatPlaceholder>(139);
                                __builder2.AddComponentParameter(140, "Year", "YYYY");
                                __builder2.AddComponentParameter(141, "Month", "MM");
                                __builder2.AddComponentParameter(142, "Day", "DD");
                                __builder2.CloseComponent();
                            }));
                            builder.CloseComponent();
                            builder.AddMarkupContent(143, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(144);
                            builder.AddComponentParameter(145, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Multi-line text bound to FormField.Value. The maxlength of "2000" is
                        // passed through as an HTML attribute, so the browser stops typing at 2000
                        // characters.
                        case "_textarea":
                            builder.OpenElement(146, "div");
                            builder.AddAttribute(147, "class", "df-input-wrap text-area-wrap");
                            builder.AddAttribute(148, CssScope);
                            builder.OpenComponent<InputTextArea>(149);
                            builder.AddComponentParameter(150, "id", _uniqueId);
                            builder.AddComponentParameter(151, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, new Func<FocusEventArgs, Task>(Validate)));
                            builder.AddComponentParameter(152, "maxlength", "2000");
                            builder.AddComponentParameter(153, "Value", FormField.Value);
                            builder.AddComponentParameter(154, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.AddComponentParameter(155, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.CloseComponent();
                            builder.AddMarkupContent(156, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(157);
                            builder.AddComponentParameter(158, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        case "_texticd":
                            builder.AddMarkupContent(159, "<div class=\"df-input-wrap icd-wrap\" b-vw2ayr2efr></div>\r\n                    ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(160);
                            builder.AddComponentParameter(161, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            break;
                        // Single checkbox bound to BooleanValue. Its oninput passes
                        // ChangeEventArgs to Validate, which turns the checked state into a "True"
                        // or empty Value for required-field checks.
                        case "_checkbox":
                            builder.OpenElement(162, "div");
                            builder.AddAttribute(163, "class", "df-input-wrap checkbox-wrap");
                            builder.AddAttribute(164, CssScope);
                            builder.OpenComponent<InputCheckbox>(165);
                            builder.AddComponentParameter(166, "id", _uniqueId);
                            builder.AddComponentParameter(167, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, new Func<ChangeEventArgs, Task>(Validate)));
                            builder.AddComponentParameter(168, "Value", FormField.BooleanValue);
                            builder.AddComponentParameter(169, "ValueChanged", EventCallback.Factory.Create<bool>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.BooleanValue = __value, FormField.BooleanValue)));
                            builder.AddComponentParameter(170, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<bool>>>(() => FormField.BooleanValue));
                            builder.CloseComponent();
                            builder.AddMarkupContent(171, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(172);
                            builder.AddComponentParameter(173, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // One checkbox per value, each bound to that value's own Checked flag.
                        // Every change runs the same checkbox handling in Validate, which derives
                        // the field's Value from all the flags.
                        case "_combo-checkbox":
                            builder.OpenElement(174, "div");
                            builder.AddAttribute(175, "class", "df-input-wrap checkbox-combo-wrap");
                            builder.AddAttribute(176, CssScope);
                            foreach (DynamicFormFieldValue fieldValue in FormField.Values)
                            {
                                // Ids combine the field, section, group and value ids, so for
                                // example 5, 2, 7 and 40 give "ffsid-5-2-7-40". The label's "for"
                                // uses the same id to point at its checkbox.
                                var fieldId = $"ffsid-{FormField.DynamicFormFieldId}-{FormField.DynamicFormSectionId}-{FormField.DynamicFormFieldGroupId}-{fieldValue.DynamicFormFieldValueId}";
                                builder.OpenElement(177, "div");
                                builder.AddAttribute(178, "class", "checkbox-combo");
                                builder.AddAttribute(179, CssScope);
                                builder.OpenElement(180, "label");
                                builder.AddAttribute(181, "for", fieldId);
                                builder.AddAttribute(182, CssScope);
                                builder.AddContent(183, fieldValue.Label);
                                builder.CloseElement();
                                builder.OpenComponent<InputCheckbox>(184);
                                builder.AddComponentParameter(185, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, new Func<ChangeEventArgs, Task>(Validate)));
                                builder.AddComponentParameter(186, "id", fieldId);
                                builder.AddComponentParameter(187, "Value", fieldValue.Checked);
                                // Each loop iteration has its own fieldValue variable, so each
                                // callback writes only its own item's Checked flag.
                                builder.AddComponentParameter(188, "ValueChanged", EventCallback.Factory.Create<bool>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => fieldValue.Checked = __value, fieldValue.Checked)));
                                builder.AddComponentParameter(189, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<bool>>>(() => fieldValue.Checked));
                                builder.CloseComponent();
                                builder.AddMarkupContent(190, "\r\n                                ");
                                builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(191);
                                builder.AddComponentParameter(192, "ToolTip", FormField.ToolTip);
                                builder.CloseComponent();
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                            break;
                        // List of free-text entries whose number is limited by LowValue and
                        // HighValue. The Add button is rendered in its own wrapper above the
                        // entries.
                        case "_combo-text":
                            builder.OpenElement(193, "div");
                            builder.AddAttribute(194, "class", "df-input-wrap combo-text-button-wrap");
                            builder.AddAttribute(195, CssScope);
                            // With LowValue 1 and HighValue 3, the Add button shows while there
                            // are 0–2 entries and disappears at 3. If HighValue is null, the
                            // lifted comparison is false and no Add button appears.
                            if (FormField.Values.Count < FormField.HighValue)
                            {
                                builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.IconButton>(196);
                                // AddValue is defined on the model. Because it runs through an
                                // EventCallback, this component re-renders afterwards and the new
                                // entry appears.
                                builder.AddComponentParameter(197, "OnClick", EventCallback.Factory.Create(this, () => FormField.AddValue()));
                                builder.AddComponentParameter(198, "Icon", "add");
                                builder.AddComponentParameter(199, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
                                builder.AddComponentParameter(200, "HasBackground", false);
                                builder.AddComponentParameter(201, "ToolTip", "Add");
                                builder.AddComponentParameter(202, "ToolTipType", (IconButton.ToolTipTypes?)IconButton.ToolTipTypes.Hover);
                                builder.CloseComponent();
                            }
                            builder.CloseElement();
                            builder.AddMarkupContent(203, "\r\n                    ");
                            builder.OpenElement(204, "div");
                            builder.AddAttribute(205, "class", "df-input-wrap combo-text-wrap");
                            builder.AddAttribute(206, CssScope);
                            builder.OpenElement(207, "div");
                            builder.AddAttribute(208, "class", "columns");
                            builder.AddAttribute(209, CssScope);
                            foreach (DynamicFormFieldValue fieldValue in FormField.Values)
                            {
                                builder.OpenElement(210, "div");
                                builder.AddAttribute(211, "class", "column is-one-third");
                                builder.AddAttribute(212, CssScope);
                                builder.OpenElement(213, "div");
                                builder.AddAttribute(214, "class", "text-wrap");
                                builder.AddAttribute(215, CssScope);
                                builder.OpenComponent<InputText>(216);
                                // Each entry uses its own Id as the element id. OnAfterRender also
                                // uses that id to apply the tag extension to the entry.
                                builder.AddComponentParameter(217, "id", fieldValue.Id);
                                builder.AddComponentParameter(218, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, new Func<FocusEventArgs, Task>(Validate)));
                                builder.AddComponentParameter(219, "Value", fieldValue.Value);
                                builder.AddComponentParameter(220, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => fieldValue.Value = __value, fieldValue.Value)));
                                builder.AddComponentParameter(221, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => fieldValue.Value));
                                builder.CloseComponent();
                                // Delete buttons appear on every entry only while the count
                                // exceeds LowValue, so with LowValue 1 a single remaining entry
                                // cannot be removed. A null LowValue makes the comparison false
                                // and hides all delete buttons.
                                if (FormField.Values.Count > FormField.LowValue)
                                {
                                    builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.IconButton>(222);
                                    // Removes this exact entry object from the model's list when
                                    // clicked. The click happens after rendering, so the list is
                                    // not changed while the loop is running.
                                    builder.AddComponentParameter(223, "OnClick", EventCallback.Factory.Create(this, () => { FormField.Values.Remove(fieldValue); }));
                                    builder.AddComponentParameter(224, "Icon", "delete");
                                    builder.AddComponentParameter(225, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
                                    builder.AddComponentParameter(226, "HasBackground", false);
                                    builder.CloseComponent();
                                }
                                builder.CloseElement();
                                builder.AddMarkupContent(227, "\r\n                                    ");
                                builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(228);
                                builder.AddComponentParameter(229, "ToolTip", FormField.ToolTip);
                                builder.CloseComponent();
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                            builder.CloseElement();
                            break;
                        // Masked identity-number input. It has no two-way lambda: ValueChanged
                        // goes to IdentityNumberChanged, which stores the value and then
                        // validates.
                        case "_ssn":
                            builder.OpenElement(230, "div");
                            builder.AddAttribute(231, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(232, CssScope);
                            builder.OpenComponent<FtIdentityNumber>(233);
                            builder.AddComponentParameter(234, "Id", _uniqueId);
                            builder.AddComponentParameter(235, "Mask", FtIdentityNumber.MaskType.Ssn);
                            builder.AddComponentParameter(236, "Value", FormField.Value);
                            builder.AddComponentParameter(237, "ValueChanged", EventCallback.Factory.Create<string>(this, IdentityNumberChanged));
                            builder.CloseComponent();
                            builder.AddMarkupContent(238, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(239);
                            builder.AddComponentParameter(240, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Address search component fed the AccountAddress property, which builds a
                        // fresh object from AddressValue on each render. AddressChanged calls
                        // Validate(object), which stores the chosen address back on the model.
                        case "_address":
                            builder.OpenElement(241, "div");
                            builder.AddAttribute(242, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(243, CssScope);
                            builder.OpenComponent<AddressAutoComplete<Jaldalia.Business.Models.BusinessModels.Account.AccountAddress>>(244);
                            builder.AddComponentParameter(245, "Address", AccountAddress);
                            builder.AddComponentParameter(246, "AddressChanged", EventCallback.Factory.Create<Jaldalia.Business.Models.BusinessModels.Account.AccountAddress>(this, new Func<Jaldalia.Business.Models.BusinessModels.Account.AccountAddress, Task>(Validate)));
                            builder.CloseComponent();
                            builder.AddMarkupContent(247, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(248);
                            builder.AddComponentParameter(249, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Country list starting at "USA" by default. Both ValueChanged and
                        // OnChange set Value, and OnChange also runs validation through
                        // DropDownValueChanged.
                        case "_country":
                            builder.OpenElement(250, "div");
                            builder.AddAttribute(251, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(252, CssScope);
                            builder.OpenComponent<FtCountrySelectList>(253);
                            builder.AddComponentParameter(254, "DefaultValue", "USA");
                            builder.AddComponentParameter(255, "OnChange", EventCallback.Factory.Create<string>(this, new Action<string>(DropDownValueChanged)));
                            builder.AddComponentParameter(256, "Value", FormField.Value);
                            builder.AddComponentParameter(257, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.CloseComponent();
                            builder.AddMarkupContent(258, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(259);
                            builder.AddComponentParameter(260, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Same wiring as _country, but with the USA option turned off and no
                        // default value passed.
                        case "_country-other":
                            builder.OpenElement(261, "div");
                            builder.AddAttribute(262, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(263, CssScope);
                            builder.OpenComponent<FtCountrySelectList>(264);
                            builder.AddComponentParameter(265, "UsaEnabled", false);
                            builder.AddComponentParameter(266, "OnChange", EventCallback.Factory.Create<string>(this, new Action<string>(DropDownValueChanged)));
                            builder.AddComponentParameter(267, "Value", FormField.Value);
                            builder.AddComponentParameter(268, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.CloseComponent();
                            builder.AddMarkupContent(269, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(270);
                            builder.AddComponentParameter(271, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // State or province list wired like the country lists: two-way binding,
                        // plus validation from OnChange.
                        case "_state-province":
                            builder.OpenElement(272, "div");
                            builder.AddAttribute(273, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(274, CssScope);
                            builder.OpenComponent<FtStateProvinceRegionSelectList>(275);
                            builder.AddComponentParameter(276, "OnChange", EventCallback.Factory.Create<string>(this, new Action<string>(DropDownValueChanged)));
                            builder.AddComponentParameter(277, "Value", FormField.Value);
                            builder.AddComponentParameter(278, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.CloseComponent();
                            builder.AddMarkupContent(279, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(280);
                            builder.AddComponentParameter(281, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // The suggestions are the values' labels, matched with a contains filter.
                        // Value therefore holds the chosen or typed label text, not an item's
                        // Value. This partial attaches no validation handler.
                        case "_autocomplete":
                            builder.OpenElement(282, "div");
                            builder.AddAttribute(283, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(284, CssScope);
                            builder.OpenComponent<TelerikAutoComplete<string>>(285);
                            builder.AddComponentParameter(286, "Filterable", true);
                            builder.AddComponentParameter(287, "FilterOperator", StringFilterOperator.Contains);
                            builder.AddComponentParameter(288, "Data", FormField.Values.Select(s => s.Label));
                            builder.AddComponentParameter(289, "Value", FormField.Value);
                            builder.AddComponentParameter(290, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.AddComponentParameter(291, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.CloseComponent();
                            builder.AddMarkupContent(292, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(293);
                            builder.AddComponentParameter(294, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Select bound one-way: ValueChanged goes to DropDownValueChanged, which
                        // stores the choice and validates in one step. Focusing it clears the
                        // error message.
                        case "_dropdown":
                            builder.OpenElement(295, "div");
                            builder.AddAttribute(296, "class", "df-input-wrap select-wrap");
                            builder.AddAttribute(297, CssScope);
                            builder.OpenComponent<InputSelect<string>>(298);
                            builder.AddComponentParameter(299, "id", _uniqueId);
                            builder.AddComponentParameter(300, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, ClearErrorMsg));
                            builder.AddComponentParameter(301, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(DropDownValueChanged)));
                            builder.AddComponentParameter(302, "Value", FormField.Value);
                            builder.AddComponentParameter(303, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.AddAttribute(304, "ChildContent", (RenderFragment)((__builder2) => {
                                // A leading option with an empty value comes first, so the select
                                // can show no choice and the user can pick it to clear the
                                // selection.
                                __builder2.AddMarkupContent(305, "<option value b-vw2ayr2efr></option>");
                                // Options are ordered by Value and show their Label as encoded
                                // text.
                                foreach (var item in FormField.Values.OrderBy(o => o.Value))
                                {
                                    __builder2.OpenElement(306, "option");
                                    __builder2.AddAttribute(307, "value", item.Value);
                                    __builder2.AddAttribute(308, CssScope);
                                    __builder2.AddContent(309, item?.Label);
                                    __builder2.CloseElement();
                                }
                            }));
                            builder.CloseComponent();
                            builder.AddMarkupContent(310, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(311);
                            builder.AddComponentParameter(312, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Read-only: each value's label becomes a paragraph of encoded text,
                        // ordered by Value. The field's tooltip is repeated after every paragraph.
                        case "_display-content":
                            builder.OpenElement(313, "div");
                            builder.AddAttribute(314, "class", "df-input-wrap regular-content");
                            builder.AddAttribute(315, CssScope);
                            foreach (var item in FormField.Values.OrderBy(o => o.Value))
                            {
                                builder.OpenElement(316, "p");
                                builder.AddAttribute(317, CssScope);
                                builder.AddContent(318, item.Label);
                                builder.CloseElement();
                                builder.AddMarkupContent(319, "\r\n                            ");
                                builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(320);
                                builder.AddComponentParameter(321, "ToolTip", FormField.ToolTip);
                                builder.CloseComponent();
                            }
                            builder.CloseElement();
                            break;
                        case "_taxid":
                            builder.OpenElement(322, "div");
                            builder.AddAttribute(323, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(324, CssScope);
                            builder.OpenComponent<FtIdentityNumber>(325);
                            builder.AddComponentParameter(326, "Id", _uniqueId);
                            builder.AddComponentParameter(327, "Value", FormField.Value);
                            builder.AddComponentParameter(328, "Mask", FtIdentityNumber.MaskType.Tin);
                            builder.AddComponentParameter(329, "ValueChanged", EventCallback.Factory.Create<string>(this, IdentityNumberChanged));
                            builder.CloseComponent();
                            builder.AddMarkupContent(330, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(331);
                            builder.AddComponentParameter(332, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // FormField.Name is used as both the link target and the visible text, and
                        // the link opens in a new browsing context.
                        case "_hyperLink":
                            builder.OpenElement(333, "div");
                            builder.AddAttribute(334, "class", "df-input-wrap regular-content");
                            builder.AddAttribute(335, CssScope);
                            builder.OpenElement(336, "a");
                            builder.AddAttribute(337, "href", FormField.Name);
                            builder.AddAttribute(338, "target", "_blank");
                            builder.AddAttribute(339, CssScope);
                            builder.AddContent(340, FormField.Name);
                            builder.CloseElement();
                            builder.AddMarkupContent(341, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(342);
                            builder.AddComponentParameter(343, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Same identity-number component and change handling as _ssn and _taxid,
                        // with the bank routing mask.
                        case "_bankroutingnumber":
                            builder.OpenElement(344, "div");
                            builder.AddAttribute(345, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(346, CssScope);
                            builder.OpenComponent<FtIdentityNumber>(347);
                            builder.AddComponentParameter(348, "Id", _uniqueId);
                            builder.AddComponentParameter(349, "Value", FormField.Value);
                            builder.AddComponentParameter(350, "Mask", FtIdentityNumber.MaskType.BankRouting);
                            builder.AddComponentParameter(351, "ValueChanged", EventCallback.Factory.Create<string>(this, IdentityNumberChanged));
                            builder.CloseComponent();
                            builder.AddMarkupContent(352, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(353);
                            builder.AddComponentParameter(354, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Phone input with two-way binding. Its OnChange delegate accepts a
                        // string, which only Validate(object) can take, so a change goes straight
                        // to ValidateField.
                        case "_phonenumber":
                            builder.OpenElement(355, "div");
                            builder.AddAttribute(356, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(357, CssScope);
                            builder.OpenComponent<FtPhoneNumber>(358);
                            builder.AddComponentParameter(359, "OnChange", EventCallback.Factory.Create<string>(this, new Func<string, Task>(Validate)));
                            builder.AddComponentParameter(360, "Id", _uniqueId);
                            builder.AddComponentParameter(361, "Value", FormField.Value);
                            builder.AddComponentParameter(362, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.CloseComponent();
                            builder.AddMarkupContent(363, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(364);
                            builder.AddComponentParameter(365, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Signature input with two-way binding to Value. OnChange goes to
                        // Validate(object) and then ValidateField, as for the phone input.
                        case "_hancock":
                            builder.OpenElement(366, "div");
                            builder.AddAttribute(367, "class", "df-input-wrap signature-wrap");
                            builder.AddAttribute(368, CssScope);
                            builder.OpenComponent<FtSignature>(369);
                            builder.AddComponentParameter(370, "OnChange", EventCallback.Factory.Create<string>(this, new Func<string, Task>(Validate)));
                            builder.AddComponentParameter(371, "Value", FormField.Value);
                            builder.AddComponentParameter(372, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.AddComponentParameter(373, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.CloseComponent();
                            builder.AddMarkupContent(374, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(375);
                            builder.AddComponentParameter(376, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Values' labels are inserted as raw markup inside paragraphs, ordered by
                        // Value, so any HTML they contain is rendered as is.
                        case "_rawhtml":
                            builder.OpenElement(377, "div");
                            builder.AddAttribute(378, "class", "df-input-wrap regular-content");
                            builder.AddAttribute(379, CssScope);
                            foreach (var item in FormField.Values.OrderBy(o => o.Value))
                            {
                                builder.OpenElement(380, "p");
                                builder.AddAttribute(381, CssScope);
                                builder.AddContent(382, new MarkupString(item.Label));
                                builder.CloseElement();
                                builder.AddMarkupContent(383, "\r\n                            ");
                                builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(384);
                                builder.AddComponentParameter(385, "ToolTip", FormField.ToolTip);
                                builder.CloseComponent();
                            }
                            builder.CloseElement();
                            break;
                        // Like _rawhtml, but each label's markup is inserted directly into the
                        // wrapper with no paragraph around it.
                        case "_html-snippet":
                            builder.OpenElement(386, "div");
                            builder.AddAttribute(387, "class", "df-input-wrap regular-content");
                            builder.AddAttribute(388, CssScope);
                            foreach (var item in FormField.Values.OrderBy(o => o.Value))
                            {
                                builder.AddContent(389, new MarkupString(item.Label));
                                builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(390);
                                builder.AddComponentParameter(391, "ToolTip", FormField.ToolTip);
                                builder.CloseComponent();
                            }
                            builder.CloseElement();
                            break;
                        // Password entry with two-way binding to Value and no tooltip. Its
                        // OnChange calls Validate(default); the default literal resolves to the
                        // EventArgs overload as null, so the password branch there runs.
                        case "_password-registration":
                            builder.OpenElement(392, "div");
                            builder.AddAttribute(393, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(394, CssScope);
                            builder.OpenComponent<FtPasswordRegistration>(395);
                            builder.AddComponentParameter(396, "OnChange", EventCallback.Factory.Create(this, (object _) => Validate(default)));
                            builder.AddComponentParameter(397, "Value", FormField.Value);
                            builder.AddComponentParameter(398, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            // Stores the rendered component instance after rendering. Validate
                            // reads it to get the verification value; until the first render
                            // finishes it is null and that branch is skipped.
                            builder.AddComponentReferenceCapture(399, __value => PasswordRegistration = (FtPasswordRegistration)__value);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Year input bounded by the field's LowValue and HighValue cast to int. A
                        // null bound is passed on as null. Each change validates through the
                        // EventArgs overload with a null argument.
                        case "_year":
                            builder.OpenElement(400, "div");
                            builder.AddAttribute(401, "class", "df-input-wrap regular-content");
                            builder.AddAttribute(402, CssScope);
                            builder.OpenComponent<FtYearComponent>(403);
                            builder.AddComponentParameter(404, "Id", _uniqueId);
                            builder.AddComponentParameter(405, "OnChange", EventCallback.Factory.Create<string>(this, (string _) => Validate(default)));
                            builder.AddComponentParameter(406, "Min", FormField.LowValue == null ? (int?)null : (int)FormField.LowValue);
                            builder.AddComponentParameter(407, "Max", FormField.HighValue == null ? (int?)null : (int)FormField.HighValue);
                            builder.AddComponentParameter(408, "Value", FormField.Value);
                            builder.AddComponentParameter(409, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.CloseComponent();
                            builder.AddMarkupContent(410, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(411);
                            builder.AddComponentParameter(412, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Combobox over label/value pairs that loads its items on demand through
                        // ReadComboBox. Typing is debounced by 1000 ms before a read, and OnChange
                        // passes an object to DropDownValueChanged(object).
                        case "_dynamic-combobox":
                            builder.OpenElement(413, "div");
                            builder.AddAttribute(414, "class", "df-input-wrap text-wrap");
                            builder.AddAttribute(415, CssScope);
                            builder.OpenComponent<TelerikComboBox<ILabelValue, string>>(416);
                            builder.AddComponentParameter(417, "TextField", nameof(ILabelValue.Label));
                            builder.AddComponentParameter(418, "ValueField", nameof(ILabelValue.Value));
                            builder.AddComponentParameter(419, "Filterable", true);
                            builder.AddComponentParameter(420, "DebounceDelay", (int)TimeSpan.FromSeconds(1).TotalMilliseconds);
                            builder.AddComponentParameter(421, "OnChange", EventCallback.Factory.Create<object>(this, new Action<object>(DropDownValueChanged)));
                            builder.AddComponentParameter(422, "OnRead", EventCallback.Factory.Create<ComboBoxReadEventArgs>(this, ReadComboBox));
                            builder.AddComponentParameter(423, "Value", FormField.Value);
                            builder.AddComponentParameter(424, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => FormField.Value = __value, FormField.Value)));
                            builder.AddComponentParameter(425, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => FormField.Value));
                            builder.CloseComponent();
                            builder.AddMarkupContent(426, "\r\n                        ");
                            builder.OpenComponent<Jaldalia.Business.Global.RazorComponents.RawTextToolTip>(427);
                            builder.AddComponentParameter(428, "ToolTip", FormField.ToolTip);
                            builder.CloseComponent();
                            builder.CloseElement();
                            break;
                        // Shown for any PartialView not listed above, including null. Nothing is
                        // bound, so such a field never updates its model from the page.
                        default:
                            builder.AddMarkupContent(429, "<p b-vw2ayr2efr>PLEASE SELECT A PARTIAL!</p>");
                            break;
                    }

                    // The error paragraph follows whichever input block was rendered. Validation
                    // handlers set or clear ErrorMessage, and the next render shows or hides this
                    // paragraph.
                    if (FormField.ErrorMessage.HasContent())
                    {
                        builder.OpenElement(430, "p");
                        builder.AddAttribute(431, "class", "error-msg");
                        builder.AddAttribute(432, CssScope);
                        builder.AddContent(433, FormField.ErrorMessage);
                        builder.CloseElement();
                    }

                    // Closes the field-wrap div and then the outer column div opened at the start
                    // of the visible branch.
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
        }

        /// <summary>
        /// A new object on every read, copied field by field from FormField.AddressValue. When the
        /// field or its address is null, every part is null and IsForeign is false, so changing the
        /// returned object never changes the model.
        /// </summary>
        private Jaldalia.Business.Models.BusinessModels.Account.AccountAddress AccountAddress =>
            new()
            {
                Address1 = FormField?.AddressValue?.Address1,
                Address2 = FormField?.AddressValue?.Address2,
                Address3 = FormField?.AddressValue?.Address3,
                City = FormField?.AddressValue?.City,
                State = FormField?.AddressValue?.State,
                ZipCode = FormField?.AddressValue?.ZipCode,
                Country = FormField?.AddressValue?.Country,
                IsForeign = FormField?.AddressValue?.IsForeign ?? false
            };

        /// <summary>
        /// This is used to style fields based on their validation state.
        /// </summary>
        private string FieldCss => (FormField?.ShowValidationMessage is {}
            ? (FormField.ShowValidationMessage ? "is-invalid" : "is-valid")
            : string.Empty) + (FormField?.IsModified ?? false ? " is-modified" : string.Empty);

        /// <summary>
        /// Set by the reference capture in the _password-registration branch. It stays null for
        /// every other partial.
        /// </summary>
        private FtPasswordRegistration PasswordRegistration { get; set; }

        /// <summary>
        /// Runs once per component instance before the first render. It hooks up state-modifier
        /// notifications where needed and validates fields that start with a value, so pre-filled
        /// fields show their validation state at once.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (FormField is null)
            {
                return;
            }

            // Only fields named as the target of a state modifier listen for layout changes.
            // Dispose checks the same condition to remove the handler.
            if (HasTargetedStateModifier)
            {
                Logger.LogDebug("Field with layout id of {LayoutId} is a target for state modification.", FormField.DynamicFormLayoutId);
                ViewModel.NotifyLayoutStateHasChanged += RefreshState;
                // A targeted field with an empty value is validated here. A field with content is
                // validated by the next check instead.
                if (FormField.Value.HasContent() == false)
                {
                    await Validate();
                }
            }


            // For example, a field loaded with Value "abc" is validated here; an empty field that
            // is not targeted is not validated until the user acts.
            if (FormField.Value.HasContent())
            {
                Logger.LogDebug("Field already has content on render, executing validation.");
                await Validate();
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Handler for the view model's layout-change event. It re-renders only when the notified
        /// layout id equals this field's, so other fields subscribed to the same event ignore the
        /// call.
        /// </summary>
        private void RefreshState(int dynamicFormLayoutId)
        {
            if (dynamicFormLayoutId == FormField.DynamicFormLayoutId)
            {
                Logger.LogDebug("Field with layout id of {LayoutId} state has changed.", FormField.DynamicFormLayoutId);
                StateHasChanged();
            }
        }

        /// <summary>
        /// Used only to call the page's JavaScript function that adds tag-extension attributes to
        /// elements.
        /// </summary>
        [Microsoft.AspNetCore.Components.InjectAttribute]
        private IJSRuntime JsRuntime { get; set; }


        [Microsoft.AspNetCore.Components.InjectAttribute]
        private IFtNotification NotificationComponent { get; set; }


        [Microsoft.AspNetCore.Components.InjectAttribute]
        private ILogger<Field> Logger { get; set; }


        /// <summary>
        /// Provides the current form and its state modifiers, the ShowHiddenFields flag, the
        /// layout-change event, the field validator and the combobox data.
        /// </summary>
        [Microsoft.AspNetCore.Components.InjectAttribute]
        private DynamicFormViewModel ViewModel { get; set; }


        /// <summary>
        /// Runs after every render, not just the first. The TagExtensionByIdAdded flags on the
        /// field and on each value limit the JavaScript call to once per model object. The flags
        /// live on the model, so they outlast this component instance.
        /// </summary>
        protected override async void OnAfterRender(bool firstRender)
        {
            if ((FormField?.TagExtension).HasContent())
            {
                if (!FormField.TagExtensionByIdAdded)
                {
                    // The flag is set only after the awaited call returns, so a call that throws
                    // leaves it unset.
                    await AddTagExtension(_uniqueId, FormField.TagExtension);
                    FormField.TagExtensionByIdAdded = true;
                }
                // Values without an Id are skipped. Only entries rendered with their own element
                // id, as in _combo-text, get the extension.
                foreach (var value in FormField.Values)
                {
                    if (value.Id.HasContent() && !value.TagExtensionByIdAdded)
                    {
                        await AddTagExtension(value.Id, FormField.TagExtension);
                        value.TagExtensionByIdAdded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Calls the JavaScript function named "AddAttributeByElementId" with the element id and
        /// the extension string; that function must exist on the page.
        /// </summary>
        private ValueTask AddTagExtension(string elementId, string extension) =>
            JsRuntime.InvokeVoidAsync("AddAttributeByElementId", elementId, extension);

        /// <summary>
        /// Entry point for components whose change event passes an object. A string goes to the
        /// string overload, null clears Value and validates, and any other type is ignored with no
        /// validation.
        /// </summary>
        private void DropDownValueChanged(object obj)
        {
            if (obj is string value)
            {
                DropDownValueChanged(value);
            }
            else if (obj is null)
            {
                FormField.Value = null;
                ValidateField();
            }
        }

        /// <summary>
        /// Stores the selected value and validates. It is called without awaiting the validation
        /// task, so the handler returns before ValidateFieldAsync finishes.
        /// </summary>
        private void DropDownValueChanged(string value)
        {
            FormField.Value = value;
            ValidateField();
        }

        /// <summary>
        /// Overload chosen by delegates typed with object or string parameters, such as date,
        /// money, phone, signature and address handlers. It bypasses the checkbox and password
        /// handling of the EventArgs overload.
        /// </summary>
        public Task Validate(object obj)
        {
            if (obj is Jaldalia.Business.Models.BusinessModels.Account.AccountAddress accountAddress)
            {
                FormField.AddressValue = accountAddress;
                // The model's Value becomes the address's denormalized text, so checks that read
                // Value see the whole address as one string.
                FormField.Value = accountAddress.AddressDenormalized;
                AccountAddress.IsForeign = accountAddress.IsForeign;
            };

            // Non-address arguments, such as the date picker's blur object or a phone string, fall
            // straight through to the view model's validator.
            return ValidateField();
        }

        /// <summary>
        /// Overload used by blur and input events and by calls with no argument. It first applies
        /// the special handling for checkbox and password partials and then runs the view model's
        /// validator.
        /// </summary>
        public async Task Validate(EventArgs args = null)
        {
            if (FormField is null)
            {
                return;
            }

            // Matches both "_checkbox" and "_combo-checkbox", because the test is a
            // case-insensitive substring search on the partial name.
            if (FormField.PartialView?.Contains("checkbox", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                // The pattern with var always matches, so the null test does the real work: blur
                // events, null and other argument types skip this block.
                if ((args as ChangeEventArgs) is var eventArgs && eventArgs is not null)
                {
                    Logger.LogDebug("The partial view is {View} and the event arg is a ChangeEventArg.", FormField.PartialView);
                    // The field counts as checked if this event reports true or if more than one
                    // value's Checked flag is already set. For example, a combo with values A and
                    // B checked where A is being unchecked still counts as checked.
                    var itemChecked = bool.Parse(eventArgs.Value?.ToString() ?? "False") || FormField.Values.Count(a => a.Checked) > 1;
                    // The result is stored as the text "True" or as an empty string, which is what
                    // later value-based checks read.
                    FormField.Value = itemChecked ? true.ToString() : string.Empty;
                    if (FormField.Required)
                    {
                        FormField.Validated = itemChecked;
                        // The message depends on ShowValidationMessage as it is before the view
                        // model's validation below runs.
                        FormField.ErrorMessage = FormField.ShowValidationMessage
                            ? "At least one checkbox must be selected."
                            : string.Empty;
                    }
                }
            }

            // Runs only after the password component has rendered. Its verification value then
            // replaces the field's Values before validation.
            if ("_password-registration".Equals(FormField.PartialView, StringComparison.OrdinalIgnoreCase) && PasswordRegistration is not null)
            {
                // Replaces the whole list with a single entry labelled "Password", so any earlier
                // values on this field are dropped.
                FormField.Values = new List<DynamicFormFieldValue> { new()
                {
                    Label = "Password",
                    Value = PasswordRegistration.GetVerificationValue()
                }};
            }

            await ValidateField();
        }

        /// <summary>
        /// Single funnel into the view model's async field validation. Every validating path except
        /// the email blur ends here.
        /// </summary>
        private Task ValidateField() => ViewModel.ValidateFieldAsync(FormField);

        /// <summary>
        /// Blur handler for the email partial. It marks the field modified, applies IsValidEmail,
        /// and sets ErrorMessage, Validated and the check mark itself.
        /// </summary>
        private void ValidateEmail(EventArgs args)
        {

            if (FormField is null)
            {
                return;
            }

            FormField.IsModified = true;
            if (IsValidEmail(FormField.Value, FormField.Required) == false)
            {
                Logger.LogDebug("Email isn't valid!");
                // The message quotes the entered text. For an empty required email it reads "Email
                // '' is not valid.".
                FormField.ErrorMessage = "Email '" + FormField.Value + "' is not valid.";
                FormField.Validated = false;
                _showSuccess = false;
                Logger.LogDebug("Field is valid? {Valid}", FormField.IsValid);
            }
            else
            {
                FormField.ErrorMessage = null;
                FormField.Validated = true;
                // An optional email left empty is valid but shows no check mark, because the mark
                // needs content.
                _showSuccess = FormField.Value.HasContent();
            }
        }

        /// <summary>
        /// Checks only the position of the first '@' and the length after it, with logging of the
        /// inputs. It does not check the characters, the dots or further '@' signs.
        /// </summary>
        private bool IsValidEmail(string email, bool required)
        {
            Logger.LogDebug("Email has content? {EmailHasContent}", email.HasContent());
            Logger.LogDebug("Email is required? {Required}", required);
            if (string.IsNullOrEmpty(email))
            {
                // Empty or null input is valid exactly when the field is not required.
                return !required;
            }
            else
            {
                var atpos = email.IndexOf('@');

                // The '@' must not be the first character. For example, "@x.com" gives position 0
                // and fails.
                if (atpos > 0)
                {
                    if ((email.Length - atpos) > 3)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// This is used to clear the field's error message.
        /// </summary>
        private void ClearErrorMsg()
        {
            // Called on focus-in for the text, email and dropdown inputs, so the error disappears
            // while the user edits and returns only when validation runs again.
            FormField.ErrorMessage = null;
            _showSuccess = false;
        }


        /// <summary>
        /// Shared change handler for the SSN, tax id and bank routing inputs. It stores the new
        /// text and then validates through the EventArgs overload with no argument.
        /// </summary>
        private Task IdentityNumberChanged(string ssnValue)
        {
            FormField.Value = ssnValue;
            return Validate();
        }

        /// <summary>
        /// Removes the layout-change handler that OnInitializedAsync added, reusing the same
        /// condition to decide whether one was added.
        /// </summary>
        public void Dispose()
        {
            if (HasTargetedStateModifier)
            {
                Logger.LogDebug("Field with layout id of {LayoutId} is being disposed.", FormField.DynamicFormLayoutId);
                ViewModel.NotifyLayoutStateHasChanged -= RefreshState;
            }
        }

        /// <summary>
        /// Stores the chosen radio value as text (null if the event has no value). Validation is
        /// queued through InvokeAsync and not awaited, so the handler returns a completed task
        /// before the validation finishes.
        /// </summary>
        private Task RadioValueChanged(ChangeEventArgs obj)
        {
            if (FormField is not null)
            {
                FormField.Value = obj.Value?.ToString();
                InvokeAsync(ValidateField);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Serves the combobox's on-demand reads. It fetches the field's label/value pairs from the
        /// view model, keeps those whose label or value contains the typed text ignoring case,
        /// sorts by label, and returns one page of them.
        /// </summary>
        private async Task ReadComboBox(ComboBoxReadEventArgs args)
        {
            // Uses only the first filter descriptor's value as the search text. With no filter the
            // text is empty, and since every string contains the empty string, all items match.
            var filter = (args.Request.Filters?.FirstOrDefault() as FilterDescriptor)?.Value?.ToString() ?? string.Empty;
            // Paging skips (Page − 1) × PageSize items. For example, page 3 with page size 10
            // skips 20 items and returns items 21–30 of the sorted, filtered list.
            var pagedItems = (await ViewModel.GetFormFieldComboboxLabeValuesAsync(FormField.DynamicFormFieldId))
                .Where(a => a.Label.Contains(filter, StringComparison.OrdinalIgnoreCase) ||
                            a.Value.Contains(filter,
                                StringComparison.OrdinalIgnoreCase)).OrderBy(a => a.Label)
                .Skip((args.Request.Page - 1) * args.Request.PageSize).Take(args.Request.PageSize);
            args.Data = pagedItems;
            // Total is the count from a second fetch of the full list, taken before any filtering.
            args.Total =
                (await ViewModel.GetFormFieldComboboxLabeValuesAsync(FormField.DynamicFormFieldId)).Count();
        }
    }
}
#pragma warning restore 1591
