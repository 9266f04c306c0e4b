/*
 * Builds a list of agents for the policies the claimant portal returns. It fetches the policies,
 * asks the region service for the agents of each one, stamps each agent with that policy's
 * reference number and collects them in AgentInformationList. Loading flags and OnChange bracket
 * the whole run so a view can show progress.
 */
using Ardalis.SmartEnum;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.Services.Claimant;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Agent;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class AgentInformationViewModel : IViewModel
    {
        protected readonly RegionService _service;
        protected readonly ClaimantPortalService _claimantPortalService;
        protected readonly ILogger<AgentInformationViewModel> _logger;

        public List<OrganizationAgent> AgentInformationList { get; set; } = new();

        public AgentInformationViewModel(
            RegionService service,
            ClaimantPortalService claimantPortalService,
            ILogger<AgentInformationViewModel> logger)
        {
            _service = service;
            _logger = logger;
            _claimantPortalService = claimantPortalService;
        }

        public Action? OnChange { get; set; }
        public bool IsLoaded { get; set; }
        public bool IsLoading { get; set; }
        /// <summary>
        /// Starts as null and is filled only by LoadAsync, so read it after a load has run.
        /// </summary>
        public IEnumerable<ClaimSetProductCoverage> ClaimSetProductCoverages { get; set; } = null!;
        public async Task LoadAsync()
        {
            IsLoaded = false;
            IsLoading = true;
            OnChange?.Invoke();
            
            AgentInformationList?.Clear();
            ClaimSetProductCoverages = await _claimantPortalService.GetPoliciesAsync();
            
            // Agents are requested one policy at a time, so there is one region-service call per
            // policy.
            foreach (ClaimSetProductCoverage coverage in ClaimSetProductCoverages)
            {
                // The coverage id is passed as a string key together with the region kind.
                IEnumerable<OrganizationAgent> agents = await _service.GetRegionAgentsAsync(
                     BusinessRegion.ClaimSetProductCoverage,
                     coverage.Id.ToString()
                );
                
                agents.ToList().ForEach(agent =>
                {
                    // Each agent is tagged with the policy it was found under, so an agent
                    // returned for two policies is added once per policy.
                    agent.PolicyNumber = coverage.ReferenceNumber;
                });
                
                // The list is cleared at the start of each load, so calling LoadAsync again does
                // not append the same agents a second time.
                AgentInformationList?.AddRange(agents);
            }

            // IsLoaded means at least one agent was found; no policies, or policies without
            // agents, leave it false.
            if (AgentInformationList.Any())
            {
                IsLoaded = true;
            }

            IsLoading = false;
            OnChange?.Invoke();
        }
    }
}
