/*
 * Loads a policy, a claim set, and a claim set's beneficiaries and coverages for the agent portal.
 * Each method awaits the injected Hashids task for the encoder, encodes its integer id, and sends
 * a GET under Agent/Portal on the authorized client from BaseService. A response that is not
 * successful becomes null.
 */
using HashidsNet;
using Jaldalia.Business.Models.BusinessModels.Beneficiary;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.Policy;
using Jaldalia.Business.Models.ResponseModels.Agent;

namespace Jaldalia.Business.Global.Client.Services.Agent;

/// <summary>
/// Agent portal calls on the authorized client. Policy and claim set ids are Hashids-encoded in
/// routes. Every getter returns null when the call fails.
/// </summary>
public class AgentPortalService : BaseService, IServiceMarker
{
    /// <summary>
    /// Awaited in each method rather than in the constructor, so building the service never blocks
    /// on Hashids setup.
    /// </summary>
    private readonly Task<IHashids> _hashidsTask;

    public AgentPortalService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashidsTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashidsTask = hashidsTask;
    }

    /// <summary>
    /// A policy seen from the agent side: insured, reference number and status.
    /// </summary>
    public async Task<BeneficiaryPolicy?> GetPolicyAsync(int policyId)
    {
        var hashids = await _hashidsTask;
        var encodedPolicyId = hashids.Encode(policyId);

        var apiResponse = await Client.GetFromApiAsync<BeneficiaryPolicy>(
            $"Agent/Portal/Policy/{encodedPolicyId}");

        // Result is returned as received, so a successful response with no body also yields null,
        // just like a failure.
        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<BeneficiaryPolicy?> GetBeneficiaryPolicyAsync(int policyId)
    {
        var hashids = await _hashidsTask;
        var encodedPolicyId = hashids.Encode(policyId);

        // Has the same result type and id encoding as GetPolicyAsync, and only the route segment
        // differs. Which policy data comes back is decided by the server route.
        var apiResponse = await Client.GetFromApiAsync<BeneficiaryPolicy>(
            $"Agent/Portal/BeneficiaryPolicy/{encodedPolicyId}");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<ClaimSet?> GetClaimSetAsync(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.GetFromApiAsync<ClaimSet>(
            $"Agent/Portal/ClaimSet/{encodedClaimSetId}");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<ClaimSetClaimantsResponse?> GetBeneficiariesAsync(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        // Deserialized as the same claimants response that AgentClaimSetService.GetClaimants
        // returns, although this route ends in Beneficiaries under Agent/Portal.
        var apiResponse = await Client.GetFromApiAsync<ClaimSetClaimantsResponse>(
            $"Agent/Portal/ClaimSet/{encodedClaimSetId}/Beneficiaries");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    /// <summary>
    /// The claim set's coverages as related-policy links. An empty list is a valid success.
    /// </summary>
    public async Task<IEnumerable<RelatedPolicy>?> GetClaimSetCoveragesAsync(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        // Deserialized as an array, so the returned sequence is already materialized and can be
        // enumerated more than once without another request.
        var apiResponse = await Client.GetFromApiAsync<RelatedPolicy[]>(
            $"Agent/Portal/ClaimSet/{encodedClaimSetId}/Coverages");

        return apiResponse.Successful ? apiResponse.Result : null;
    }
}
