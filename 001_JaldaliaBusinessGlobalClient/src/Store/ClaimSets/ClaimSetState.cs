/*
 * Holds the Fluxor feature state for the claim set in view: the hashed id it was loaded for, its
 * numeric id, the claim set, the employer account, and two flags for a finished load and a fetch
 * in progress. The reducers build a new record for each action rather than changing the current
 * one.
 */
using Fluxor;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.EmployerModels;
using Jaldalia.Business.Models.ResponseModels.Employer;

namespace Jaldalia.Business.Global.Client.Store.ClaimSets
{
    [FeatureState]
    public record ClaimSetState
    {
        /// <summary>
        /// Fluxor creates the initial state through this parameterless constructor, so the state
        /// starts with no data and both flags false.
        /// </summary>
        public ClaimSetState()
        {
        }

        public ClaimSetState(ClaimSet? claimSet = null, EmployerAccount? employerAccount = null, string? hashedClaimSetId = null, int? claimSetId = null, bool loaded = false, bool loading = false)
        {
            this.HashedClaimSetId = hashedClaimSetId;
            this.ClaimSetId = claimSetId;
            this.Loaded = loaded;
            this.Loading = loading;

            this.ClaimSet = claimSet;
            this.EmployerAccount = employerAccount;
        }

        /// <summary>
        /// Unpacks a response into the claim set and employer account; a null response leaves both
        /// null.
        /// </summary>
        public ClaimSetState(ClaimSetResponse? claimSetResponse = null, string? hashedClaimSetId = null, int? claimSetId = null, bool loaded = false, bool loading = false)
        {
            this.HashedClaimSetId = hashedClaimSetId;
            this.ClaimSetId = claimSetId;
            this.Loaded = loaded;
            this.Loading = loading;

            this.ClaimSet = claimSetResponse?.ClaimSet;
            this.EmployerAccount = claimSetResponse?.EmployerAccount;
        }

        public bool Loaded { get; }

        public bool Loading { get; }

        public string? HashedClaimSetId { get; set; }

        public int? ClaimSetId { get; set; }

        public EmployerAccount? EmployerAccount { get; set; }

        public ClaimSet? ClaimSet { get; set; }

        /// <summary>
        /// Compares only the hashed id and ignores Loaded, so it is true while a matching set is
        /// still loading, and also true when both ids are null.
        /// </summary>
        public bool IsLoaded(string hashedClaimSetId) => hashedClaimSetId == this.HashedClaimSetId;
    }
}
