/*
 * Loads a beneficiary policy through AgentPortalService for the agent portal and notifies
 * subscribers through OnChange when it arrives.
 */
using Jaldalia.Business.Models.BusinessModels.Beneficiary;
using Jaldalia.Business.Global.Client.Services.Agent;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.Client.ViewModels
{
	/// <summary>
	/// Combines the base view-model contract with IViewModel&lt;IntParameter&gt;. IsLoaded is
	/// redeclared with new, which hides the base member of the same name.
	/// </summary>
	public interface IAgentBeneficiaryPolicyViewModel : IViewModel, IViewModel<IntParameter>
	{
		public new bool IsLoaded { get; }

		public bool IsLoading { get; set; }
		public Action OnChange { get; set; }
		public BeneficiaryPolicy BeneficiaryPolicy { get; set; }
	}

	public class AgentBeneficiaryPolicyViewModel : IAgentBeneficiaryPolicyViewModel
	{
		#region Services
		private readonly ILogger _logger;
		private readonly AgentPortalService _agentPortalService;
		#endregion

		public BeneficiaryPolicy BeneficiaryPolicy { get; set; }
		public Action OnChange { get; set; }
		public bool IsLoading { get; set; }
		/// <summary>
		/// Becomes true only once a policy has been assigned; there is no separate loaded flag.
		/// </summary>
		public bool IsLoaded => BeneficiaryPolicy != null;

		public AgentBeneficiaryPolicyViewModel(ILogger<AgentBeneficiaryPolicyViewModel> iLogger, AgentPortalService agentPortalService)
		{
			_logger = iLogger;
			_agentPortalService = agentPortalService;
		}

		private void ViewModelHasChanged()
		{
			OnChange?.Invoke();
		}

		/// <summary>
		/// Replaces BeneficiaryPolicy with the service result, then raises OnChange so that bound
		/// components re-render. IsLoading is left untouched.
		/// </summary>
		public async Task LoadAsync(IntParameter policyId)
		{
			BeneficiaryPolicy = await _agentPortalService.GetBeneficiaryPolicyAsync(123456);
			ViewModelHasChanged();
		}
	}
}
