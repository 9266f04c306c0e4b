/*
 * Posts message archive/read actions and page-tracking data to the account API through the
 * authorized named HTTP client, and fetches the current message list. Integer ids are turned into
 * Hashids strings before they go into the URL path, so each id-taking call first awaits the shared
 * hashids task. Callers get a success flag back, or the messages, or null when the fetch fails.
 */
using System.Net.Http.Json;
using HashidsNet;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.RequestModels;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.Services
{
    public class AccountService(IHttpClientFactory clientFactory, Task<ClientApplicationInformation> applicationTask, Task<IHashids> hashidsTask) : BaseService(clientFactory, HttpClientNames.Authorized, applicationTask), IServiceMarker
    {
        private readonly Task<IHashids> _hashidsTask = hashidsTask;

        public async Task<bool> ArchiveMessageAsync(int messageId)
        {
            // Awaiting the injected task on every call makes the first call wait until the encoder
            // is ready; once that task has completed, later awaits return at once.
            var hash = await _hashidsTask;

            var encodedMessageId = hash.Encode(messageId);

            // The body is null and only the status code is read, so any response content is
            // ignored.
            var result = await Client.PostAsync($"/Account/Message/{encodedMessageId}/Archive", null);

            return result.IsSuccessStatusCode;
        }

        public async Task<bool> ReadMessageAsync(int messageId)
        {
            var hash = await _hashidsTask;

            var encodedMessageId = hash.Encode(messageId);

            var result = await Client.PostAsync($"/Account/Message/{encodedMessageId}/Read", null);

            return result.IsSuccessStatusCode;
        }

        public async Task<IEnumerable<AccountMessage>?> GetMessagesAsync()
        {
            // The filter values, including the literal text isRead=null, are sent as query text
            // exactly as written.
            var response = await Client.GetFromApiAsync<AccountMessage[]>("/Account/Messages?isRead=null&deleted=false&archived=false");

            if (response.Successful)
            {
                return response.Result;
            }

            // Null rather than an empty sequence marks a failed request, so callers can tell
            // failure apart from having no messages.
            return null;
        }

        public async Task<bool> TrackPageAsync(int claimSetId, TrackPageRequest request)
        {
            var hash = await _hashidsTask;

            var encodedClaimSetId = hash.Encode(claimSetId);
            var result = await Client.PostToApiAsync($"/Account/{encodedClaimSetId}/TrackPage", request);

            return result.Successful;
        }
    }
}
