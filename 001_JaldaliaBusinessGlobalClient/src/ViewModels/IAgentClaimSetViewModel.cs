/*
 * Claim set view model loaded with an IntParameter; it exposes the insured person, the coverages,
 * the claimants and the beneficiaries, and can also load directly by claim set id.
 */
using Jaldalia.Business.Models.ResponseModels.Agent;
using Jaldalia.Business.Models.ResponseModels.Caseworker;
using Jaldalia.Business.Models.ResponseModels.Examiner;

namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IAgentClaimSetViewModel : IViewModel<IntParameter>
{
	ClaimSetPersonResponse Insured { get; }
	ClaimSetClaimantDetail ClaimantCoverage { get; set; }
	Task LoadClaimSetAsync(int claimSetId);
	IEnumerable<ClaimSetProductCoverageResponse> Coverages { get; }
	IEnumerable<ClaimSetClaimantDetail> Claimants { get; }
	IEnumerable<ClaimSetClaimantDetail> Beneficiaries { get; }
}
