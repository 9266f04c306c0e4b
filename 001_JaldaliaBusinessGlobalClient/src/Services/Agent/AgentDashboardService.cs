using HashidsNet;
using Jaldalia.Business.Models.BusinessModels.Agent;

namespace Jaldalia.Business.Global.Client.Services.Agent;

/// <summary>
/// Agent dashboard calls on the authorized client.
/// </summary>
public class AgentDashboardService : BaseService, IServiceMarker
{
    private readonly Task<IHashids> _hashidsTask;

    public AgentDashboardService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashidsTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashidsTask = hashidsTask;
    }

    /// <summary>
    /// The claim activity summary behind the dashboard cards. The id is Hashids-encoded. Null
    /// means the call failed.
    /// </summary>
    public async Task<ClaimActivity?> GetClaimSummaryCardsAsync(int agentId)
    {
        var hashids = await _hashidsTask;
        var encodedAgentId = hashids.Encode(agentId);

        var apiResponse = await Client.GetFromApiAsync<ClaimActivity>(
            $"Agent/Dashboard/{encodedAgentId}/ClaimSummaryCards");

        return apiResponse.Successful ? apiResponse.Result : null;
    }
}
