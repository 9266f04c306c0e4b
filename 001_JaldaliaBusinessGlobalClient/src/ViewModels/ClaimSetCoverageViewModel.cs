/*
 * View model for a claim set's coverages. LoadAsync passes the id from the parameter to the agent
 * portal's claim-set coverage request and awaits its completion without raising OnChange.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Agent;
using Jaldalia.Business.Models.BusinessModels.Policy;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ClaimSetCoverageViewModel(AgentPortalService service, ILogger<ClaimSetCoverageViewModel> logger) : IViewModel<IntParameter>
{
    private readonly ILogger<ClaimSetCoverageViewModel> _logger = logger;
    private readonly AgentPortalService _service = service;
    public Action OnChange { get; set; }
    public bool IsLoaded { get; }
    public bool IsLoading { get; }

    public async Task LoadAsync(IntParameter parameter)
    {
        await _service.GetClaimSetCoveragesAsync(parameter.Id);
    }
}
