/*
 * Employer employee service with an empty body, bound through BaseService to the authorized named
 * HTTP client.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class EmployeeService : BaseService, IServiceMarker
{
    public EmployeeService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask
    ) : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
