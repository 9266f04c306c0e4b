/*
 * Renders one dynamic form field group as a header plus rows of field components, in one of two
 * layouts chosen by the group's Miscellaneous value. A "criteria-group" gets a tooltip header with
 * add and remove buttons and one row per enabled criteria group. Any other group with FieldValues
 * gets a header, a row of value labels and one GroupField per field. OnParametersSet works out one
 * column width class that the labels and every GroupField share. Between initialization and
 * Dispose the component listens to the view model's layout-change event, and it rerenders only
 * when the changed layout owns one of its fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.WebUtilities;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FontIcon = Telerik.FontIcons.FontIcon;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm;

public class Group : ComponentBase, IDisposable
{
    /// <summary>
    /// Added as a valueless attribute to every element this component opens.
    /// </summary>
    private const string CssScope = "b-1hzn2chwj8";

    /// <summary>
    /// Width class from CalculateColumnSize. It is null until OnParametersSet sees a group, and the
    /// same value goes to the label columns and every GroupField so their widths match.
    /// </summary>
    private string? _columnSize;
    
    [Parameter] public required DynamicFormFieldGroup FormFieldGroup { get; set; }
    
    [Inject] private DynamicFormViewModel ViewModel { get; set; } = null!;

    [CascadingParameter] protected bool EditMode { get; set; }
    
    [Inject] private ILogger<Group> Logger { get; set; } = null!;
    
    [Inject] private IFtNotification Notification { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A missing group renders nothing, not even an empty wrapper.
        if (FormFieldGroup is null)
        {
            return;
        }

        // Each sequence number is fixed to its source position, and Blazor's diffing depends on it
        // staying the same between renders. New elements need new unique numbers rather than a
        // renumbering.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"form-group-wrap {FormFieldGroup.CssClass}");
        builder.AddAttribute(2, CssScope);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "form-group");
        builder.AddAttribute(5, CssScope);

        // Only the exact string "criteria-group" picks this layout. A criteria group whose
        // EnabledCriteriaGroups is null renders just the two wrapper divs.
        if (FormFieldGroup.Miscellaneous == "criteria-group")
        {
            if (FormFieldGroup.EnabledCriteriaGroups is not null)
            {
                builder.OpenElement(6, "h4");
                builder.AddAttribute(7, "class", "form-group-header");
                builder.AddAttribute(8, CssScope);
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "hover-tooltip");
                builder.AddAttribute(11, "title", FormFieldGroup.ToolTip);
                builder.AddAttribute(12, CssScope);
                builder.AddContent(13, FormFieldGroup.Label);
                builder.CloseElement();

                if (FormFieldGroup.CanAddCriteriaGroup)
                {
                    builder.OpenComponent<TelerikButton>(14);
                    builder.AddComponentParameter(15, "ButtonType", ButtonType.Button);
                    builder.AddComponentParameter(16, "Icon", FontIcon.Plus);
                    // Because the callback's receiver is this component, Blazor rerenders it after
                    // the handler runs. The added or removed row then shows without a manual
                    // StateHasChanged.
                    builder.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, FormFieldGroup.AddLowestNewGroupKey));
                    builder.CloseComponent();
                }

                if (FormFieldGroup.CanRemoveCriteriaGroup)
                {
                    builder.OpenComponent<TelerikButton>(18);
                    builder.AddComponentParameter(19, "ButtonType", ButtonType.Button);
                    builder.AddComponentParameter(20, "Icon", FontIcon.Minus);
                    builder.AddComponentParameter(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, FormFieldGroup.RemoveHighestGroupKey));
                    builder.CloseComponent();
                }

                if (EditMode)
                {
                    builder.OpenComponent<DynamicFormEditButton<DynamicFormFieldGroup>>(22);
                    builder.AddComponentParameter(23, "Item", FormFieldGroup);
                    builder.CloseComponent();
                }

                builder.CloseElement();

                foreach (var criteriaGroup in FormFieldGroup.EnabledCriteriaGroups)
                {
                    // Only fields whose id is in UniqueDynamicFormFieldIds are shown. If that list
                    // is null, every field fails the test and the row renders empty. For example,
                    // ids {4, 7} against a row holding fields 4, 5 and 7 render fields 4 and 7, in
                    // the row's order.
                    var uniqueFields = criteriaGroup.Where(field => FormFieldGroup.UniqueDynamicFormFieldIds?.Contains(field.DynamicFormFieldId) ?? false);

                    builder.OpenElement(24, "div");
                    builder.AddAttribute(25, "class", "columns groups is-mobile");
                    builder.AddAttribute(26, CssScope);

                    foreach (var field in uniqueFields)
                    {
                        builder.OpenComponent<Field>(27);
                        builder.AddComponentParameter(28, "FormField", field);
                        builder.CloseComponent();
                    }

                    builder.CloseElement();
                }
            }
        }
        else if (FormFieldGroup.FieldValues is not null)
        {
            // Reached for any non-criteria group that has FieldValues. When FieldValues is null,
            // only the wrappers are rendered.
            builder.OpenElement(29, "h4");
            builder.AddAttribute(30, "class", "form-group-header");
            builder.AddAttribute(31, CssScope);
            builder.AddContent(32, FormFieldGroup.Label);

            if (EditMode)
            {
                builder.OpenComponent<DynamicFormEditButton<DynamicFormFieldGroup>>(33);
                builder.AddComponentParameter(34, "Item", FormFieldGroup);
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.AddMarkupContent(35, "\n");

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "columns groups is-mobile");
            builder.AddAttribute(38, CssScope);
            // An empty column of the same width comes before the value labels, so this row holds
            // one more column than there are FieldValues.
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", $"column {_columnSize}");
            builder.AddAttribute(41, CssScope);
            builder.CloseElement();

            foreach (var fieldValue in FormFieldGroup.FieldValues)
            {
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", $"column group-field-value-label {_columnSize}");
                builder.AddAttribute(44, CssScope);
                builder.OpenElement(45, "label");
                builder.AddAttribute(46, CssScope);
                builder.AddContent(47, new MarkupString(fieldValue.Label));
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();

            // Fields render by ascending Order, and each gets the same column class as the labels
            // above.
            foreach (var field in FormFieldGroup.Fields.OrderBy(o => o.Order))
            {
                builder.OpenComponent<GroupField>(48);
                builder.AddComponentParameter(49, "BulmaColumnCss", _columnSize);
                builder.AddComponentParameter(50, "FormField", field);
                builder.CloseComponent();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Recomputed on every parameter set, so a replaced group gets its own width. A null group
    /// keeps the previous value.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (FormFieldGroup is not null)
        {
            _columnSize = FormFieldGroup.CalculateColumnSize(BulmaHtmlHelper.GetColSizeCss);
        }

        base.OnParametersSet();
    }

    protected override Task OnInitializedAsync()
    {
        // Paired with the removal in Dispose, which stops the view model from calling this handler
        // once the component is gone.
        ViewModel.NotifyLayoutStateHasChanged += LayoutHasChanged;
        return base.OnInitializedAsync();
    }

    private void LayoutHasChanged(int dynamicFormLayoutId)
    {
        // Only Fields is checked, so a change to a layout that none of them belongs to does not
        // rerender this group.
        if (FormFieldGroup.Fields.Any(a => a.DynamicFormLayoutId == dynamicFormLayoutId))
        {
            StateHasChanged();
        }
    }

    public void Dispose()
    {
        ViewModel.NotifyLayoutStateHasChanged -= LayoutHasChanged;
    }
}
