/*
 * Draws a horizontal rule with class "ruler" plus Size; for example, Size "small" gives "ruler
 * small".
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class Ruler : ComponentBase
{
    [Parameter]
    public string Size { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "hr");
        __builder.AddAttribute(1, "class", "ruler " + Size);
        __builder.AddAttribute(2, "b-hlv13l8yeg");
        __builder.CloseElement();
    }
}
