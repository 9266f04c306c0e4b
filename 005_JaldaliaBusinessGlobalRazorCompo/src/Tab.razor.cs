/*
 * Renders one tab's content as a paragraph inside a div whose class combines "category" with the
 * tab's active class.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Models.ComponentModels.Claimant;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class Tab : ComponentBase
    {
        [Parameter]
        public TabComponent TabComponent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // A null ActiveClass still yields "category " with a trailing space. TabComponent
            // itself must be set, or rendering throws on the null reference.
            builder.AddAttribute(1, "class", "category " + TabComponent.ActiveClass);
            builder.OpenElement(2, "p");
            builder.AddAttribute(3, "class", "content");
            builder.AddContent(4, TabComponent.Content);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
