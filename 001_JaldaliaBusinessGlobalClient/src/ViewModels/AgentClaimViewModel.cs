/*
 * Holds one claim set's persons, product coverages and claimant details for an agent screen, and
 * caches them by claim-set id. LoadAsync fetches all three through the claim-set service. The
 * three Load*Async entry points go through it, then pick a selected coverage or claimant from the
 * cached data and build Header and Status from that choice. Computed properties such as Coverages
 * and Claimants filter the cached lists against the current selection, so their results change
 * whenever Coverage or ClaimantCoverage is set. OnChange is raised around each step so a bound
 * view can re-render.
 */
using HashidsNet;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Global.Exceptions;
using Jaldalia.Business.Models.ResponseModels.Agent;
using Jaldalia.Business.Models.ResponseModels.Examiner;

#nullable enable
namespace Jaldalia.Business.Global.Client.ViewModels;

public class AgentClaimViewModel : IAgentClaimantCoverageViewModel
{
    private readonly ILogger<AgentPolicyViewModel> _logger;
    private readonly AgentClaimSetService _claimSetService;

    public AgentClaimViewModel(AgentClaimSetService claimSetService,  ILogger<AgentPolicyViewModel> logger)
    {
        _claimSetService = claimSetService;
        _logger = logger;
    }

    /// <summary>
    /// Set only after all three fetches return non-null, so a failed load leaves it null and the
    /// next LoadAsync call for the same id fetches again.
    /// </summary>
    public int? ClaimSetId { get; set; }

    public IHashids? Hashids { get; set; }

    #region Collections
    
    private ClaimSetPersonsResponse? ClaimSetPersons {get; set;}
    private ClaimSetCoveragesResponse? ClaimSetProductCoverages {get; set;}
    private ClaimSetClaimantsResponse? ClaimSetClaimantsResponse {get; set;}
    #endregion
    
    public async Task LoadAsync(IntParameter param)
    {
        // Skips fetching when this id is already cached, unless ForceReload is set.
        if (param.ForceReload || ClaimSetId != param.Id)
        {
            // Selection and cached responses are cleared first so listeners never see data from a
            // previous claim set while the new one is fetched.
            ResetValues();
            ClaimSetId = null;
            IsLoaded = false;
            IsLoading = true;
            OnChange?.Invoke();
            // The three requests are awaited one after another, not in parallel.
            ClaimSetPersons = await _claimSetService.GetPersons(param.Id);
            ClaimSetProductCoverages = await _claimSetService.GetCoverages(param.Id);
            ClaimSetClaimantsResponse = await _claimSetService.GetClaimants(param.Id);

            // If any response is null, IsLoaded stays false and ClaimSetId stays null, but
            // IsLoading is still reset below.
            if (ClaimSetPersons is not null && ClaimSetProductCoverages is not null && ClaimSetClaimantsResponse is not null)
            {
                IsLoaded = true;
                ClaimSetId = param.Id;
            }
            IsLoading = false;
            OnChange?.Invoke();
        }
    }

    /// <summary>
    /// Matches the person type case-insensitively, whereas the Load methods compare it exactly with
    /// "Insured".
    /// </summary>
    public ClaimSetPersonResponse? Insured => ClaimSetPersons?.ClaimSetPersons.FirstOrDefault(f => "insured".Equals(f.ClaimSetPersonType, StringComparison.OrdinalIgnoreCase));
   
    public Models.BusinessModels.CaseworkerModels.Caseworker? Caseworker => Coverage?.Caseworker;
    
    public IEnumerable<ClaimSetProductCoverageResponse>? Policies => ClaimSetProductCoverages?.ClaimSetProductCoverages;
    
    /// <summary>
    /// Returns coverages other than the selected Coverage and other than the selected claimant's
    /// coverage. With nothing selected, both comparisons are against null and every coverage comes
    /// back.
    /// </summary>
    public IEnumerable<ClaimSetProductCoverageResponse>? Coverages => ClaimSetProductCoverages?.ClaimSetProductCoverages
        .Where(w => w.ClaimSetProductCoverageId != Coverage?.ClaimSetProductCoverageId 
                    && w.ClaimSetProductCoverageId != ClaimantCoverage?.ClaimSetProductCoverageId);

    /// <summary>
    /// When Coverage is null, the coalesce compares each detail's id with itself, so no coverage
    /// filter applies. With Coverage id 5, only details on coverage 5 are kept, minus the selected
    /// claimant row.
    /// </summary>
    public IEnumerable<ClaimSetClaimantDetail>? Claimants => ClaimSetClaimantsResponse?.ClaimSetClaimantDetails.Where(w =>
        w.ClaimSetProductCoverageId ==  (Coverage?.ClaimSetProductCoverageId ?? w.ClaimSetProductCoverageId) 
        && w.ClaimSetProductClaimantProductCoverageId != ClaimantCoverage?.ClaimSetProductClaimantProductCoverageId);
    public IEnumerable<ClaimSetClaimantDetail>? Beneficiaries => ClaimSetClaimantsResponse?.ClaimSetClaimantDetails;
    
