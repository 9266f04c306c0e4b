/*
 * Renders a labelled input inside an input-wrap div and links the label to the input through the
 * same Id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class InputCustom : ComponentBase
{
    [Parameter]
    public string Type { get; set; }

    [Parameter]
    public string? Id { get; set; }

    [Parameter]
    public string? PlaceholderLabel { get; set; }

    [Parameter]
    public string? LabelText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "input-wrap");

        builder.OpenElement(2, "label");
        // Blazor omits attributes whose value is null, so without an Id both the label's for and
        // the input's id are dropped and the label no longer targets the input.
        builder.AddAttribute(3, "for", Id);
        builder.AddContent(4, LabelText);
        // The colon is appended after LabelText, so callers pass the label without one.
        builder.AddContent(5, ":");
        builder.CloseElement();

        builder.AddMarkupContent(6, "\r\n  ");

        builder.OpenElement(7, "input");
        builder.AddAttribute(8, "id", Id);
        builder.AddAttribute(9, "type", Type);
        builder.AddAttribute(10, "placeholder", PlaceholderLabel);
        builder.CloseElement();

        builder.CloseElement();
    }
}
