/*
 * Registers two page-wide Telerik tooltips that attach to any element matching their CSS selectors
 * and show that element's title.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

// This component adds 2 global tooltips

public class FtToolTips : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikTooltip>(0);
        // An element needs both the hover-tooltip class and a title attribute. The second tooltip
        // does the same for click-tooltip, is placed to the right and opens on click.
        builder.AddComponentParameter(1, "TargetSelector", ".hover-tooltip[title]");
        builder.AddComponentParameter(2, "Position", TooltipPosition.Top);
        builder.AddComponentParameter(3, "ShowOn", TooltipShowEvent.Hover);
        builder.CloseComponent();
        builder.AddMarkupContent(4, "\r\n");
        builder.OpenComponent<TelerikTooltip>(5);
        builder.AddComponentParameter(6, "TargetSelector", ".click-tooltip[title]");
        builder.AddComponentParameter(7, "Position", TooltipPosition.Right);
        builder.AddComponentParameter(8, "ShowOn", TooltipShowEvent.Click);
        builder.CloseComponent();
    }
}
