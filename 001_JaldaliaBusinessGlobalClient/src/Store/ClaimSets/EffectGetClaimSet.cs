/*
 * Fluxor effect that fetches a claim set when GetClaimSet is dispatched, picking the employer or
 * examiner route from the running application's id. If the same hashed id is already loaded and no
 * hard reload is asked for, it skips the request. Results reach the reducers as SetClaimSet, or as
 * SetClaimSetLoaded when only the loading state has to end.
 */
using System.Text.Json;
using Fluxor;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.RequestModels;
using Jaldalia.Business.Models.ResponseModels.Employer;

namespace Jaldalia.Business.Global.Client.Store.ClaimSets
{
    public class EffectGetClaimSet : Effect<GetClaimSet>
    {
        private readonly IHttpClientFactory _clientFactory;
        private readonly Task<ClientApplicationInformation> _clientApplicationInformationTask;
        private readonly IState<ClaimSetState> _state;

        public EffectGetClaimSet(IHttpClientFactory clientFactory, IState<ClaimSetState> state, Task<ClientApplicationInformation> clientApplicationInformationTask)
        {
            this._clientFactory = clientFactory;
            this._state = state;
            this._clientApplicationInformationTask = clientApplicationInformationTask;
        }

        public override async Task HandleAsync(GetClaimSet action, IDispatcher dispatcher)
        {
            // Returns without dispatching anything, so the Loading flag that the GetClaimSet
            // reducer has already set stays true.
            if (action.HashedClaimSetId == null)
                return;

            // Same id already loaded and no hard reload: no request is made, and loading is only
            // marked as finished.
            if (action.HashedClaimSetId == _state.Value.HashedClaimSetId &&
                _state.Value.Loaded &&
                !action.HardReload)
            {
                dispatcher.Dispatch(new SetClaimSetLoaded());
                return;
            }

            var http = _clientFactory.CreateClient(HttpClientNames.Authorized);
            var app = await _clientApplicationInformationTask;

            // EX2 and Examiner share the examiner route; any other application id throws, which
            // faults this effect.
            var url = app.ApplicationId switch
            {
                Global.Enumerators.ApplicationIds.Employer => $"/Employer/ClaimSet/{action.HashedClaimSetId}",
                Global.Enumerators.ApplicationIds.EX2 => $"/Examiner/ClaimSet/{action.HashedClaimSetId}",
                Global.Enumerators.ApplicationIds.Examiner => $"/Examiner/ClaimSet/{action.HashedClaimSetId}",
                _ => throw new InvalidOperationException(),
            };

            var result = await http.GetAsync(url);

            if (result.IsSuccessStatusCode)
            {
                var claimSetText = await result.Content.ReadAsStringAsync();

                // The body is read first as a ClaimSetResponse wrapper; if that yields no
                // ClaimSet, the same text is tried again as a bare ClaimSet.
                var claimSetResponse = JsonSerializer.Deserialize<ClaimSetResponse>(claimSetText);

                if (claimSetResponse?.ClaimSet != null)
                {
                    dispatcher.Dispatch(new SetClaimSet(claimSetResponse, action.HashedClaimSetId, claimSetResponse.ClaimSetId));
                    return;
                }

                var claimSet = JsonSerializer.Deserialize<ClaimSet>(claimSetText);

                // If the bare form also gives no claim set, nothing is dispatched and Loading
                // stays true.
                if (claimSet?.Id != null)
                {
                    // Reuses the wrapper when it deserialized, so any EmployerAccount it carried
                    // is kept; otherwise a new empty wrapper is used.
                    claimSetResponse ??= new();
                    claimSetResponse.ClaimSet = claimSet;
                    claimSetResponse.ClaimSetId = claimSet.Id;

                    dispatcher.Dispatch(new SetClaimSet(claimSetResponse, action.HashedClaimSetId, claimSetResponse.ClaimSetId));
                }
            }
            else
            {
                // On an HTTP failure the earlier claim set and id are kept but marked loaded, and
                // then the caller's error callback runs.
                dispatcher.Dispatch(new SetClaimSetLoaded());
                action.OnError?.Invoke();
            }
        }
    }
}
