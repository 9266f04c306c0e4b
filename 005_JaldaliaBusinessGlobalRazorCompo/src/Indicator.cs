/*
 * Renders an empty span whose classes come from Expired, Color, Size and whether ToolTip has
 * content, with ToolTip also set as its title.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents;

public partial class Indicator : ComponentBase
{
    [Parameter] public string? Color { get; set; }

    [Parameter] public string? Size { get; set; }

    [Parameter] public string? ToolTip { get; set; }

    [Parameter] public bool Expired { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "span");
        // Color and Size are inserted as raw class names, so callers pass CSS class names rather
        // than color or size values.
        __builder.AddAttribute(1, "class", $"indicator {(Expired ? "expired" : string.Empty)} {Color} {Size} {(StringExtensions.HasContent(ToolTip) ? "tooltip" : string.Empty)}");
        __builder.AddAttribute(2, "title", ToolTip);
        __builder.AddAttribute(3, "b-c2pj669y14");
        __builder.CloseElement();
    }
}
