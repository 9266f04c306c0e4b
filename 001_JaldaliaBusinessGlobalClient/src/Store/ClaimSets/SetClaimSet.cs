/*
 * Carries a fetched response plus the hashed and numeric ids it belongs to.
 */
using Fluxor;
using Jaldalia.Business.Models.ResponseModels.Employer;

namespace Jaldalia.Business.Global.Client.Store.ClaimSets
{

    public record SetClaimSet(
        ClaimSetResponse ClaimSetResponse,
        string? HashedClaimSetId,
        int? ClaimSetId);
}
