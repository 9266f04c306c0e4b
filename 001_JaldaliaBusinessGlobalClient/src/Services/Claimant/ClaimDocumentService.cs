/*
 * Claimant claim-document service whose constructor only binds the base service to the named
 * authorized HTTP client.
 */
namespace Jaldalia.Business.Global.Client.Services.Claimant;

public class ClaimDocumentService : BaseService, IServiceMarker
{
    public ClaimDocumentService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
