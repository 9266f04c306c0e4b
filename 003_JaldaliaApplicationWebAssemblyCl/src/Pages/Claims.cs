/*
 * Lays out the signed-in claimant's landing page inside one container. A Salutation row comes
 * first, followed by a full-width row holding ClaimList. Neither child component receives any
 * parameters here.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents;
using Jaldalia.Business.Global.RazorComponents.Claims;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Authorize]
    [Route("/Claims")]
    public class Claims : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container");

            // First row holds only the greeting, so it sits above the claim list.
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "columns");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "column");
            builder.OpenComponent<Salutation>(6);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Second row gives ClaimList the full width and extra vertical spacing through its
            // classes.
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "columns my-5");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "column is-full");
            builder.OpenComponent<ClaimList>(11);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Closes the outer container opened first, after both rows, so the two rows share it.
            builder.CloseElement();
        }
    }
}
