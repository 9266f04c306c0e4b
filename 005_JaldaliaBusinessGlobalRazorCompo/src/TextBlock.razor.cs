/*
 * Renders Label as a paragraph inside a div. Width is appended to the div's "text" class, and
 * FontSize becomes the paragraph's whole class, so both are CSS class names rather than
 * measurements.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class TextBlock : ComponentBase
{
    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public string Width { get; set; }

    [Parameter]
    public string FontSize { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "text " + Width);
        __builder.AddAttribute(2, "b-t71mz3zt5l");
        __builder.OpenElement(3, "p");
        __builder.AddAttribute(4, "class", FontSize);
        __builder.AddAttribute(5, "b-t71mz3zt5l");
        __builder.AddContent(6, this.Label);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
