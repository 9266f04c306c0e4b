/*
 * Renders an empty div classed "spacer" plus the lowercased Size name; Size Large gives "spacer
 * large", and the spacing itself comes from CSS.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents;

public class Spacer : ComponentBase
{
    [Parameter]
    public SpacerSize? Size { get; set; }

    public enum SpacerSize
    {
        Micro,
        Small,
        Medium,
        Large,
        Huge
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "spacer " + Size.ToString().ToLower());
        __builder.AddAttribute(2, "b-gi7lm1ga0y");
        __builder.CloseElement();
    }
}
