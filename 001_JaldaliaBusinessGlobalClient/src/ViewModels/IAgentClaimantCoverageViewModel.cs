/*
 * Narrows the coverage view model to one claimant's coverage, loaded from three ids: claim set,
 * product coverage and claimant product coverage, with a list of policies.
 */
using System.Threading.Tasks;
using Jaldalia.Business.Models.ResponseModels.Agent;
using Jaldalia.Business.Models.ResponseModels.Caseworker;
using Jaldalia.Business.Models.ResponseModels.Examiner;

namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IAgentClaimantCoverageViewModel : IAgentCoverageViewModel
{
	IEnumerable<ClaimSetProductCoverageResponse> Policies { get; }
	ClaimSetClaimantDetail ClaimantCoverage { get; set; }
	Task LoadClaimantCoverageAsync(int claimSetId, int claimSetProductCoverageId, int claimSetProductClaimantProductCoverageId);
}
