/*
 * Examiner-side client for a single claim set. Every method except GetAgentsAsync turns the
 * integer claim set id into a Hashids string for the route, then reads or posts through the base
 * service's authorized Client. Reads return the deserialized result, or null when the API response
 * is not successful; writes return only the success flag. GetPolicyNumbers builds on GetCoverages,
 * while GetAgentsAsync goes through RegionService instead and collects agents for the claim set
 * and for each product and coverage id it is given.
 */
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using BusinessModels = Jaldalia.Business.Models.BusinessModels;
using RequestModels = Jaldalia.Business.Models.RequestModels;
using ResponseModels = Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.Services.Examiner;
public class ClaimSetService : BaseService, IServiceMarker
{
    /// <summary>
    /// Only GetAgentsAsync uses this, to look up agents by business region and key.
    /// </summary>
    private readonly RegionService _regionService;
    /// <summary>
    /// Awaited at the start of each call instead of in the constructor; once the task has
    /// completed, later awaits return the same instance without waiting.
    /// </summary>
    private readonly Task<IHashids> _hashidsTask;

    public ClaimSetService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        RegionService regionService,
        Task<IHashids> hashidsTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _regionService = regionService;
        _hashidsTask = hashidsTask;
    }

    public async Task<ClaimSet?> Get(int claimSetId)
    {
        var hashids = await _hashidsTask;

        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.GetFromApiAsync<ClaimSet>(
            $"/Examiner/ClaimSet/{encodedClaimSetId}");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<bool> UpdateField(
        int claimSetId,
        int fieldId,
        string value)
    {
        var hashids = await _hashidsTask;

        var encodedClaimSetId = hashids.Encode(claimSetId);

        // The body is an anonymous object, so its property names come from the parameter names
        // fieldId and value; renaming those parameters changes the posted payload.
        var apiResponse =
            await Client.PostToApiAsync(
                $"/Examiner/ClaimSet/{encodedClaimSetId}/Field",
                new { fieldId, value });

        return apiResponse.Successful;
    }

    public async Task<IEnumerable<IClaimantDisplay>?> GetClaimantsAsync(
        int claimSetId)
    {
        var hashids = await _hashidsTask;

        var encodedClaimSetId = hashids.Encode(claimSetId);

        // The API returns ClaimSetClaimantDetail items, which reach the caller as
        // IClaimantDisplay, so that type must keep implementing the interface for this method to
        // compile.
        var apiResponse = await Client
            .GetFromApiAsync<
                IEnumerable<ResponseModels.Examiner.ClaimSetClaimantDetail>>(
                $"/Examiner/ClaimSet/{encodedClaimSetId}/Claimants");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<IEnumerable<IClaimantDisplay>?>
        GetClaimSetClaimantProductSummariesAsync(
            int claimSetId)
    {
        var hashids = await _hashidsTask;

        var encodedClaimSetId = hashids.Encode(claimSetId);

        // Same return type as GetClaimantsAsync, but it reads the Beneficiaries route and
        // deserializes ClaimSetClaimantEdit items.
        var apiResponse =
            await Client
                .GetFromApiAsync<
                    IEnumerable<ClaimSetClaimantEdit>>(
                    $"/Examiner/ClaimSet/{encodedClaimSetId}/Beneficiaries");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<bool> AddBeneficiaryToCoverages(
        int claimSetId,
        int claimantId,
        int[] claimSetProductCoverageIds)
    {
        var hashids = await _hashidsTask;

        var encodedClaimSetId = hashids.Encode(claimSetId);

        // As in UpdateField, the anonymous body takes its property names claimantId and
        // claimSetProductCoverageIds from the parameters.
        var apiResponse =
await Client.PostToApiAsync(
                $"/Examiner/ClaimSet/{encodedClaimSetId}/Beneficiary",
                new { claimantId, claimSetProductCoverageIds });

        return apiResponse.Successful;
    }

    public async Task<IEnumerable<ClaimSetProductCoverage>?> GetCoverages(
        int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client
            .GetFromApiAsync<ClaimSetProductCoverage[]?>(
                $"/Examiner/ClaimSet/{encodedClaimSetId}/Coverages");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<List<string>?> GetPolicyNumbers(
        int claimSetId)
    {
        // Returns null when GetCoverages does, and an empty list when no coverage has a reference
        // number. Example: with reference numbers A, A and B plus one coverage whose number fails
        // HasContent, the result is A and B.
        return (await GetCoverages(claimSetId))?
            .Where(w => w.ReferenceNumber.HasContent())
            .Select(c => c.ReferenceNumber)
            .Distinct()
            .ToList();
    }

    public async Task<bool> UpdateCoverages(
        int claimSetId,
        RequestModels.Examiner.ClaimSet.
            ExaminerUpdateClaimSetProductCoverageRequest request)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await
            Client.PostToApiAsync(
                $"/Examiner/ClaimSet/{encodedClaimSetId}/Coverage",
                request);

        return apiResponse.Successful;
    }

    public async Task<IEnumerable<ClaimSetAgent>> GetAgentsAsync(
        int claimSetId,
        IEnumerable<int> claimSetProductIds,
        IEnumerable<int> claimSetProductCoverageIds)
    {
        // The result is built in a fixed order: agents for the claim set first, then agents for
        // each product in the order given, then agents for each coverage.
        var allAgents = new List<ClaimSetAgent>();

        // Region keys are the plain decimal ids from ToString and are not Hashids strings, unlike
        // the route ids elsewhere in this class.
        var claimSetAgents =
            await _regionService.
                GetRegionAgentsAsync(
                    BusinessRegion.ClaimSet,
                    claimSetId.ToString());

        allAgents.AddRange(
            claimSetAgents.Select(s => new ClaimSetAgent(s)));

        // Calls are awaited one at a time. With 2 product ids and 3 coverage ids this method makes
        // 1 + 2 + 3 = 6 region calls; with empty lists it returns only the claim set agents.
        foreach (var claimSetProductId in claimSetProductIds)
        {
            var claimSetProductAgents =
                await _regionService.
                    GetRegionAgentsAsync(
                        BusinessRegion.ClaimSetProduct,
                        claimSetProductId.ToString());

            allAgents.AddRange(
                claimSetProductAgents.Select(s => new ClaimSetAgent(s)));
        }

        foreach (var productCoverageId in claimSetProductCoverageIds)
        {
            var coverageAgents =
                await _regionService.
                    GetRegionAgentsAsync(
                        BusinessRegion.ClaimSetProductCoverage,
                        productCoverageId.ToString());
            allAgents.AddRange(
                coverageAgents.Select(s => new ClaimSetAgent(s)));
        }

        // Nothing is deduplicated, so an agent returned for several regions appears once per
        // region.
        return allAgents;
    }
}
