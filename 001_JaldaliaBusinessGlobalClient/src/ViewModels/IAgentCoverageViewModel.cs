/*
 * Extends the claim set view model with a caseworker and a load keyed by claim set id and product
 * coverage id.
 */
using System.Threading.Tasks;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using Jaldalia.Business.Models.ResponseModels.Agent;
using Jaldalia.Business.Models.ResponseModels.Caseworker;
using Jaldalia.Business.Models.ResponseModels.Examiner;

namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IAgentCoverageViewModel : IAgentClaimSetViewModel
{
	Caseworker Caseworker { get; }
	Task LoadCoverageAsync(int claimSetId, int claimSetProductCoverageId);
}
