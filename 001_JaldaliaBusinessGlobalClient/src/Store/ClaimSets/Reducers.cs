/*
 * Claim-set reducers: GetClaimSet only raises Loading, SetClaimSetLoaded ends loading without
 * touching the data, and SetClaimSet replaces the data outright.
 */
using Fluxor;

namespace Jaldalia.Business.Global.Client.Store.ClaimSets
{
    public static class Reducers
    {
        [ReducerMethod]
        public static ClaimSetState OnGetClaimSet(ClaimSetState currentState, GetClaimSet action)
        {
            // Keeps the current data and Loaded value, so the old claim set stays visible while
            // the effect fetches.
            return new ClaimSetState(
                claimSet: currentState.ClaimSet,
                employerAccount: currentState.EmployerAccount,
                hashedClaimSetId: currentState.HashedClaimSetId,
                claimSetId: currentState.ClaimSetId,
                loaded: currentState.Loaded,
                loading: true);
        }

        [ReducerMethod(typeof(SetClaimSetLoaded))]
        public static ClaimSetState OnSetClaimSetLoaded(ClaimSetState currentState)
        {
            // Sets Loaded even after a failed fetch, so Loaded means a fetch ended, not that data
            // exists for the id that was asked for.
            return new ClaimSetState(
                claimSet: currentState.ClaimSet,
                employerAccount: currentState.EmployerAccount,
                hashedClaimSetId: currentState.HashedClaimSetId,
                claimSetId: currentState.ClaimSetId,
                loaded: true,
                loading: false);
        }

        [ReducerMethod]
        public static ClaimSetState OnSetClaimSet(ClaimSetState currentState, SetClaimSet action)
        {
            // Built only from the action, so all earlier fields are dropped, including the
            // employer account if the new response has none.
            return new ClaimSetState(
                claimSetResponse: action.ClaimSetResponse,
                hashedClaimSetId: action.HashedClaimSetId,
                claimSetId: action.ClaimSetId,
                loaded: true,
                loading: false);
        }
    }
}
