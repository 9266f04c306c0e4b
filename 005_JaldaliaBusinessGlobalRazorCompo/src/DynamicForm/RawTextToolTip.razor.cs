/*
 * Shows ToolTip in a span with the raw-text-tooltip class, and renders nothing when HasContent
 * reports no content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class RawTextToolTip : ComponentBase
    {
        [Parameter]
        public string ToolTip { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ToolTip.HasContent())
            {
                builder.OpenElement(0, "span");
                builder.AddAttribute(1, "class", "raw-text-tooltip");
                // AddContent writes a text node, so any HTML in ToolTip is shown as literal text.
                builder.AddContent(2, ToolTip);
                builder.CloseElement();
            }
        }
    }
}
