/*
 * Renders a small pencil-icon Telerik button that, when clicked, asks the shared
 * DynamicFormEditorViewModel to open its editor for the bound Item. A text button is emitted when
 * ButtonText has content, otherwise an icon-only one. Both variants pass the same size, icon,
 * click handler and Rounded value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm;

public class DynamicFormEditButton<TItem> : ComponentViewModelBase<DynamicFormEditorViewModel>
    where TItem : IDynamicFormComponent
{
    [Parameter] public TItem Item { get; set; }
    [Parameter] public string ButtonText { get; set; }

    /// <summary>
    /// Allowed values: "full", "small", "medium", "large", some custom value,
    /// for example rounded="xxl"
    /// </summary>
    [Parameter] public string Rounded { get; set; } = "full";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The text and icon-only buttons use separate sequence ranges (0–7 and 8–13), so the
        // renderer treats them as different subtrees when ButtonText switches between empty and
        // filled.
        if (ButtonText.HasContent())
        {
            builder.OpenComponent<TelerikButton>(0);
            builder.AddComponentParameter(1, "ButtonType", ButtonType.Button);
            builder.AddComponentParameter(2, "Size", "sm");
            builder.AddComponentParameter(3, "Icon", FontIcon.Pencil);
            builder.AddComponentParameter(4, "OnClick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => { ViewModel.ShowEditor<TItem>(Item); }));
            builder.AddComponentParameter(5, "Rounded", Rounded);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.AddContent(7, ButtonText);
            }));
            builder.CloseComponent();
            // Returning here stops the icon-only button below from being rendered as well.
            return;
        }

        builder.OpenComponent<TelerikButton>(8);
        builder.AddComponentParameter(9, "ButtonType", ButtonType.Button);
        builder.AddComponentParameter(10, "Size", "sm");
        builder.AddComponentParameter(11, "Icon", FontIcon.Pencil);
        builder.AddComponentParameter(12, "OnClick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => { ViewModel.ShowEditor<TItem>(Item); }));
        builder.AddComponentParameter(13, "Rounded", Rounded);
        builder.CloseComponent();
    }

    /// <summary>
    /// Left empty, so view-model change notifications trigger no extra work in this component.
    /// </summary>
    public override void OnViewModelChange()
    {
    }
}
