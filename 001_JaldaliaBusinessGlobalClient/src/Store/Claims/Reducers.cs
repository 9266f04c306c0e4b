/*
 * SetClaims puts in the fetched list with Loaded set to true; GetClaims keeps the current list and
 * Loaded value and sets its third constructor flag to true before the effect runs.
 */
using Fluxor;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;

namespace Jaldalia.Business.Global.Client.Store.Claims
{
    public static class Reducers
    {
        [ReducerMethod]
        public static ClaimsState OnSetClaims(ClaimsState currentState, SetClaims action)
        {
            return new ClaimsState(action.Claims, true);
        }

        [ReducerMethod]
        public static ClaimsState OnGetClaims(ClaimsState currentState, GetClaims action)
        {
            return new ClaimsState(currentState.Claims, currentState.Loaded, true);
        }
    }
}
