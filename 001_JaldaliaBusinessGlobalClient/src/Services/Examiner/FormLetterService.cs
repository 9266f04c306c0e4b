using System.Net.Http.Json;
using Jaldalia.Business.Models.RequestModels.Examiner;
using ResponseModels = Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.Services.Examiner;

/// <summary>
/// Examiner form letter calls. Task type and form letter ids are configuration ids and go into
/// routes unencoded, like manual letter template ids.
/// </summary>
public class FormLetterService : BaseService, IServiceMarker
{
    public FormLetterService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
    }

    /// <summary>
    /// The form letters offered for a life waiver task type, keyed by form letter id. Null means
    /// the call failed.
    /// </summary>
    public async Task<ResponseModels.FormLetterListResponse?> GetTaskFormLettersAsync(
        int lifeWaiverTaskId)
    {
        var apiResponse = await Client
            .GetFromApiAsync<ResponseModels.FormLetterListResponse>(
                $"Examiner/FormLetter/Task/{lifeWaiverTaskId}");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    /// <summary>
    /// The letter with its layouts and input fields. Null means the call failed.
    /// </summary>
    public async Task<ResponseModels.FormLetter?> GetFormLetterDetailsAsync(
        int formLetterId)
    {
        var apiResponse = await Client
            .GetFromApiAsync<ResponseModels.FormLetter>(
                $"Examiner/FormLetter/{formLetterId}");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    /// <summary>
    /// Posts with the raw HttpClient instead of the API wrapper, because the body is PDF bytes and
    /// not JSON. A non-success status gives null.
    /// </summary>
    public async Task<byte[]?> GetPreviewRenderedPdfBytes(
        CreateFormLetterRequest request)
    {
        var apiResponse = await Client.PostAsJsonAsync(
            "/Examiner/FormLetter/Render",
            request);

        if (!apiResponse.IsSuccessStatusCode)
        {
            return null;
        }

        return await apiResponse.Content.ReadAsByteArrayAsync();
    }
}
