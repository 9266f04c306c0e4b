/*
 * Employer claim-document service whose constructor only hands the client factory and application
 * task to BaseService.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class ClaimDocumentService : BaseService, IServiceMarker
{
    public ClaimDocumentService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
