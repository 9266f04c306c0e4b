using Jaldalia.Business.Models.BusinessModels.Heartbeat;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Sprint CRUD for deployment scripts, on the Athena client like the other design-time calls. The
/// id for a delete goes raw in the "?id=" query.
/// </summary>
public class SprintService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask)
        : BaseService(
            clientFactory,
            HttpClientNames.AthenaUnauthorized,
            applicationTask),
          IServiceMarker
{
    /// <summary>
    /// Null means the call failed.
    /// </summary>
    public async Task<IEnumerable<Sprint>?> GetSprintsAsync()
    {
        var response = await Client.GetFromApiAsync<List<Sprint>>("Sprint");

        return response.Successful ? response.Result : null;
    }

    /// <summary>
    /// Returns the server's copy of the sprint, or null on failure.
    /// </summary>
    public async Task<Sprint?> CreateSprintAsync(Sprint sprint)
    {
        var response = await Client.PostToApiAsync<Sprint, Sprint>("Sprint", sprint);

        return response.Successful ? response.Result : null;
    }

    public async Task<bool> UpdateSprintAsync(Sprint sprint)
    {
        var response = await Client.PutToApiAsync("Sprint", sprint);

        return response.Successful;
    }

    public async Task<bool> DeleteSprintAsync(int sprintId)
    {
        var response = await Client.DeleteToApiAsync($"Sprint?id={sprintId}");

        return response.Successful;
    }
}
