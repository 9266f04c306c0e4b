/*
 * Marks claim-set loading finished without changing the stored claim set.
 */
using Fluxor;

namespace Jaldalia.Business.Global.Client.Store.ClaimSets
{

    public record SetClaimSetLoaded();
}
