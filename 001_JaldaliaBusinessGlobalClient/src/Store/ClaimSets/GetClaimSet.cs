/*
 * Asks for a claim set by hashed id; HardReload skips the cache.
 */
using Fluxor;

namespace Jaldalia.Business.Global.Client.Store.ClaimSets
{
    public record GetClaimSet(
        string? HashedClaimSetId,
        bool HardReload = false,
        Action? OnError = null);
}
