/*
 * Renders a single li whose text is Label and whose class attribute is the Status string passed
 * in, so callers can style items by status.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class ListItem : ComponentBase
{
    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public string Status { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", Status);
        builder.AddContent(2, Label);
        builder.CloseElement();
    }
}
