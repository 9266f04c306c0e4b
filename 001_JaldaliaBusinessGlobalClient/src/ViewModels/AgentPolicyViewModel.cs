/*
 * View model for an agent-portal policy summary: status id and text, insured name and reference
 * number, plus the OnChange, IsLoaded and IsLoading members the view model interface expects.
 * LoadAsync takes the policy id from the IntParameter and awaits the agent portal's policy request
 * for it.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Agent;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class AgentPolicyViewModel(AgentPortalService agentPortalService, ILogger<AgentPolicyViewModel> logger) : IViewModel<IntParameter>
{
    private readonly ILogger<AgentPolicyViewModel> _logger = logger;
    private readonly AgentPortalService _agentPortalService = agentPortalService;

    public int StatusId { get; set; }
    public string InsuredName { get; set; } = string.Empty;
    public string ReferenceNumber { get; set; } = string.Empty;
    public string Status { get; set; } = string.Empty;
    public Action OnChange { get; set; }
    public bool IsLoaded { get; set; }
    public bool IsLoading { get; set; }

    public async Task LoadAsync(IntParameter param)
    {
        await _agentPortalService.GetPolicyAsync(param.Id);

        await Task.CompletedTask;
    }
}
