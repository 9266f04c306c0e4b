/*
 * Shows a window for editing a list of region fields. The fields are sorted and grouped, and each
 * group is laid out in a Telerik grid where every logical column is a label cell followed by an
 * editor cell. A parent holds a reference to the component and calls Show to open it. The window's
 * close button runs CloseWindow, which hides the window and raises Close. The Save button forwards
 * to the Save callback. The editors write straight into the EditRegionField objects of the
 * parent's RegionFields list, and most of them also set Modified, so the parent reads the edited
 * values from that same list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Region;
using Jaldalia.Business.Models.ComponentModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Regions
{
    /// <summary>
    /// Builds its render tree by hand. The sequence numbers in each builder method are fixed
    /// literals, and the diffing relies on them staying constant for each position in the code, so
    /// do not renumber them casually.
    /// </summary>
    public class FtRegionFieldEditWindow : ComponentBase
    {
        [Parameter]
        public List<FtRegionFields.EditRegionField> RegionFields { get; set; }

        [Parameter]
        public string Title { get; set; }

        [Parameter]
        public EventCallback Save { get; set; }

        [Parameter]
        public EventCallback Close { get; set; }

        /// <summary>
        /// Sets the flag and then calls StateHasChanged, so this component re-renders with Visible
        /// true even when Show is called from the parent's code rather than from an event this
        /// component handles.
        /// </summary>
        public void Show()
        {
            EditWindowVisible = true;
            StateHasChanged();
        }


        /// <summary>
        /// The window is hidden before Close is awaited, so a Close handler already sees
        /// EditWindowVisible as false. If the handler throws, the flag stays false but the final
        /// StateHasChanged is skipped.
        /// </summary>
        public async Task CloseWindow()
        {
            EditWindowVisible = false;
            await Close.InvokeAsync();
            StateHasChanged();
        }

        /// <summary>
        /// Shared by Show, CloseWindow and the window's VisibleChanged callback; it is the only
        /// state that decides whether the window is open.
        /// </summary>
        public bool EditWindowVisible { get; set; }

        /// <summary>
        /// Fields with a GroupOrderNumber come first, in ascending order, followed by the ones
        /// without. Within that, OrderNumber is applied the same way. GroupBy keeps
        /// first-appearance order, and a null or empty GroupName becomes the key "". Example:
        /// A(group X, order 1), B(no group, no order), C(group X, order 2) sorts to A, C, B and
        /// yields X:[A,C], then "":[B]. The result is recomputed on every access and is null when
        /// RegionFields is null.
        /// </summary>
        public List<IGrouping<string, FtRegionFields.EditRegionField>> RegionGroupsWithFields => RegionFields?.OrderByDescending(o => o.GroupOrderNumber.HasValue).ThenBy(o => o.GroupOrderNumber).ThenByDescending(o => o.OrderNumber.HasValue).ThenBy(o => o.OrderNumber).GroupBy(g => (g.GroupName ?? "") == "" ? "" : g.GroupName).ToList();

        /// <summary>
        /// Number of label/editor pairs per grid row. RenderFieldItems divides an int by it, so it
        /// must be at least 1.
        /// </summary>
        [Parameter]
        public int ColumnCount { get; set; } = 2;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CpWindow>(0);
            builder.AddComponentParameter(1, "WindowTitle", Title);
            builder.AddComponentParameter(2, "CanMaximize", false);
            builder.AddComponentParameter(3, "CanMinimize", false);
            // The window's close click goes through CloseWindow, so the parent's Close callback is
            // raised whenever the user closes it.
            builder.AddComponentParameter(4, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseWindow));
            builder.AddComponentParameter(5, "Width", "80vw");
            builder.AddComponentParameter(6, "Visible", EditWindowVisible);
            // Keeps EditWindowVisible in step when CpWindow changes its own visibility, so the
            // next render does not reopen it.
            builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => EditWindowVisible = value));
            builder.AddAttribute(8, "ChildContent", new RenderFragment(RenderWindowContent));
            builder.CloseComponent();
        }

        /// <summary>
        /// A null list renders nothing inside the window. An empty list renders only a message and
        /// no Save button.
        /// </summary>
        private void RenderWindowContent(RenderTreeBuilder builder)
        {
            if (RegionFields == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "region-field-wrap");
            if (RegionFields.Any())
            {
                foreach (var group in RegionGroupsWithFields)
                {
                    // A region gives each group its own sequence-number space, so the literals
                    // reused inside RenderGroup do not clash with this method's numbers.
                    builder.OpenRegion(2);
                    RenderGroup(builder, group);
                    builder.CloseRegion();
                }

                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "save-wrap");
                builder.OpenComponent<FtButton>(5);
                builder.AddComponentParameter(6, "Label", "Save");
                // Wraps the parent's Save callback with this component as receiver. Nothing is
                // validated or collected here; the parent reads the edited fields itself.
                builder.AddComponentParameter(7, "OnClick", EventCallback.Factory.Create(this, Save));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(8, "<p>No fields.</p>");
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the group name as a bold heading, even when it is the empty key, and then a grid
        /// whose columns and items come from the two fragments below.
        /// </summary>
        private void RenderGroup(RenderTreeBuilder builder, IGrouping<string, FtRegionFields.EditRegionField> group)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "region-field-group-wrap");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "style", "padding-top: 10px; padding-bottom: 10px; font-weight: bold;");
            builder.AddContent(4, group.Key);
            builder.CloseElement();

            builder.OpenComponent<TelerikGridLayout>(5);
            builder.AddComponentParameter(6, "Class", "region-fields");
            builder.AddComponentParameter(7, "RowSpacing", "6px");
            builder.AddComponentParameter(8, "ColumnSpacing", "10px");
            // The width shrinks by 25px per logical column. For example, ColumnCount 2 gives
            // calc(100% - 50px).
            builder.AddComponentParameter(9, "Width", $"calc(100% - {25 * ColumnCount}px)");
            builder.AddAttribute(10, "GridLayoutColumns", new RenderFragment(RenderColumns));
            builder.AddAttribute(11, "GridLayoutItems", new RenderFragment(itemsBuilder => RenderFieldItems(itemsBuilder, group)));
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderColumns(RenderTreeBuilder builder)
        {
            // Emits two grid columns per logical column, a 40% label column and a 60% editor
            // column, each taken from that column's share. With ColumnCount 2 the share is 50%, so
            // the columns are 20% and 30%, repeated twice.
            for (int column = 0; column < ColumnCount; column++)
            {
                builder.OpenElement(0, "div");
                builder.OpenComponent<GridLayoutColumn>(1);
                builder.AddComponentParameter(2, "Width", $"{100d / ColumnCount * 0.4}%");
                builder.CloseComponent();
                builder.OpenComponent<GridLayoutColumn>(3);
                builder.AddComponentParameter(4, "Width", $"{100d / ColumnCount * 0.6}%");
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Places each field's label and editor in the same grid row, in adjacent grid columns,
        /// based on the field's position within its group.
        /// </summary>
        private void RenderFieldItems(RenderTreeBuilder builder, IGrouping<string, FtRegionFields.EditRegionField> group)
        {
            foreach (var field in group)
            {
                // The position comes from the group's own order set by RegionGroupsWithFields.
                // IndexOf finds the first equal item, so two entries that compare equal get the
                // same cell.
                int index = group.ToList().IndexOf(field);
                int row = index / ColumnCount + 1;
                int column = index % ColumnCount + 1;
                // After this step, column equals 2 × (index mod ColumnCount) + 1, so labels land
                // in odd grid columns and editors in the even column after them. With ColumnCount
                // 2, index 3 gives row 2, label column 3 and editor column 4.
                column += index % ColumnCount;

                builder.OpenComponent<GridLayoutItem>(0);
                builder.AddComponentParameter(1, "Class", "label-wrap");
                builder.AddComponentParameter(2, "Row", (int?)row);
                builder.AddComponentParameter(3, "Column", (int?)column);
                builder.AddAttribute(4, "ChildContent", new RenderFragment(labelBuilder =>
                {
                    labelBuilder.OpenElement(0, "label");
                    // Points at the id rf_{FieldId}, which only the plain input rendered for
                    // FieldTypeId 1 carries.
                    labelBuilder.AddAttribute(1, "for", $"rf_{field.FieldId}");
                    labelBuilder.AddAttribute(2, "title", field.ToolTip);
                    // The hover-tooltip class is added only when the tooltip has content; the
                    // leading space is always present.
                    labelBuilder.AddAttribute(3, "class", " " + (field.ToolTip.HasContent() ? "hover-tooltip" : string.Empty));
                    labelBuilder.AddContent(4, field.Label);
                    labelBuilder.CloseElement();
                }));
                builder.CloseComponent();

                builder.OpenComponent<GridLayoutItem>(5);
                builder.AddComponentParameter(6, "Class", "center-children");
                builder.AddComponentParameter(7, "Row", (int?)row);
                builder.AddComponentParameter(8, "Column", (int?)(column + 1));
                builder.AddAttribute(9, "ChildContent", new RenderFragment(editBuilder => RenderEditor(editBuilder, field)));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Read-only fields get a display component. Other fields get one editor chosen by
        /// FieldTypeId, and every branch writes its changes directly onto the field object. The
        /// three opening elements are matched by the CloseElement calls after the switch and at the
        /// end.
        /// </summary>
        private void RenderEditor(RenderTreeBuilder builder, FtRegionFields.EditRegionField field)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "edit-wrap");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "edit-input-wrap");
            if (!field.ReadOnly)
            {
                // The extra class depends on FieldTypeName, not on FieldTypeId, so it can apply
                // whichever editor the switch picks.
                string addressClass = field.FieldTypeName == "Address" ? "edit-address" : string.Empty;
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "editor-wrap " + addressClass);
                switch (field.FieldTypeId)
                {
                    case 1:
                        builder.OpenElement(6, "input");
                        // The flag is set on focus, so merely entering the input marks the field
                        // as modified even if its text never changes.
                        builder.AddAttribute(7, "onfocusin", MarkModified<FocusEventArgs>(field));
                        builder.AddAttribute(8, "id", $"rf_{field.FieldId}");
                        builder.AddAttribute(9, "value", BindConverter.FormatValue(field.Value));
                        // Together with SetUpdatesAttributeName, this is the same pairing @bind
                        // produces. It writes the new text into Value on change and lets the
                        // renderer treat the DOM value as updated by this handler.
                        builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, value => field.Value = value, field.Value));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        break;
                    case 2:
                        builder.OpenElement(11, "input");
                        builder.AddAttribute(12, "onfocusin", MarkModified<FocusEventArgs>(field));
                        builder.AddAttribute(13, "type", "number");
                        // Formats and parses with the invariant culture, so the number input's
                        // value does not depend on the user's locale settings.
                        builder.AddAttribute(14, "value", BindConverter.FormatValue(field.IntValue, CultureInfo.InvariantCulture));
                        builder.AddAttribute(15, "onchange", EventCallback.Factory.CreateBinder(this, value => field.IntValue = value, field.IntValue, CultureInfo.InvariantCulture));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        break;
                    case 3:
                        // Without options, no select is rendered and the editor wrapper stays
                        // empty.
                        if (field.ValueOptions != null)
                        {
                            builder.OpenElement(16, "select");
                            builder.AddAttribute(17, "onfocusin", MarkModified<FocusEventArgs>(field));
                            builder.AddAttribute(18, "value", BindConverter.FormatValue(field.Value));
                            builder.AddAttribute(19, "onchange", EventCallback.Factory.CreateBinder(this, value => field.Value = value, field.Value));
                            builder.SetUpdatesAttributeName("value");
                            foreach (RegionFieldValueOption option in field.ValueOptions)
                            {
                                builder.OpenElement(20, "option");
                                builder.AddAttribute(21, "value", option.Value);
                                builder.AddContent(22, option.Label);
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                        }
                        break;
                    case 5:
                        // Supplies the field expression that @bind-Value would otherwise generate,
                        // next to the explicit Value/ValueChanged pair.
                        Expression<Func<DateTime?>> dateExpression = () => field.DateTimeValue;
                        builder.OpenComponent<TelerikDatePicker<DateTime?>>(23);
                        // OnChange only sets Modified; the value itself arrives through
                        // ValueChanged.
                        builder.AddComponentParameter(24, "OnChange", MarkModified<object>(field));
                        builder.AddComponentParameter(25, "Format", "MM/dd/yyyy");
                        builder.AddComponentParameter(26, "Value", field.DateTimeValue);
                        builder.AddComponentParameter(27, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => field.DateTimeValue = value));
                        builder.AddComponentParameter(28, "ValueExpression", dateExpression);
                        builder.AddComponentParameter(29, "ChildContent", new RenderFragment(placeholderBuilder =>
                        {
                            placeholderBuilder.OpenComponent<DatePickerFormatPlaceholder>(0);
                            placeholderBuilder.AddComponentParameter(1, "Year", "YYYY");
                            placeholderBuilder.AddComponentParameter(2, "Month", "MM");
                            placeholderBuilder.AddComponentParameter(3, "Day", "DD");
                            placeholderBuilder.CloseComponent();
                        }));
                        builder.CloseComponent();
                        break;
                    case 6:
                        Expression<Func<decimal?>> decimalExpression = () => field.DecimalValue;
                        builder.OpenComponent<TelerikNumericTextBox<decimal?>>(30);
                        builder.AddComponentParameter(31, "OnChange", MarkModified<object>(field));
                        // Shown in currency format, never below zero, and stepped by one cent.
                        builder.AddComponentParameter(32, "Format", "C");
                        builder.AddComponentParameter(33, "Min", (decimal?)0m);
                        builder.AddComponentParameter(34, "Step", (decimal?)0.01m);
                        builder.AddComponentParameter(35, "Value", field.DecimalValue);
                        builder.AddComponentParameter(36, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => field.DecimalValue = value));
                        builder.AddComponentParameter(37, "ValueExpression", decimalExpression);
                        builder.CloseComponent();
                        break;
                    case 9:
                        builder.OpenElement(38, "textarea");
                        builder.AddAttribute(39, "value", BindConverter.FormatValue(field.Value));
                        builder.AddAttribute(40, "onchange", EventCallback.Factory.CreateBinder(this, value => field.Value = value, field.Value));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        break;
                    case 16:
                        builder.OpenComponent<FtIdentityNumber>(41);
                        builder.AddComponentParameter(42, "Required", true);
                        builder.AddComponentParameter(43, "Id", "ssn");
                        // The same Modified setter as MarkModified, written inline because this
                        // OnChange takes no argument.
                        builder.AddComponentParameter(44, "OnChange", EventCallback.Factory.Create(this, () => field.Modified = true));
                        builder.AddComponentParameter(45, "Mask", FtIdentityNumber.MaskType.Ssn);
                        builder.AddComponentParameter(46, "Value", field.Value);
                        builder.AddComponentParameter(47, "ValueChanged", EventCallback.Factory.Create<string>(this, value => field.Value = value));
                        builder.CloseComponent();
                        break;
                    case 25:
                        // Both ends of the range read from and write to DateTimeValue through the
                        // same expression.
                        Expression<Func<DateTime?>> rangeExpression = () => field.DateTimeValue;
                        builder.OpenComponent<TelerikDateRangePicker<DateTime?>>(48);
                        builder.AddComponentParameter(49, "OnChange", MarkModified<DateRangePickerChangeEventArgs>(field));
                        builder.AddComponentParameter(50, "StartId", "startDateOfDeathRange");
                        builder.AddComponentParameter(51, "Format", "MM/dd/yyyy");
                        builder.AddComponentParameter(52, "StartValue", field.DateTimeValue);
                        builder.AddComponentParameter(53, "StartValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => field.DateTimeValue = value));
                        builder.AddComponentParameter(54, "StartValueExpression", rangeExpression);
                        builder.AddComponentParameter(55, "EndValue", field.DateTimeValue);
                        builder.AddComponentParameter(56, "EndValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => field.DateTimeValue = value));
                        builder.AddComponentParameter(57, "EndValueExpression", rangeExpression);
                        builder.AddComponentParameter(58, "ChildContent", new RenderFragment(placeholderBuilder =>
                        {
                            placeholderBuilder.OpenComponent<DateRangePickerFormatPlaceholder>(0);
                            placeholderBuilder.AddComponentParameter(1, "Year", "YYYY");
                            placeholderBuilder.AddComponentParameter(2, "Month", "MM");
                            placeholderBuilder.AddComponentParameter(3, "Day", "DD");
                            placeholderBuilder.CloseComponent();
                        }));
                        builder.CloseComponent();
                        break;
                    case 30:
                        builder.OpenComponent<FtCheckBox>(59);
                        builder.AddComponentParameter(60, "OnChange", MarkModified<bool?>(field));
                        builder.AddComponentParameter(61, "NullableValue", field.BoolValue);
                        builder.AddComponentParameter(62, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => field.BoolValue = value));
                        builder.CloseComponent();
                        break;
                    case 29:
                        builder.OpenComponent<FtRadioSet>(63);
                        // The field's own options are passed as the radio choices through the
                        // ILabelValue interface.
                        builder.AddComponentParameter(64, "RadioValues", (IEnumerable<ILabelValue>)field.ValueOptions);
                        builder.AddComponentParameter(65, "OnChange", MarkModified<string>(field));
                        builder.AddComponentParameter(66, "Value", field.Value);
                        builder.AddComponentParameter(67, "ValueChanged", EventCallback.Factory.Create<string>(this, value => field.Value = value));
                        builder.CloseComponent();
                        break;
                    case 31:
                        // The options are built anew on each render. They map the nullable
                        // BoolValue onto "Y"/"N", so a null BoolValue shows as "N".
                        var yesNoOptions = new List<ILabelValue>
                        {
                            new RegionFieldValueOption("Yes", "Y", null),
                            new RegionFieldValueOption("No", "N", null)
                        };
                        builder.OpenComponent<FtRadioSet>(68);
                        builder.AddComponentParameter(69, "RadioValues", (IEnumerable<ILabelValue>)yesNoOptions);
                        builder.AddComponentParameter(70, "OnChange", EventCallback.Factory.Create<string>(this, (string v) => { field.Modified = true; }));
                        builder.AddComponentParameter(71, "Value", field.BoolValue.GetValueOrDefault() ? "Y" : "N");
                        // The selected "Y"/"N" string is converted back through the ToBool
                        // extension with false passed as its fallback argument.
                        builder.AddComponentParameter(72, "ValueChanged", EventCallback.Factory.Create<string>(this, (string v) => { field.BoolValue = v.ToBool(false); }));
                        builder.CloseComponent();
                        break;
                    case 28:
                        builder.OpenComponent<AddressAutoComplete<RegionAddressField>>(73);
                        builder.AddComponentParameter(74, "OnChange", MarkModified<RegionAddressField>(field));
                        builder.AddComponentParameter(75, "Address", field.RegionAddressValue);
                        builder.AddComponentParameter(76, "AddressChanged", EventCallback.Factory.Create<RegionAddressField>(this, value => field.RegionAddressValue = value));
                        builder.CloseComponent();
                        break;
                    case 36:
                        builder.OpenComponent<FtPhoneNumber>(77);
                        // No ValueChanged is wired for this editor, so this OnChange is the only
                        // place the phone value is stored, together with the Modified flag.
                        builder.AddComponentParameter(78, "OnChange", EventCallback.Factory.Create<string>(this, (string s) =>
                        {
                            field.Value = s;
                            field.Modified = true;
                        }));
                        builder.AddComponentParameter(79, "Value", field.Value);
                        builder.CloseComponent();
                        break;
                    case 4:
                        builder.OpenComponent<TelerikAutoComplete<RegionFieldValueOption>>(80);
                        builder.AddComponentParameter(81, "Data", field.ValueOptions);
                        // Each value change both stores the text and marks the field modified.
                        // ValueField ties the suggestions to the options' Value property.
                        builder.AddComponentParameter(82, "ValueChanged", EventCallback.Factory.Create<string>(this, (string s) =>
                        {
                            field.Value = s;
                            field.Modified = true;
                        }));
                        builder.AddComponentParameter(83, "Value", field.Value);
                        builder.AddComponentParameter(84, "Placeholder", "Enter a " + field.Label);
                        builder.AddComponentParameter(85, "ValueField", "Value");
                        builder.AddComponentParameter(86, "Width", "100%");
                        builder.CloseComponent();
                        break;
                    case 24:
                        builder.OpenComponent<FtStateProvinceRegionSelectList>(87);
                        builder.AddComponentParameter(88, "OnChange", MarkModified<string>(field));
                        builder.AddComponentParameter(89, "Value", field.Value);
                        builder.AddComponentParameter(90, "ValueChanged", EventCallback.Factory.Create<string>(this, value => field.Value = value));
                        builder.CloseComponent();
                        break;
                    case 37:
                        builder.OpenComponent<FtCountrySelectList>(91);
                        // The list is given "USA" as DefaultValue, while Value still comes from
                        // the field.
                        builder.AddComponentParameter(92, "DefaultValue", "USA");
                        builder.AddComponentParameter(93, "OnChange", MarkModified<string>(field));
                        builder.AddComponentParameter(94, "Value", field.Value);
                        builder.AddComponentParameter(95, "ValueChanged", EventCallback.Factory.Create<string>(this, value => field.Value = value));
                        builder.CloseComponent();
                        break;
                    // These ids get a placeholder message instead of an editor. Any id not listed
                    // in the switch falls to the default prompt.
                    case 7:
                    case 8:
                    case 10:
                    case 11:
                    case 13:
                    case 14:
                    case 15:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 26:
                    case 27:
                        builder.AddMarkupContent(96, "<span>Not Implemented</span>");
                        break;
                    default:
                        builder.AddMarkupContent(97, "<span>Please select a field type</span>");
                        break;
                }
                builder.CloseElement();
            }
            else
            {
                // Read-only fields are handed to RegionFieldDisplay as a RegionField, so no editor
                // or Modified wiring applies to them.
                builder.OpenElement(98, "div");
                builder.AddAttribute(99, "class", "readonly-display-wrap");
                builder.OpenComponent<RegionFieldDisplay>(100);
                builder.AddComponentParameter(101, "Field", (RegionField)field);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Returns a typed callback that ignores its argument and only sets Modified on the
        /// captured field. Because this component is the receiver, invoking it also re-renders the
        /// window.
        /// </summary>
        private EventCallback<T> MarkModified<T>(FtRegionFields.EditRegionField field)
        {
            return EventCallback.Factory.Create<T>(this, () => { field.Modified = true; });
        }
    }
}
