/*
 * Examiner portal service with no members of its own beyond its BaseService wiring to the
 * authorized named HTTP client.
 */
namespace Jaldalia.Business.Global.Client.Services.Examiner;
public class ExaminerPortalService : BaseService, IServiceMarker
{
    public ExaminerPortalService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask)
    {
    }
}
