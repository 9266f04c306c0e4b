using Fluxor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client.Store.Claims;
using Jaldalia.Business.Global.RazorComponents.Payment;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Route("/PaymentDetails")]
    public class PaymentDetails : ComponentBase
    {
        [Inject]
        private IState<ClaimsState> _claimsState { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Renders one payment block per claim already held in the store; this page does not
            // load claims, so an empty store shows nothing.
            foreach (ClaimantCarrierProduct claim in _claimsState.Value.Claims)
            {
                // Every iteration reuses the same sequence numbers, so without keys the diff
                // matches blocks by position when the claim list changes.
                builder.OpenComponent<PaymentBeneficiary>(0);
                builder.AddAttribute(1, "ClaimantCarrierProductId", claim.Id);
                builder.AddAttribute(2, "ClaimPaymentLabel", claim.ClaimSetProductReferenceNumber);
                builder.CloseComponent();
            }
        }
    }
}
