/*
 * Declares an authorized-client service that adds no members of its own beyond BaseService.
 */
namespace Jaldalia.Business.Global.Client.Services;

public class CaseService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask)
            : BaseService(
        clientFactory,
        HttpClientNames.Authorized,
        applicationTask),
        IServiceMarker
{
    
}
