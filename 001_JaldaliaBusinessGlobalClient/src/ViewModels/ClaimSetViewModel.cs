/*
 * Loads one claim set with its agencies, contacts and claimant product summaries, and flattens
 * each product's coverages into rows for a policy grid. LoadAsync resets state and calls Reload,
 * which runs four reload steps one after another. Each step captures ClaimSetId before its fetch
 * and drops the result if the id changed meanwhile. A load counter does the same for the loading
 * flags, so when loads overlap only the latest sets IsLoading and IsLoaded. Each reload step can
 * also be called alone to refresh one part and raise OnChange.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using ClaimSetProductService = Jaldalia.Business.Global.Client.Services.Employer.ClaimSetProductService;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ClaimSetViewModel : IViewModel<IntParameter>
{
    /// <summary>
    /// One row per coverage of a claim set product; the product's claim number, caseworker and
    /// status are repeated on each of its rows.
    /// </summary>
    public class ClaimSetPolicyGridRow
    {
        public string PolicyNumber { get; set; }
        public string ClaimNumber { get; set; }
        public string AssignedCaseworker { get; set; }
        public DateTime ClaimSubmitted { get; set; }
        public string SubmittedBy { get; set; }
        public ClaimantLifeWaiverClaimStatusIds? ClaimStatus { get; set; }
        public bool? IsVariablePolicy { get; set; }
        public int ClaimSetProductId { get; set; }
    }

    private readonly ILogger<AgentPolicyViewModel> _logger;
    private readonly ClaimSetService _claimSetService;
    private readonly ClaimSetProductService _claimSetProductService;
    private readonly ClaimSetPersonService _claimSetPersonService;
    private readonly RegionService _regionService;
    /// <summary>
    /// Incremented by each load that starts fetching; LoadAsync compares its own copy after the
    /// await to tell whether a newer load has begun.
    /// </summary>
    private int _loadVersion;

    public ClaimSetViewModel(ClaimSetService claimSetService, ClaimSetPersonService claimSetPersonService, ClaimSetProductService claimSetProductService, RegionService regionService, ILogger<AgentPolicyViewModel> logger)
    {
        _regionService = regionService;
        _claimSetService = claimSetService;
        _claimSetPersonService = claimSetPersonService;
        _claimSetProductService = claimSetProductService;
        // The grid list has no initializer, so this always creates it; later code calls Clear on
        // it directly.
        ClaimSetPolicyGridRows ??= [];
        _logger = logger;
    }

    public int ClaimSetId { get; set; }
    public int ClaimSetProductCoverageId { get; set; }
    public HashidsNet.IHashids Hashids { get; set; }
    public IEnumerable<IClaimantDisplay> ClaimSetClaimantProductSummaries { get; set; }
    /// <summary>
    /// Recomputed on each read: the distinct carrier products, by Id, across all claimant products
    /// of all claim set products. It is null while ClaimSet or its product list is null.
    /// </summary>
    public IEnumerable<Models.BusinessModels.ClaimantModels.ClaimantCarrierProduct> ClaimantCarrierProducts => ClaimSet?.ClaimSetProducts?.SelectMany(s=>s.ClaimSetProductClaimantProducts).Select(s=>s.ClaimantCarrierProduct)?.DistinctBy(d=>d.Id);
    public IEnumerable<ClaimSetPerson> ClaimSetPersons { get; set; } = [];
    public IEnumerable<ClaimSetPerson> ClaimSetContacts { get; set; } = [];
    public IEnumerable<ClaimSetPerson> Insured => ClaimSetPersons?.Where(w => w.TypeId == (int)ClaimSetPersonTypes.Insured) ?? [];
    public List<ClaimSetPolicyGridRow> ClaimSetPolicyGridRows { get; set; }
    public IEnumerable<Models.BusinessModels.Agent.Agency> Agencies { get; set; } = [];
    public ClaimSet ClaimSet { get; set; }

    public async Task LoadAsync(IntParameter param)
    {
        // A second call for the id that is already loading returns at once, even with ForceReload
        // set.
        if (IsLoading && ClaimSetId == param.Id)
        {
            return;
        }

        // Same id, already loaded and not forced: nothing happens.
        if (param.ForceReload || ClaimSetId != param.Id)
        {
            // Example: a load of id 7 takes version 1, then a load of id 9 takes version 2. When
            // the first resumes, 1 differs from 2 and it returns without touching the flags.
            var loadVersion = ++_loadVersion;
            IsLoading = true;
            IsLoaded = false;
            ClaimSet = null;
            ClaimSetId = param.Id;
            ClaimSetPersons = null;
            ClaimSetPolicyGridRows.Clear();

            if (param.TriggerOnChanged)
            {
                OnChange?.Invoke();
            }

            // Steps run with refreshState false so they raise no OnChange of their own; the single
            // notification comes below.
            await Reload(false);

            if (loadVersion != _loadVersion)
            {
                return;
            }

            IsLoading = false;
            IsLoaded = ClaimSet != null;

            if (param.TriggerOnChanged)
            {
                OnChange?.Invoke();
            }
        }
    }

    public async Task Reload(bool refreshState = true)
    {
        await ReloadClaimSet(refreshState);
        await ReloadAgenciesAsync(refreshState);
        await ReloadClaimSetContacts(refreshState);
        await ReloadClaimSetClaimantProductSummaries(refreshState);
    }

    public async Task ReloadAgenciesAsync(bool refreshState = true)
    {
        // The id is captured before the await. If ClaimSetId has changed by the time the fetch
        // returns, the result belongs to an older claim set and is discarded.
        var claimSetId = ClaimSetId;
        var agencies = await _regionService.GetRegionOrganizationsAsync<Models.BusinessModels.Agent.Agency>((int)BusinessRegion.ClaimSet, claimSetId.ToString());

        if (claimSetId != ClaimSetId)
        {
            return;
        }
        
        Agencies = agencies;

        if (refreshState)
        {
            OnChange?.Invoke();
        }
    }

    public async Task ReloadClaimSetContacts(bool refreshState = true)
    {
        var claimSetId = ClaimSetId;
        var contacts = await _claimSetPersonService.GetContacts(claimSetId);

        if (claimSetId != ClaimSetId)
        {
            return;
        }

        ClaimSetContacts = contacts;

        if (refreshState)
        {
            OnChange?.Invoke();
        }
    }

    public Action OnChange { get; set; }
    public bool IsLoaded { get; set; }
    public bool IsLoading { get; set; }

    public async Task ReloadClaimSet(bool refreshState = true)
    {
        var claimSetId = ClaimSetId;
        var claimSet = await _claimSetService.Get(claimSetId);

        if (claimSetId != ClaimSetId)
        {
            return;
        }

        ClaimSet = claimSet;
        
        // When the service returns null, the persons and grid rows are left as they were and
        // OnChange is not raised.
        if (ClaimSet != null)
        {
            // Rows are cleared before rebuilding so repeated reloads do not duplicate them.
            ClaimSetPersons = null; 
            ClaimSetPolicyGridRows.Clear();
            ClaimSetPersons = ClaimSet?.ClaimSetPersons;

            // Example: two products with three and one coverages produce four rows.
            foreach (var claimSetProduct in ClaimSet?.ClaimSetProducts)
            {
                foreach (var coverage in claimSetProduct.Coverages)
                {
                    ClaimSetPolicyGridRows.Add(new ClaimSetPolicyGridRow
                    {
                        ClaimSubmitted = ClaimSet.CreatedDateTime,
                        PolicyNumber = coverage.ReferenceNumber,
                        ClaimNumber = claimSetProduct.ReferenceNumber,
                        AssignedCaseworker = claimSetProduct.AssignedCaseworker,
                        ClaimStatus = (ClaimantLifeWaiverClaimStatusIds?)claimSetProduct.StatusId,
                        SubmittedBy = ClaimSet.SubmittedBy ?? "",
                        ClaimSetProductId = claimSetProduct.Id,
                        IsVariablePolicy = coverage.IsVariablePolicy
                    });
                }
            }

            if (refreshState)
            {
                OnChange?.Invoke();
            }
        }
    }

    public async Task ReloadClaimSetClaimantProductSummaries(bool refreshState = true)
    {
        var claimSetId = ClaimSetId;
        var summaries = await _claimSetService.GetClaimSetClaimantProductSummariesAsync(claimSetId);

        if (claimSetId != ClaimSetId)
        {
            return;
        }

        ClaimSetClaimantProductSummaries = summaries;
        
        if (refreshState)
        {
            OnChange?.Invoke();
        }
    }
}
