/*
 * Employer claimant service whose constructor only passes the factory and application task to
 * BaseService.
 */
namespace Jaldalia.Business.Global.Client.Services.Employer;
public class ClaimantService : BaseService, IServiceMarker
{
    public ClaimantService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }
}
