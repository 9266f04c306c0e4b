/*
 * Emits one empty span with the separator-horizontal class, taking no parameters and keeping no
 * state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class SeparatorHorizontal : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<span class=\"separator-horizontal\" b-hbih8wu6b0></span>");
    }
}
