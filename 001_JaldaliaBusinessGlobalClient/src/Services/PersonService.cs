using HashidsNet;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Person lookup on the authorized client. The person id is Hashids-encoded in the route.
/// </summary>
public class PersonService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask,
    Task<IHashids> hashidsTask)
        : BaseService(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask),
          IServiceMarker
{
    private readonly Task<IHashids> _hashidsTask = hashidsTask;

    /// <summary>
    /// Null means the call failed.
    /// </summary>
    public async Task<Person?> GetPersonAsync(int personId)
    {
        var hashids = await _hashidsTask;
        var encodedPersonId = hashids.Encode(personId);

        var response = await Client.GetFromApiAsync<Person>($"/Person/{encodedPersonId}");

        return response.Successful ? response.Result : null;
    }
}
