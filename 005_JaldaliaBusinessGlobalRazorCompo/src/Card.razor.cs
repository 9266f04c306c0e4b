/*
 * Wraps caller content in a styled card div whose clicks forward to OnClick; with no child content
 * nothing is rendered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class Card : ComponentBase
    {

        [Parameter]
        public string Size { get; set; }
        [Parameter]
        public bool IsClickable { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Parameter]
        public EventCallback OnClick { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ChildContent != null)
            {
                builder.OpenElement(0, "div");
                // The handler is attached even when IsClickable is false; invoking an unset
                // EventCallback does nothing, so plain cards simply ignore clicks.
                builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClick.InvokeAsync()));
                // IsClickable only adds the pointer class, and Size is appended as a raw class
                // name.
                builder.AddAttribute(2, "class", "card " + Size + " " + (IsClickable ? "pointer" : string.Empty));
                builder.AddContent(3, ChildContent);
                builder.CloseElement();
            }
        }
       
    }
}
