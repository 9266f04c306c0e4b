/*
 * Fetches claim summary card data for an id through the dashboard service and exposes it as
 * ClaimActivity. Loading flags and an OnChange callback let a view follow the request.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Models.BusinessModels.Agent;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class AgentDashboardViewModel : IViewModel<IntParameter>  
    {
        private readonly ILogger<AgentPolicyViewModel> _logger;
        private readonly AgentDashboardService _agentDashboardService;

        public AgentDashboardViewModel(AgentDashboardService agentDashboardService, ILogger<AgentPolicyViewModel> logger)
        {
            _agentDashboardService = agentDashboardService;
            _logger = logger;
        }

        public ClaimActivity? ClaimActivity { get; set; }

        public int? ClaimActivityId { get; set; }

        public async Task LoadAsync(IntParameter param)
        {
            // The service is called when a reload is forced or the requested id differs from
            // ClaimActivityId.
            if (param.ForceReload || ClaimActivityId != param.Id)
            {
                IsLoaded = false;
                IsLoading = true;
                // ClaimActivity is cleared before the request so the view shows no stale summary
                // while loading.
                ClaimActivity = null;
                OnChange?.Invoke();
                // The summary is requested for the parameter id.
                ClaimActivity = await _agentDashboardService.GetClaimSummaryCardsAsync(param.Id);
                // A null result leaves IsLoaded false, although IsLoading is still reset below.
                if (ClaimActivity is not null)
                {
                    IsLoaded = true;
                }
                IsLoading = false;
                OnChange?.Invoke();
            }
        }

        public Action? OnChange { get; set; }
        public bool IsLoaded { get; set; }
        public bool IsLoading { get; set; }
        
    }
}
