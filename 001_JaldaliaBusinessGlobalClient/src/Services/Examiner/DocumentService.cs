/*
 * Examiner document service whose constructor only binds BaseService to the authorized named HTTP
 * client.
 */
namespace Jaldalia.Business.Global.Client.Services.Examiner;
public class DocumentService : BaseService, IServiceMarker
{
    public DocumentService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
