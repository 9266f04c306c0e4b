/*
 * Employer claim service with an empty body, bound through BaseService to the authorized named
 * HTTP client.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class ClaimService : BaseService, IServiceMarker
{
    public ClaimService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask
    ) : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
