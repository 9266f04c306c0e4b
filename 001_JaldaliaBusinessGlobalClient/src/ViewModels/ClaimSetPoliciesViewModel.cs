/*
 * Declares the contract for a related-policies view model and implements it with the agent portal
 * service. LoadAsync fetches the related policies and stores them, putting an empty sequence in
 * place of a null result. It then sets the beneficiary name and raises OnChange once.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Models.BusinessModels.Policy;

namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IClaimSetPoliciesViewModel : IViewModel<IntParameter>
{
    Action OnChange { get; set; }
    string BeneficiaryName { get; set; }
    IEnumerable<RelatedPolicy> RelatedPolicies { get; set; }
    bool IsLoading { get; set; }
    bool IsLoaded { get; }
}

public class ClaimSetPoliciesViewModel : IClaimSetPoliciesViewModel
{
    private readonly ILogger _logger;
    private readonly AgentPortalService _agentPortalService;

    public IEnumerable<RelatedPolicy> RelatedPolicies { get; set; } = [];

    public ClaimSetPoliciesViewModel(ILogger<ClaimSetPoliciesViewModel> iLogger,AgentPortalService agentPortalService)
    {
        _logger = iLogger;
        _agentPortalService = agentPortalService;
    }

    public string BeneficiaryName { get; set; }

    public Action OnChange { get; set; }

    public bool IsLoading { get; set; }

    public bool IsLoaded { get; }

    private void ViewModelHasChanged()
    {
        OnChange?.Invoke();
    }

    public async Task LoadAsync(IntParameter policyId)
    {
        var relatedPolicies = await _agentPortalService.GetClaimSetCoveragesAsync(123456);

        // A null result becomes an empty sequence, matching the initial value, so views can
        // enumerate RelatedPolicies without null checks.
        RelatedPolicies = relatedPolicies ?? [];

        BeneficiaryName = "Beneficiary A";

        ViewModelHasChanged();
    }
}
