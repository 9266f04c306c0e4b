/*
 * Shows a form field's label, looked up by FieldId in the editor view model, inside a span whose
 * title carries the field's details, so hovering shows them as a tooltip.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm;

public class DetailedDynamicFormFieldName : ComponentViewModelBase<DynamicFormEditorViewModel>
{
    [Parameter] public int FieldId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "hover-tooltip");
        // Both lookups run on every render, so label and details follow the view model without any
        // cached copy here.
        builder.AddAttribute(2, "title", ViewModel.GetFieldDetails(FieldId));
        builder.AddContent(3, ViewModel.GetFieldLabel(FieldId));
        builder.CloseElement();
    }

    public override void OnViewModelChange()
    {
    }
}