    private void ResetValues()
    {
        Header = null;
        Status = null;
        Coverage = null;
        ClaimantCoverage = null;
        ClaimSetPersons = null;
        ClaimSetProductCoverages = null;
        ClaimSetClaimantsResponse = null;
        OnChange?.Invoke();
    }
    
    /// <summary>
    /// Loads header and summary details.
    /// </summary>
    public async Task LoadClaimSetAsync(int claimSetId)
    {
        // Forces a reload even when the id is cached, then builds a header that names only the
        // insured person.
        await LoadAsync(new IntParameter(claimSetId, true));
        ClaimSetPersonResponse? insured = ClaimSetPersons?.ClaimSetPersons.FirstOrDefault(f => f.ClaimSetPersonType == "Insured");

        if (insured is not null)
        {
            Header = $"Insured ({insured.Person.FirstName} {insured.Person.LastName})";
        }
        OnChange?.Invoke();
    }
    
    /// <summary>
    /// Loads header and summary details with coverage details.
    /// </summary>
    public async Task LoadCoverageAsync(int claimSetId, int claimSetProductCoverageId)
    {
        // Reuses cached data when the id matches. An unknown coverage id leaves Coverage null, and
        // the header then ends with an empty reference.
        await LoadAsync(new IntParameter(claimSetId));
        Coverage = ClaimSetProductCoverages?.ClaimSetProductCoverages.FirstOrDefault(f => f.ClaimSetProductCoverageId == claimSetProductCoverageId);
        ClaimSetPersonResponse? insured = ClaimSetPersons?.ClaimSetPersons.FirstOrDefault(f => f.ClaimSetPersonType == "Insured");
        if (insured is not null)
        {
            Header = $"Insured ({insured.Person.FirstName} {insured.Person.LastName}) / {Coverage?.ReferenceNumber}";
        }
        Status = Coverage?.StatusName;
        OnChange?.Invoke();
    }
    
    public async Task LoadClaimantCoverageAsync(int claimSetId, int claimSetProductCoverageId, int claimSetProductClaimantProductCoverageId)
    {
        // Drops a previous claimant selection that doesn't match the request. It then drops
        // Coverage if it no longer belongs to the remaining ClaimantCoverage, so the view shows no
        // stale pairing while LoadAsync runs.
        if (ClaimantCoverage?.ClaimSetProductClaimantProductCoverageId != claimSetProductClaimantProductCoverageId)
        {
            ClaimantCoverage = null;
        }
        if (Coverage?.ClaimSetProductCoverageId != ClaimantCoverage?.ClaimSetProductCoverageId)
        {
            Coverage = null;
        }
        
        OnChange?.Invoke();
        await LoadAsync(new IntParameter(claimSetId));

        ClaimantCoverage = ClaimSetClaimantsResponse?.ClaimSetClaimantDetails.FirstOrDefault(f => f.ClaimSetProductClaimantProductCoverageId == claimSetProductClaimantProductCoverageId);
        // Coverage is taken from the selected claimant's own coverage id, so it is null when the
        // claimant is not found.
        Coverage = ClaimSetProductCoverages?.ClaimSetProductCoverages.FirstOrDefault(f => f.ClaimSetProductCoverageId == ClaimantCoverage?.ClaimSetProductCoverageId);
        
        ClaimSetPersonResponse? insured = ClaimSetPersons?.ClaimSetPersons.FirstOrDefault(f => f.ClaimSetPersonType == "Insured");
        if (insured is not null)
        {
            Header =
                $"Insured ({insured.Person.FirstName} {insured.Person.LastName}) / {Coverage?.ReferenceNumber} / Beneficiary ({ClaimantCoverage?.Name})";
        }

        Status = Coverage?.StatusName;
        OnChange?.Invoke();
    }
    
    /// <summary>
    /// Coverage and ClaimantCoverage are the current selection that Coverages and Claimants filter
    /// against.
    /// </summary>
    public ClaimSetProductCoverageResponse? Coverage { get; set; }
    public ClaimSetClaimantDetail? ClaimantCoverage { get; set; }
    public Action? OnChange { get; set; }
    public bool IsLoaded { get; set; }
    public bool IsLoading { get; set; }
    public string? Header { get; set; }
    public string? Status { get; set; }
}
