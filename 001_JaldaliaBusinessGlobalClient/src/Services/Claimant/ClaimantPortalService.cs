/*
 * Fetches the claimant's policy coverages from the portal API through the base service's Client,
 * which the constructor binds to the named authorized HTTP client. A response that is not
 * successful yields null rather than a list, so callers must treat null as a failed call and not
 * as a claimant with no coverages.
 */
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using BusinessModels = Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Global.Client.Services.Claimant;

public class ClaimantPortalService : BaseService, IServiceMarker
{
    private readonly Task<IHashids> _hashidsTask;
    public ClaimantPortalService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashidsTask)
        : base(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask)
    {
        _hashidsTask = hashidsTask;
    }

    public async Task<IEnumerable<ClaimSetProductCoverage>?> GetPoliciesAsync()
    {
        var apiResponse =
            await Client
                .GetFromApiAsync<
                    IEnumerable<ClaimSetProductCoverage>>(
                    "Claimant/Portal/Policies");

        return apiResponse.Successful
                  ? apiResponse.
                     Result
                 : null;
    }
}
