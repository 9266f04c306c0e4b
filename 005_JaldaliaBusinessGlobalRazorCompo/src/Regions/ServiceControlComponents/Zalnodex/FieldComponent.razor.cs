/*
 * Renders one editable letter field as a label plus the input that matches the field's type id,
 * and writes each edit straight back into the bound FormLetterInputField (StrValue, DecValue,
 * DateValue, BoolValue or item flags). OnInitialized and OnParametersSet attach OnUpdate to the
 * field's ValueChangedAction and work out the element id and field type before BuildRenderTree
 * runs; OnUpdate then raises the cascaded Updated callback. Repeater fields render a grid whose
 * cells are nested FieldComponent instances, one per row and expression field. Tracking-item and
 * enclosure fields keep their selection in the injected FormLetterViewModel and rebuild StrValue
 * as pipe-joined text when a box is ticked or cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.BusinessModels.Letter;
using Jaldalia.Business.Models.ComponentModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex
{
    /// <summary>
    /// Implements IDisposable so Dispose can detach OnUpdate from the field's event; without that,
    /// the field would keep a reference to a component that has been removed.
    /// </summary>
    public class FieldComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// The field being edited; when it is null the component renders nothing and subscribes to
        /// nothing.
        /// </summary>
        [Parameter, EditorRequired]
        public FormLetterInputField? FormInputField { get; set; }

        [Inject]
        private FormLetterViewModel ViewModel { get; set; } = null!;

        [Inject]
        private ILogger<FieldComponent> Logger { get; set; } = null!;

        /// <summary>
        /// Receives the EventCallback cascaded from an ancestor; nested repeater cells pick up the
        /// same cascaded value, so their edits raise the same callback.
        /// </summary>
        [CascadingParameter]
        public EventCallback Updated { get; set; }


        /// <summary>
        /// Per-instance Yes/No options; the stored value is the string "true" or "false", written
        /// into StrValue through AddStrValue.
        /// </summary>
        private List<ILabelValue> _yesNoRadios =
        [
            new RadioValue("Yes", "true"),
            new RadioValue("No", "false")
        ];

        /// <summary>
        /// Set in OnParametersSet as tr_fld_ followed by TemplateReplacementId (id 12 gives
        /// tr_fld_12); used as the label's for target and as the Id of most inputs.
        /// </summary>
        private string _id = null!;
        /// <summary>
        /// Parsed from the raw FieldTypeId on every parameter set and read by BuildRenderTree to
        /// pick the input.
        /// </summary>
        private FieldTypeIds _fieldType;

        private EditContext? _editContext;

        /// <summary>
        /// The field instance OnUpdate is currently attached to, kept so the handler can be
        /// detached when the parameter changes or the component is disposed.
        /// </summary>
        private FormLetterInputField? _subscribedField;

        /// <summary>
        /// Relies on OnParametersSet having filled _id and _fieldType, which Blazor runs before
        /// each render. Sequence numbers are fixed per source position so the diff can match frames
        /// across renders; gaps such as 18 to 21 are the slots AddDecValue and AddStrValue use
        /// internally.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (FormInputField == null)
                return;

            builder.OpenElement(0, "div");
            // Checkbox fields get the extra wrap class; other types keep a trailing space after
            // letter-input-wrap.
            builder.AddAttribute(1, "class", "letter-input-wrap " + (_fieldType == FieldTypeIds.CheckBox ? "letter-input-checkbox-wrap" : string.Empty));

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "letter-label");
            // The info icon appears only when the tooltip has content, and shows the tooltip on
            // hover.
            if (FormInputField.ToolTip.HasContent())
            {
                builder.OpenComponent<IconButton>(4);
                builder.AddComponentParameter(5, "ToolTip", FormInputField.ToolTip);
                builder.AddComponentParameter(6, "Icon", "visibility");
                builder.AddComponentParameter(7, "ToolTipType", IconButton.ToolTipTypes.Hover);
                builder.AddComponentParameter(8, "HasBackground", false);
                builder.AddComponentParameter(9, "Size", IconButton.IconButtonSize.Micro);
                builder.CloseComponent();
            }
            builder.OpenElement(10, "label");
            builder.AddAttribute(11, "for", _id);
            builder.AddContent(12, FormInputField.Label);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "letter-values");

            switch (_fieldType)
            {
                // Number and Currency both bind DecValue through AddDecValue, which takes three
                // sequence slots (18 to 20 here, 44 to 46 below).
                case FieldTypeIds.Number:
                    builder.OpenComponent<TelerikNumericTextBox<decimal?>>(15);
                    builder.AddComponentParameter(16, "Id", _id);
                    builder.AddComponentParameter(17, "Width", "200px");
                    AddDecValue(builder, 18);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Date:
                    builder.OpenComponent<TelerikDatePicker<DateTime?>>(21);
                    builder.AddComponentParameter(22, "Id", _id);
                    builder.AddComponentParameter(23, "Format", "MM/dd/yyyy");
                    builder.AddComponentParameter(24, "Width", "200px");
                    builder.AddComponentParameter(25, "Value", FormInputField.DateValue);
                    // Date edits bypass the helpers: Value, ValueChanged and ValueExpression all
                    // point at DateValue, so a picked date is stored at once.
                    builder.AddComponentParameter(26, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => FormInputField!.DateValue = value));
                    builder.AddComponentParameter(27, "ValueExpression", (Expression<Func<DateTime?>>)(() => FormInputField!.DateValue));
                    // Child content supplies the placeholder text shown for empty date segments.
                    builder.AddComponentParameter(28, "ChildContent", (RenderFragment)RenderDatePlaceholder);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.TextArea:
                    builder.OpenComponent<FtHtmlEditor>(29);
                    builder.AddComponentParameter(30, "Id", _id);
                    builder.AddComponentParameter(31, "Class", "letter-textarea");
                    // AddStrValue uses two slots, 32 and 33, so the next case starts at 34.
                    AddStrValue(builder, 32);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.IdentityNumber:
                    builder.OpenComponent<FtIdentityNumber>(34);
                    builder.AddComponentParameter(35, "Id", _id);
                    AddStrValue(builder, 36);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Currency:
                    builder.OpenComponent<TelerikNumericTextBox<decimal?>>(38);
                    builder.AddComponentParameter(39, "Id", _id);
                    // Two decimals, the standard C currency format and no spinner arrows.
                    builder.AddComponentParameter(40, "Decimals", 2);
                    builder.AddComponentParameter(41, "Format", "C");
                    builder.AddComponentParameter(42, "Width", "200px");
                    builder.AddComponentParameter(43, "Arrows", false);
                    AddDecValue(builder, 44);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.CheckBox:
                    builder.OpenComponent<FtCheckBox>(47);
                    builder.AddComponentParameter(48, "Id", _id);
                    // BoolValue is nullable and passed through as it is, so a null value is not
                    // forced to false here.
                    builder.AddComponentParameter(49, "NullableValue", FormInputField.BoolValue);
                    builder.AddComponentParameter(50, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => FormInputField!.BoolValue = value));
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Text:
                    builder.OpenComponent<TelerikTextBox>(51);
                    builder.AddComponentParameter(52, "Id", _id);
                    AddStrValue(builder, 53);
                    // Slots 53 and 54 are taken by AddStrValue; the ValueExpression gives the
                    // Telerik box a binding target on StrValue.
                    builder.AddComponentParameter(55, "ValueExpression", (Expression<Func<string>>)(() => FormInputField!.StrValue));
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.DropDown:
                    builder.OpenComponent<FtEnumerableSelectList>(56);
                    // Options come from the field's own Values; the chosen entry is stored in
                    // StrValue.
                    builder.AddComponentParameter(57, "Data", FormInputField.Values);
                    AddStrValue(builder, 58);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.YesNo:
                    builder.OpenComponent<FtRadioSet>(60);
                    builder.AddComponentParameter(61, "RadioValues", (IEnumerable<ILabelValue>)_yesNoRadios);
                    AddStrValue(builder, 62);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Radio:
                    builder.OpenComponent<FtRadioSet>(64);
                    builder.AddComponentParameter(65, "RadioValues", FormInputField.RadioValues);
                    AddStrValue(builder, 66);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.MultiSelect:
                    // LoadItems is called on every render, before Items is handed to the list
                    // view; ticking a box changes IsSelected on the DropDownItem itself, not
                    // StrValue.
                    FormInputField.LoadItems();
                    builder.OpenComponent<TelerikListView<DropDownItem>>(68);
                    builder.AddComponentParameter(69, "Data", FormInputField.Items);
                    builder.AddComponentParameter(70, "Template", (RenderFragment<DropDownItem>)RenderDropDownItem);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Repeater:
                    // Repeater draws its own grid of nested FieldComponent cells; OnParametersSet
                    // makes sure it has at least one row.
                    RenderRepeater(builder);
                    break;
                case FieldTypeIds.Signature:
                    builder.OpenComponent<FtSignature>(71);
                    AddStrValue(builder, 72);
                    builder.AddComponentParameter(74, "ValueExpression", (Expression<Func<string>>)(() => FormInputField!.StrValue));
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.TrackingItems:
                    builder.OpenComponent<TelerikListView<InsuranceAgencyDocumentTrackingDefault>>(75);
                    builder.AddComponentParameter(76, "Data", ViewModel.TrackingItems);
                    // Each tracking item gets a checkbox whose change goes through
                    // SetFieldTrackingItem, which updates the view-model selection and rebuilds
                    // StrValue.
                    builder.AddComponentParameter(77, "Template", (RenderFragment<InsuranceAgencyDocumentTrackingDefault>)(item => RenderTrackingItem(item, SetFieldTrackingItem)));
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Enclosures:
                    builder.OpenComponent<TelerikListView<InsuranceAgencyDocumentTrackingDefault>>(78);
                    builder.AddComponentParameter(79, "Data", ViewModel.Enclosures);
                    // Same list pattern for enclosures, routed through SetFieldEnclosure and its
                    // own selection collection.
                    builder.AddComponentParameter(80, "Template", (RenderFragment<InsuranceAgencyDocumentTrackingDefault>)(item => RenderTrackingItem(item, SetFieldEnclosure)));
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.PolicyNumberList:
                    // Values is overwritten from the view model's policy numbers on every render
                    // before LoadItems, so changes made to Values elsewhere do not outlast a
                    // re-render.
                    FormInputField.Values = ViewModel.PolicyNumbers;
                    FormInputField.LoadItems();
                    builder.OpenComponent<TelerikListView<DropDownItem>>(81);
                    builder.AddComponentParameter(82, "Data", FormInputField.Items);
                    builder.AddComponentParameter(83, "Template", (RenderFragment<DropDownItem>)RenderDropDownItem);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.PhoneNumber:
                    builder.OpenComponent<FtPhoneNumber>(84);
                    // The phone input reports edits through OnChange instead of ValueChanged; the
                    // handler copies the new string into StrValue.
                    builder.AddComponentParameter(85, "OnChange", EventCallback.Factory.Create<string>(this, s => FormInputField!.StrValue = s));
                    builder.AddComponentParameter(86, "Value", FormInputField.StrValue);
                    builder.AddComponentParameter(87, "Id", _id);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.State:
                    builder.OpenComponent<FtStateProvinceRegionSelectList>(88);
                    builder.AddComponentParameter(89, "Id", _id);
                    AddStrValue(builder, 90);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.Country:
                    builder.OpenComponent<FtCountrySelectList>(92);
                    // The country select is given USA as its default value; the chosen value still
                    // lands in StrValue.
                    builder.AddComponentParameter(93, "DefaultValue", "USA");
                    builder.AddComponentParameter(94, "Id", _id);
                    AddStrValue(builder, 95);
                    builder.CloseComponent();
                    break;
                case FieldTypeIds.PolicyNumber:
                    // Single policy number: the same refresh of Values from the view model as
                    // PolicyNumberList, but shown as a select list bound to StrValue.
                    FormInputField.Values = ViewModel.PolicyNumbers;
                    FormInputField.LoadItems();
                    builder.OpenComponent<FtEnumerableSelectList>(97);
                    builder.AddComponentParameter(98, "Data", FormInputField.Values);
                    AddStrValue(builder, 99);
                    builder.CloseComponent();
                    break;
                default:
                    // Reached for any type id without a case here, including numbers with no named
                    // enum member, since Enum.Parse accepts those.
                    builder.AddMarkupContent(101, "<p> This field type is not currently supported. </p>");
                    break;
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Binds a component's Value and ValueChanged to StrValue using two consecutive sequence
        /// numbers, so callers must leave sequence + 1 free. The callback is created with this as
        /// receiver, so this component re-renders after each change.
        /// </summary>
        private void AddStrValue(RenderTreeBuilder builder, int sequence)
        {
            builder.AddComponentParameter(sequence, "Value", FormInputField!.StrValue);
            builder.AddComponentParameter(sequence + 1, "ValueChanged", EventCallback.Factory.Create<string>(this, value => FormInputField!.StrValue = value));
        }

        /// <summary>
        /// Same pattern for DecValue with a ValueExpression added, so it takes three consecutive
        /// sequence numbers.
        /// </summary>
        private void AddDecValue(RenderTreeBuilder builder, int sequence)
        {
            builder.AddComponentParameter(sequence, "Value", FormInputField!.DecValue);
            builder.AddComponentParameter(sequence + 1, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => FormInputField!.DecValue = value));
            builder.AddComponentParameter(sequence + 2, "ValueExpression", (Expression<Func<decimal?>>)(() => FormInputField!.DecValue));
        }

        private static void RenderDatePlaceholder(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DatePickerFormatPlaceholder>(0);
            builder.AddComponentParameter(1, "Year", "YYYY");
            builder.AddComponentParameter(2, "Month", "MM");
            builder.AddComponentParameter(3, "Day", "DD");
            builder.CloseComponent();
        }

        /// <summary>
        /// Template for MultiSelect and PolicyNumberList rows: a checkbox labelled with the item's
        /// Value and bound two ways to its IsSelected flag.
        /// </summary>
        private RenderFragment RenderDropDownItem(DropDownItem item) => builder =>
        {
            builder.OpenComponent<FtCheckBox>(0);
            builder.AddComponentParameter(1, "Label", item.Value);
            builder.AddComponentParameter(2, "NullableValue", item.IsSelected);
            builder.AddComponentParameter(3, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => item.IsSelected = value));
            builder.CloseComponent();
        };

        /// <summary>
        /// Builds one tracking or enclosure checkbox. OnChange hands onChange a boxed bool, turning
        /// null into false through GetValueOrDefault, while NullableValueChanged keeps
        /// item.IsChecked in step with the box.
        /// </summary>
        private RenderFragment RenderTrackingItem(InsuranceAgencyDocumentTrackingDefault item, Action<object?, InsuranceAgencyDocumentTrackingDefault> onChange) => builder =>
        {
            builder.OpenComponent<FtCheckBox>(0);
            builder.AddComponentParameter(1, "OnChange", EventCallback.Factory.Create<bool?>(this, isChecked => onChange(isChecked.GetValueOrDefault(), item)));
            builder.AddComponentParameter(2, "Label", item.ShortText);
            builder.AddComponentParameter(3, "NullableValue", item.IsChecked);
            builder.AddComponentParameter(4, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => item.IsChecked = value));
            builder.CloseComponent();
        };

        /// <summary>
        /// Lays the rows out column by column: a # column numbered from 1, one column per
        /// expression field, an Output column and a delete column. With 2 rows and 3 expression
        /// fields that makes 6 column divs, each holding 2 row cells under its label.
        /// </summary>
        private void RenderRepeater(RenderTreeBuilder builder)
        {
            var field = FormInputField!;
            // The row count is read once; the number, Output and delete columns use it, while the
            // input columns walk RepeaterValues directly.
            var rowCount = field.RepeaterValues.Count;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "repeater-wrap");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "repeater-row");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "repeater-column");
            builder.AddMarkupContent(6, "<div class=\"repeater-label\">#</div>");
            // Row labels start at 1, while the Output and delete columns below use zero-based row
            // indexes.
            for (var row = 1; row <= rowCount; row++)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "repeater-item");
                builder.AddContent(9, row);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Each cell is a nested FieldComponent bound to the row's field at the expression
            // field's Index, so cell edits flow through that child's own subscription and the
            // cascaded Updated.
            foreach (var expressionField in field.ExpressionFields)
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "repeater-column");
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "repeater-label");
                builder.AddContent(14, expressionField.Label);
                builder.CloseElement();
                foreach (var values in field.RepeaterValues)
                {
                    builder.OpenElement(15, "div");
                    builder.AddAttribute(16, "class", "repeater-item");
                    builder.OpenComponent<FieldComponent>(17);
                    builder.AddComponentParameter(18, "FormInputField", values[expressionField.Index]);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "repeater-column");
            builder.AddMarkupContent(21, "<div class=\"repeater-label\">Output</div>");
            for (var row = 0; row < rowCount; row++)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "repeater-item");
                // Shows field.GetValue for that zero-based row.
                builder.AddContent(24, field.GetValue(row));
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "repeater-column");
            builder.AddMarkupContent(27, "<div class=\"repeater-label\">&nbsp;</div>");
            for (var row = 0; row < rowCount; row++)
            {
                // The loop variable is copied because a for loop shares one variable across
                // iterations; without the copy every trash button would delete index rowCount.
                var index = row;
                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "repeater-item");
                builder.OpenComponent<TelerikButton>(30);
                builder.AddComponentParameter(31, "Icon", FontIcon.Trash);
                builder.AddComponentParameter(32, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FormInputField!.DeleteRepeaterValue(index)));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Spacer>(33);
            builder.CloseComponent();

            builder.OpenComponent<FtButton>(34);
            builder.AddComponentParameter(35, "Label", "Add");
            // Add appends a row through AddRepeaterValue; the callback's receiver is this
            // component, so it re-renders afterwards and the new row appears.
            builder.AddComponentParameter(36, "OnClick", EventCallback.Factory.Create(this, field.AddRepeaterValue));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs after OnInitialized and again whenever the parent passes parameters.
        /// </summary>
        protected override void OnParametersSet()
        {
            // The subscription is swapped only when a different field instance arrives; after
            // OnInitialized the two already match, so the first call does not attach OnUpdate a
            // second time.
            if (!ReferenceEquals(_subscribedField, FormInputField))
            {
                if (_subscribedField != null)
                    _subscribedField.ValueChangedAction -= OnUpdate;
                _subscribedField = FormInputField;
                if (_subscribedField != null)
                    _subscribedField.ValueChangedAction += OnUpdate;
            }

            if (FormInputField == null)
            {
                base.OnParametersSet();
                return;
            }

            _id = $"tr_fld_{FormInputField.TemplateReplacementId}";
            // FieldTypeId is turned into the enum through its string form; an id with no named
            // member parses to that number and falls to the default render case.
            _fieldType = Enum.Parse<FieldTypeIds>(FormInputField.FieldTypeId.ToString());

            // A repeater with no rows gets one empty row added, so 0 rows becomes 1 and the grid
            // always has an input line.
            if (_fieldType == FieldTypeIds.Repeater && FormInputField.RepeaterValues.Any() == false)
                FormInputField.AddRepeaterValue();

            base.OnParametersSet();
        }

        /// <summary>
        /// Runs once before the first OnParametersSet; subscribes to the field and, for tracking
        /// items and enclosures, builds StrValue from whatever the view model already has selected.
        /// </summary>
        protected override void OnInitialized()
        {
            if (FormInputField == null)
            {
                base.OnInitialized();
                return;
            }
            FormInputField.ValueChangedAction += OnUpdate;
            // Recording the instance here lets OnParametersSet see the same field and skip
            // subscribing again.
            _subscribedField = FormInputField;
            _editContext = new EditContext(FormInputField);

            switch (FormInputField.FieldTypeId)
            {
                // The raw type id is matched here while the render switch uses the parsed enum.
                case (int)FieldTypeIds.TrackingItems:
                    SetFieldValueToTrackedItems();
                    break;
                case (int)FieldTypeIds.Enclosures:
                    SetFieldValueToEnclosures();
                    break;

            }
                
            base.OnInitialized();
        }

        private IEnumerable<FormLetterInputField>? ItemSelected(DropDownItem item)
        {
            if (FormInputField == null)
                return null;

            if (FormInputField.Children.TryGetValue(item.Id, StringComparison.OrdinalIgnoreCase, out var children) == false || children == null)
                return null;

            children = children.ToList();

            if (item.IsSelected.GetValueOrDefault())
            {
                FormInputField.IsChildSelected = children.Any();

                return children;
            }

            if (children.Any())
            {
                FormInputField.IsChildSelected = false;
                foreach (var child in children)
                {
                    child.ResetValues();
                }
            }

            return null;
        }

        /// <summary>
        /// Raises the cascaded Updated callback without awaiting it, then logs the field's
        /// GetValue(-1) result at debug level.
        /// </summary>
        private void OnUpdate()
        {
            Updated.InvokeAsync();
            Logger.LogDebug("Here's the new value: {value}", FormInputField?.GetValue(-1));
        }

        /// <summary>
        /// Handles a tracking checkbox: true adds the item's id to the view-model selection and
        /// false removes it, then StrValue is rebuilt and OnUpdate raised. Input that is not a bool
        /// returns with no change, though RenderTrackingItem always passes a bool.
        /// </summary>
        private void SetFieldTrackingItem(object? isChecked, InsuranceAgencyDocumentTrackingDefault obj)
        {
            if (isChecked is not bool value)
                return;

            if (value)
                ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIds.Add(obj.InsuranceAgencyDocumentTrackingDefaultId);
            else
                ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIds.Remove(obj.InsuranceAgencyDocumentTrackingDefaultId);

            SetFieldValueToTrackedItems();
            OnUpdate();
        }
        /// <summary>
        /// Mirror of SetFieldTrackingItem that works on the separate enclosure selection collection
        /// and rebuilds StrValue with SetFieldValueToEnclosures.
        /// </summary>
        private void SetFieldEnclosure(object? isChecked, InsuranceAgencyDocumentTrackingDefault obj)
        {
            if (isChecked is not bool value)
                return;

            if (value)
                ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures.Add(obj.InsuranceAgencyDocumentTrackingDefaultId);
            else
                ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures.Remove(obj.InsuranceAgencyDocumentTrackingDefaultId);

            SetFieldValueToEnclosures();
            OnUpdate();
        }

        /// <summary>
        /// Joins the Text of selected, non-enclosure tracking items with '|': selecting items with
        /// texts A and B gives A|B, and selecting none gives an empty string. When TrackingItems is
        /// null the whole chain is null and StrValue is left as it was.
        /// </summary>
        private void SetFieldValueToTrackedItems()
        {
            var trackingItems = ViewModel.TrackingItems
                ?.Where(w => ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIds
                    .Contains(w.InsuranceAgencyDocumentTrackingDefaultId) && w.DocumentTrackingTypeId != (int)DocumentTrackingTypeIds.Enclosure)
                .Select(s => s.Text);
            if (trackingItems != null)
                FormInputField!.StrValue = string.Join('|', trackingItems);
        }
        /// <summary>
        /// Builds the enclosure text the same way, keeping only enclosure documents.
        /// </summary>
        private void SetFieldValueToEnclosures()
        {
            var enclosures = ViewModel.Enclosures
                ?.Where(w => ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures
                    .Contains(w.InsuranceAgencyDocumentTrackingDefaultId) && w.DocumentTrackingTypeId == (int)DocumentTrackingTypeIds.Enclosure)
                .Select(s => s.Text);
            // A null Enclosures list leaves StrValue untouched, as with tracking items.
            if (enclosures != null)
                FormInputField!.StrValue = string.Join('|', enclosures);
        }

        /// <summary>
        /// Detaches OnUpdate from whichever field it was last attached to, so that field no longer
        /// calls into this disposed component.
        /// </summary>
        public void Dispose()
        {
            if (_subscribedField != null)
                _subscribedField.ValueChangedAction -= OnUpdate;
        }
    }
}
