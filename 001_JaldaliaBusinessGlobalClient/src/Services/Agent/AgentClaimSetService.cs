/*
 * Fetches a claim set's persons, coverages and claimants for an agent. Each method follows the
 * same steps: await the injected Hashids task, encode the integer id, then GET a route that
 * differs only in its last segment. The base class supplies Client, built on the authorized named
 * client.
 */
using HashidsNet;
using Jaldalia.Business.Models.ResponseModels.Agent;

namespace Jaldalia.Business.Global.Client.Services.Agent;

/// <summary>
/// Agent-side claim set calls. The claim set id is Hashids-encoded in the route. Each getter
/// returns null when the call fails, so the caller can tell an incomplete load apart.
/// </summary>
public class AgentClaimSetService : BaseService, IServiceMarker
{
    /// <summary>
    /// Kept as a task and awaited in every call, so the constructor never waits for it. Once the
    /// task has completed, later awaits return the same instance straight away.
    /// </summary>
    private readonly Task<IHashids> _hashidsTask;

    public AgentClaimSetService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashidsTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashidsTask = hashidsTask;
    }

    public async Task<ClaimSetPersonsResponse?> GetPersons(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.GetFromApiAsync<ClaimSetPersonsResponse>(
            $"Agent/ClaimSet/{encodedClaimSetId}/Persons");

        // A success whose Result is null also comes back as null. The caller therefore sees the
        // same value as for a failed call.
        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<ClaimSetCoveragesResponse?> GetCoverages(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.GetFromApiAsync<ClaimSetCoveragesResponse>(
            $"Agent/ClaimSet/{encodedClaimSetId}/Coverages");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<ClaimSetClaimantsResponse?> GetClaimants(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.GetFromApiAsync<ClaimSetClaimantsResponse>(
            $"Agent/ClaimSet/{encodedClaimSetId}/Claimants");

        return apiResponse.Successful ? apiResponse.Result : null;
    }
}
