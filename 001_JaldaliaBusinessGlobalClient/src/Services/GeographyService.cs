using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Country and state/province lookups. Uses the unauthorized client, because the country and
/// state inputs also appear on dynamic forms that are filled in before sign-in. Null means the
/// call failed.
/// </summary>
public class GeographyService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask)
        : BaseService(
            clientFactory,
            HttpClientNames.Unauthorized,
            applicationTask),
          IServiceMarker
{
    public async Task<IEnumerable<CountryDetail>?> GetCountryDetailsAsync()
    {
        var response = await Client.GetFromApiAsync<CountryDetail[]>("Geography/Countries");

        return response.Successful ? response.Result : null;
    }

    /// <summary>
    /// Returns the states, provinces and regions of every country in one list.
    /// </summary>
    public async Task<IEnumerable<StateProvinceRegionDetail>?> GetStateProvinceDetailsAsync()
    {
        var response = await Client.GetFromApiAsync<StateProvinceRegionDetail[]>("Geography/StateProvinces");

        return response.Successful ? response.Result : null;
    }
}
