/*
 * Employer claim-set service with no members of its own beyond the BaseService wiring to the
 * authorized client.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class ClaimSetService : BaseService, IServiceMarker
{
    public ClaimSetService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask
    ) : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
