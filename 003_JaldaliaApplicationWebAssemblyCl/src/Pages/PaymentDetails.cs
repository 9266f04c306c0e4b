using Fluxor;
using Microsoft.AspNetCore.Authorization;
using Fluxor.Blazor.Web.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client.Store.Claims;
using Jaldalia.Business.Global.RazorComponents.Payment;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Authorize]
    [Route("/PaymentDetails")]
    public class PaymentDetails : FluxorComponent
    {
        [Inject]
        private IState<ClaimsState> _claimsState { get; set; }

        [Inject]
        private IDispatcher _dispatcher { get; set; }

        /// <summary>
        /// Loads the claims the same way the claims list does, so the page also works when opened directly.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            _dispatcher.Dispatch(new GetClaims(false));
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Renders one payment block per claim held in the store, as it fills.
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
