/*
 * Renders the FAQ page: a heading, a small spacer, and an FtPanelBar given a server endpoint path.
 * The page has no [Authorize] attribute, so signed-out visitors can open it as well, matching the
 * FAQ link offered in both navigation states.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Route("/FAQ")]
    public class FAQ : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "columns is-justify-content-center");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "column is-three-quarters");
            builder.AddMarkupContent(6, "<h4>FAQs</h4>");
            builder.OpenComponent<Spacer>(7);
            // The enum value is cast to the nullable SpacerSize type before it is passed as the
            // Size attribute.
            builder.AddAttribute(8, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
            builder.CloseComponent();
            builder.OpenComponent<FtPanelBar>(9);
            // FtPanelBar gets only this endpoint path; this page passes it no FAQ content itself.
            builder.AddAttribute(10, "EndPoint", "/Claimant/Portal/GetFaqs");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
