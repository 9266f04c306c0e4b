/*
 * Employer claim-set product service whose constructor only binds BaseService to the authorized
 * named HTTP client.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class ClaimSetProductService : BaseService, IServiceMarker
{
    public ClaimSetProductService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask
    ) : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
