/*
 * Renders one clickable list item for a tab menu, marked with the "active" class while its flag is
 * set. Clicks are passed on to the parent's OnClick callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class TabMenuItem : ComponentBase
    {
        private bool _isActive = false;

        [Parameter]
        public int Id { get; set; }

        [Parameter]
        public string Label { get; set; }

        [Parameter]
        public EventCallback OnClick { get; set; }

        [Parameter]
        public bool? IsActive
        {
            get => _isActive;
            // A null parameter value is stored as false, so the getter never returns null.
            set => _isActive = value.GetValueOrDefault();
        }

        private string VisibleClass =>
            !_isActive ? string.Empty : "active";

        /// <summary>
        /// Toggle changes only the field and does not request a render, so the class updates on the
        /// next render. A later IsActive parameter from the parent overwrites it.
        /// </summary>
        public void Toggle(bool show)
        {
            _isActive = show;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "li");
            builder.AddAttribute(1, "class", VisibleClass);
            // Wrapping OnClick with this component as receiver re-renders the item after the
            // parent's handler runs.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
            builder.AddContent(3, Label);
            builder.CloseElement();
        }
    }
}
