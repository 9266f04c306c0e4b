using HashidsNet;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// System message calls on the authorized client. Message ids are Hashids-encoded in routes, as
/// for account messages.
/// </summary>
public class SystemMessageService(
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
    /// The messages not yet dismissed by the user. Gives an empty list on failure, because the
    /// caller filters the list later without a null check.
    /// </summary>
    public async Task<IEnumerable<SystemMessage>> GetNotifications()
    {
        var response = await Client.GetFromApiAsync<SystemMessage[]>("/SystemMessage/Notifications");

        return response.Successful && response.Result != null
            ? response.Result
            : [];
    }

    /// <summary>
    /// Returns false on a non-success status rather than throwing.
    /// </summary>
    public async Task<bool> Dismiss(int systemMessageId)
    {
        var hashids = await _hashidsTask;
        var encodedSystemMessageId = hashids.Encode(systemMessageId);

        var result = await Client.PostAsync($"/SystemMessage/{encodedSystemMessageId}/Dismiss", null);

        return result.IsSuccessStatusCode;
    }
}
