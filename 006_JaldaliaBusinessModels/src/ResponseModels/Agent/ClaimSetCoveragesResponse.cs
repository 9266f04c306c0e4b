/*
 * Wraps a sequence of product coverage entries for a claim set.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

public class ClaimSetCoveragesResponse
{
    public IEnumerable<ClaimSetProductCoverageResponse> ClaimSetProductCoverages { get; set; }
}
