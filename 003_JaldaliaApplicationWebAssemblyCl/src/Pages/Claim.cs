/*
 * Shows the documents for one claim, identified by the hashed id taken from the URL. The
 * DocumentList component is placed inside three nested layout divs. The page itself only lays out
 * and forwards the id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents.Documents;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Authorize]
    [Route("/Claims/{HashedClaimId}")]
    public class Claim : ComponentBase
    {
        [Parameter]
        public string HashedClaimId { get; set; } = string.Empty;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants, so the renderer can match this tree by
            // position when it diffs one render against the next.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "columns my-5");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "column is-full");
            builder.OpenComponent<DocumentList>(6);
            // The route segment is passed through unchanged as DocumentList's HashedClaimId
            // parameter.
            builder.AddAttribute(7, "HashedClaimId", HashedClaimId);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
