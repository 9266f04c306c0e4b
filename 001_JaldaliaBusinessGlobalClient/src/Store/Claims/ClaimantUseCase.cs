/*
 * Declares the actions for requesting and replacing the claims list, and the Fluxor feature state
 * that holds those claimant carrier products together with loaded and loading flags.
 */
using System.Net.Http.Json;
using Fluxor;
using Serilog;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities;

namespace Jaldalia.Business.Global.Client.Store.Claims;

public record GetClaims(bool Reload);
public record SetClaims(IEnumerable<ClaimantCarrierProduct> Claims);

[FeatureState]
public record ClaimsState
{
    /// <summary>
    /// Fluxor builds the initial feature state from this constructor, so the state starts with an
    /// empty list and both flags false.
    /// </summary>
    public ClaimsState()
    {
        Claims = new List<ClaimantCarrierProduct>();
    }

    public ClaimsState(
        IEnumerable<ClaimantCarrierProduct>? claims = default,
        bool loaded = false,
        bool loading = false)
    {
        // ToList copies the incoming sequence into a new list, and a null sequence becomes an
        // empty list, so Claims is never null.
        Claims = claims?.ToList() ?? new List<ClaimantCarrierProduct>();
        Loaded = loaded;
        Loading = loading;
    }

    public bool Loaded { get; }

    public bool Loading { get; }

    public List<ClaimantCarrierProduct> Claims { get; set; }
}
