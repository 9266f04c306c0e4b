/*
 * Employer portal service whose constructor only binds BaseService to the authorized named HTTP
 * client and adds no requests.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class EmployerPortalService : BaseService, IServiceMarker
{
    public EmployerPortalService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask)
    {
    }
}
