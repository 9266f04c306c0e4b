/*
 * Renders a Telerik editor using the id, class, height and value from the parent, with a default
 * height of 200px. Each edit goes through OnValueChanged. There it is stored as the local Value
 * and forwarded to the parent's ValueChanged and OnChange callbacks. The returned task is the one
 * from OnChange.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
#nullable enable
namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public class FtHtmlEditor : ComponentBase
{
    private List<IEditorTool>? _tools;

    #region Parameters

    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public string? Height { get; set; } = "200px";

    [Parameter]
    public string? Value { get; set; }

    [Parameter]
    public EventCallback<string?> ValueChanged { get; set; }

    [Parameter]
    public EventCallback<string?> OnChange { get; set; }

    #endregion Parameters

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikEditor>(0);
        builder.AddComponentParameter(1, "Tools", _tools);
        builder.AddComponentParameter(2, "Value", Value);
        builder.AddComponentParameter(3, "Class", Class);
        builder.AddComponentParameter(4, "Id", Id);
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<string>(this, OnValueChanged));
        builder.AddComponentParameter(6, "Height", Height);
        builder.CloseComponent();
    }

    #endregion Rendering

    #region Methods

    private Task OnValueChanged(object obj)
    {
        // Any change argument that is not a string is ignored, and no callback fires.
        if (obj is not string value)
            return Task.CompletedTask;

        // The value is stored locally, so the next render passes the edited text back to the
        // editor even if the parent does not bind Value.
        Value = value;
        ValueChanged.InvokeAsync(value);
        return OnChange.InvokeAsync(value);
    }

    #endregion Methods
}
