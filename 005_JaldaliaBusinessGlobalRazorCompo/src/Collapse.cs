/*
 * Renders a clickable title bar with an arrow icon and, only while Expanded is true, the child
 * content below it. A click flips Expanded, and Blazor re-renders after the event callback, so the
 * icon, the outer class and the content follow the new state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jaldalia.Business.Global.RazorComponents
{
    /// <summary>
    /// A titled section whose content shows or hides when the title is clicked.
    /// </summary>
    public class Collapse : ComponentBase
    {
        [Parameter]
        public string Title { get; set; }

        /// <summary>
        /// Whether the content shows; the title toggles it.
        /// </summary>
        [Parameter]
        public bool Expanded { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // The outer class reads "collapse expanded" or "collapse collapsed", for styling.
            builder.AddAttribute(1, "class", "collapse " + (Expanded ? "expanded" : "collapsed"));
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "collapse-title pointer");
            // The callback is created with this component as receiver, so handling the click
            // re-renders this component.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Expanded = !Expanded));
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "material-icons-round");
            builder.AddContent(7, Expanded ? "expand_less" : "expand_more");
            builder.CloseElement();
            builder.AddContent(8, Title);
            builder.CloseElement();
            // Collapsed content is left out of the render tree, not just hidden, so its child
            // components are removed and their state is lost.
            if (Expanded)
            {
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "collapse-content");
                builder.AddContent(11, ChildContent);
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
