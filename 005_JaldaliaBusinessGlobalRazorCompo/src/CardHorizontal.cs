using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents
{
    /// <summary>
    /// A card that lays its content out in a row; renders nothing without content.
    /// </summary>
    public class CardHorizontal : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ChildContent != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "card card-horizontal");
                builder.AddContent(2, ChildContent);
                builder.CloseElement();
            }
        }
    }
}
