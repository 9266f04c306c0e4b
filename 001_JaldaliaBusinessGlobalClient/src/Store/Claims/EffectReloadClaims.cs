/*
 * Fluxor effect for GetClaims that fetches claims from the claimant MyClaims endpoint, keeps only
 * the enabled ones, and attaches a deceased person to each life-and-annuity claim with one extra
 * request per such claim. When claims are already loaded and no reload is asked for, it dispatches
 * the cached list again instead of calling the API.
 */
using HashidsNet;
using Microsoft.Extensions.Logging;
using Fluxor;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.RequestModels;
using System.Net.Http.Json;

namespace Jaldalia.Business.Global.Client.Store.Claims
{
    public class EffectReloadClaims : Effect<GetClaims>
    {
        private readonly IHttpClientFactory _clientFactory;
        private readonly ILogger<EffectReloadClaims> _logger;
        private readonly IState<ClaimsState> _state;

        private readonly Task<IHashids> _hashTask;

        public EffectReloadClaims(IHttpClientFactory clientFactory, IState<ClaimsState> state, Task<IHashids> hashTask, ILogger<EffectReloadClaims> logger)
        {
            this._clientFactory = clientFactory;
            this._state = state;
            this._hashTask = hashTask;
            this._logger = logger;
        }

        public override async Task HandleAsync(GetClaims action, IDispatcher dispatcher)
        {
            _logger.LogDebug("Reload? {Reload} / Is Loaded? {Loaded}", action.Reload, _state.Value.Loaded);

            // The cached path still dispatches SetClaims, so the reducer marks the state loaded
            // with the list it already holds.
            if (!action.Reload &&
                _state.Value.Loaded)
            {
                dispatcher.Dispatch(new SetClaims(_state.Value.Claims));
                return;
            }

            var http = _clientFactory.CreateClient(HttpClientNames.Authorized);
            var hashIds = await _hashTask;

            var result = await http.GetAsync("/Claimant/Claim/MyClaims");

            // Starts empty, so a failed or null response still dispatches an empty list, which
            // replaces any earlier claims and marks the state loaded.
            var claimsList = new List<ClaimantCarrierProduct>();

            if (result.IsSuccessStatusCode)
            {
                var response = await result.Content.ReadFromJsonAsync<List<ClaimantCarrierProduct>>();

                if (response != null)
                {
                    // A null Enabled counts as disabled, because GetValueOrDefault gives false.
                    claimsList = response.Where(w => w.Enabled.GetValueOrDefault()).ToList();
                }
            }

            foreach (var claim in claimsList)
            {
                // Deceased lookups are awaited one after another, so load time grows with the
                // number of such claims.
                if (claim.CarrierProductId == CarrierProductIds.LifeAndAnnuity)
                {
                    // The claim's integer Id is Hashids-encoded for the route, the same scheme the
                    // account service uses.
                    var encodedClaimSetId = hashIds.Encode(claim.Id);
                    var resultDeceased = await http.GetAsync($"/Claimant/Claim/{encodedClaimSetId}/GetDeceased");

                    // A failed lookup leaves Deceased as it came in the list response.
                    if (resultDeceased.IsSuccessStatusCode)
                    {
                        var deceased = await resultDeceased.Content.ReadFromJsonAsync<Models.BusinessModels.Person>();
                        claim.Deceased = deceased;
                    }
                }
            }

            dispatcher.Dispatch(new SetClaims(claimsList));
        }
    }
}
