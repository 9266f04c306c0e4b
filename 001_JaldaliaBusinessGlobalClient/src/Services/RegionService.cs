using HashidsNet;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Agent;
using Jaldalia.Business.Models.BusinessModels.Payment;
using Jaldalia.Business.Models.BusinessModels.Region;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Models.ResponseModels.Agent;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Region calls on the authorized client. Callers pass the raw region key (for example a claim
/// set id as a string); it is Hashids hex-encoded here before it goes into the route, the same
/// way the region field and service-control components build their routes.
/// </summary>
public class RegionService : BaseService, IServiceMarker
{
    private readonly Task<IHashids> _hashidsTask;

    public RegionService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashidsTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashidsTask = hashidsTask;
    }

    /// <summary>
    /// Gives an empty list on failure, because callers select over the result without a null
    /// check.
    /// </summary>
    public async Task<IEnumerable<OrganizationAgent>> GetRegionAgentsAsync(
        BusinessRegion region,
        string regionKey)
    {
        var encodedRegionKey = (await _hashidsTask).EncodeHex(regionKey);

        var apiResponse = await Client.GetFromApiAsync<OrganizationAgent[]>(
            $"Region/{region.Value}/Key/{encodedRegionKey}/Agents");

        return apiResponse.Successful && apiResponse.Result != null
            ? apiResponse.Result
            : [];
    }

    /// <summary>
    /// The organization type, for example Agency, is chosen by the caller. An empty list means the
    /// call failed or the region has none.
    /// </summary>
    public async Task<IEnumerable<TOrganization>> GetRegionOrganizationsAsync<TOrganization>(
        int regionId,
        string regionKey)
        where TOrganization : Organization
    {
        var encodedRegionKey = (await _hashidsTask).EncodeHex(regionKey);

        var apiResponse = await Client.GetFromApiAsync<TOrganization[]>(
            $"Region/{regionId}/Key/{encodedRegionKey}/Organizations");

        return apiResponse.Successful && apiResponse.Result != null
            ? apiResponse.Result
            : [];
    }

    /// <summary>
    /// Value options do not depend on a region key. The whole response is returned, so the caller
    /// checks Successful itself.
    /// </summary>
    public Task<IApiResponse<RegionFieldValueOption[]>> GetRegionFieldValueOptionsAsync(
        int regionId,
        int fieldId)
    {
        return Client.GetFromApiAsync<RegionFieldValueOption[]>(
            $"Region/{regionId}/Field/{fieldId}/ValueOptions");
    }

    public async Task<IEnumerable<RegionPayment>?> GetRegionPaymentsAsync(
        int regionId,
        string regionKey)
    {
        var encodedRegionKey = (await _hashidsTask).EncodeHex(regionKey);

        var apiResponse = await Client.GetFromApiAsync<RegionPayment[]>(
            $"Region/{regionId}/Key/{encodedRegionKey}/Payments");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    /// <summary>
    /// Never returns null: on failure the response is empty (both lists null), because the caller
    /// reads its lists straight away.
    /// </summary>
    public async Task<RegionDocumentsResponse> GetDocumentsAsync(
        int regionId,
        string regionKey,
        bool includeArchived,
        bool includeAttachments)
    {
        var encodedRegionKey = (await _hashidsTask).EncodeHex(regionKey);

        var apiResponse = await Client.GetFromApiAsync<RegionDocumentsResponse>(
            $"Region/{regionId}/Key/{encodedRegionKey}/Documents" +
            $"?includeArchived={includeArchived}&includeAttachments={includeAttachments}");

        return apiResponse.Successful && apiResponse.Result != null
            ? apiResponse.Result
            : new RegionDocumentsResponse();
    }

    /// <summary>
    /// Reads the same route that the region field editor posts its changes to. Null means failure.
    /// </summary>
    public async Task<List<TRegionField>?> GetRegionFieldsAsync<TRegionField>(
        int regionId,
        string regionKey)
        where TRegionField : RegionField
    {
        var encodedRegionKey = (await _hashidsTask).EncodeHex(regionKey);

        var apiResponse = await Client.GetFromApiAsync<List<TRegionField>>(
            $"Region/{regionId}/Key/{encodedRegionKey}/Fields");

        return apiResponse.Successful ? apiResponse.Result : null;
    }
}
