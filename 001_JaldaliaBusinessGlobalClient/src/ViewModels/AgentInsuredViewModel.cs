/*
 * Loads one claim set for an agent through the portal service and caches it by id. Repeated
 * LoadAsync calls for the same id do nothing unless a reload is forced.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

#nullable enable
namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class AgentInsuredViewModel : IViewModel<IntParameter>
    {
        private readonly AgentPortalService _service;
        private readonly ILogger<AgentInsuredViewModel> _logger;

        public Action? OnChange { get; set; }
        public bool IsLoaded { get; set; }
        public bool IsLoading { get; set; }
        
        public int? ClaimSetId { get; set; }
        /// <summary>
        /// Starts as an empty ClaimSet so a view can bind to it before any load.
        /// </summary>
        public ClaimSet ClaimSet { get; set; } = new();
        public AgentInsuredViewModel(AgentPortalService service, ILogger<AgentInsuredViewModel> logger)
        {
            _service = service;
            _logger = logger;
        }
        public async Task LoadAsync(IntParameter param)
        {
            if (param.ForceReload || ClaimSetId != param.Id)
            {
                IsLoading = true;
                OnChange?.Invoke();
                ClaimSet = await _service.GetClaimSetAsync(param.Id);
                // The id is recorded as soon as the claim set arrives, before the two further
                // service calls complete.
                ClaimSetId = param.Id;
                await _service.GetBeneficiariesAsync(param.Id);
                await _service.GetClaimSetCoveragesAsync(param.Id);
                // IsLoading is cleared and IsLoaded set before OnChange fires, so listeners see the
                // finished state on this notification.
                IsLoading = false;
                // IsLoaded becomes true once all three calls finish, whatever they returned.
                IsLoaded = true;
                OnChange?.Invoke();
            }
        }
    }
}
