/*
 * Examiner client for manual letters on a claim. It lists, loads, saves and deletes letters,
 * fetches letter templates and document-tracking defaults, and renders a letter to PDF bytes.
 * Entity ids are Hashids-encoded for the route, but the template id and the default task id go
 * into the URL unencoded. Most reads return null on failure. DeleteManualLetter and
 * SaveManualLetterAsync instead return the raw or wrapped response, so the caller must check
 * success itself.
 */
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Models.RequestModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using System.Net.Http.Json;
using RequestModels = Jaldalia.Business.Models.RequestModels;
using BusinessModels = Jaldalia.Business.Models.BusinessModels;
using ResponseModels = Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.Services.Examiner;

public class ManualLetterService : BaseService, IServiceMarker
{
    /// <summary>
    /// A task completes only once, so awaiting it on every call returns the same Hashids instance
    /// after the first wait.
    /// </summary>
    private readonly Task<IHashids> _hashids;

    public ManualLetterService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashids
    ) : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashids = hashids;
    }

    public async Task<List<ResponseModels.ClaimManualLetterResponse>?>
        GetManualLettersAsync(int claimSetId)
    {
        var hashids = await _hashids;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        // The claim set id is placed under the Claim segment of the route.
        var apiResponse = await Client
            .GetFromApiAsync<
                List<ResponseModels.ClaimManualLetterResponse>>(
                $"Examiner/Claim/{encodedClaimSetId}/" +
                "ClaimSetManualLetters");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    public async Task<byte[]?> GetPdfBytesForManualLetter(
        BusinessModels.ManualLetter letter)
    {
        // Uses PostAsJsonAsync directly instead of the API helpers because the response body is
        // the rendered file, read as raw bytes and not deserialized.
        var apiResponse = await Client.PostAsJsonAsync(
            "/Examiner/ManualLetter/Render",
            letter);

        if (!apiResponse.IsSuccessStatusCode)
        {
            return null;
        }

        return await apiResponse.Content.ReadAsByteArrayAsync();
    }

    /// <summary>
    /// The parameters are letter first, but the route puts the claimant before the letter. The
    /// returned message is passed back unchecked, so the caller reads its status.
    /// </summary>
    public async Task<HttpResponseMessage?> DeleteManualLetter(
        int letterId,
        int claimantId)
    {
        var hashids = await _hashids;
        var encodedLetterId = hashids?.Encode(letterId);
        var encodedClaimantId = hashids?.Encode(claimantId);

        return await Client.DeleteAsync(
                       $"/Examiner/Claimant/{encodedClaimantId}" +
                       $"/ManualLetter/{encodedLetterId}");
    }

    public async Task<BusinessModels.ManualLetter?> GetManualLetterAsync(
        int claimantId,
        int manualLetterId
    )
    {
        var hashids = await _hashids;
        var encodedManualLetterId = hashids?.Encode(manualLetterId);
        var encodedClaimantId = hashids?.Encode(claimantId);

        // Same claimant-then-letter route shape as DeleteManualLetter, read with GET.
        var response = await Client
            .GetFromApiAsync<BusinessModels.ManualLetter>(
            $"/Examiner/Claimant/{encodedClaimantId}" +
            $"/ManualLetter/{encodedManualLetterId}"
        );

        // A successful response with a null result is treated the same as a failure.
        if (response.Successful && response.Result != null)
        {
        return response.Result;
        }

        return null;
    }

    public async Task<BusinessModels.ManualLetterTemplate?> GetManualLetterTemplateAsync(
        int claimantCarrierProductId,
        int templateId)
    {
        var hashids = await _hashids;
        // Only the claimant carrier product id is encoded; templateId is placed in the route as a
        // plain number.
        var encodedClaimantCarrierProductId =
            hashids.Encode(claimantCarrierProductId);
        var apiResponse = await
            Client.GetFromApiAsync<
            BusinessModels.ManualLetterTemplate>(
                $"/Examiner/Claim/" +
                $"{encodedClaimantCarrierProductId}" +
                $"/ManualLetter/Template/{templateId}"
            );

        if (apiResponse.Successful && apiResponse.Result != null)
        {
            return apiResponse.Result;
        }

        return null;
    }

    public async Task<List<InsuranceAgencyDocumentTrackingDefault>?>
        GetDocumentTrackingAsync(
            int claimantCarrierProductId,
            int? defaultTaskId)
    {
        var hashids = await _hashids;
        var encodedClaimantCarrierProductId =
            hashids.Encode(claimantCarrierProductId);
        string apiUrl = "Examiner/Claim/" +
                        $"{encodedClaimantCarrierProductId}" +
                        "/TaskDefaultTrackingItems";
        // Example: with defaultTaskId 12 the URL ends in TaskDefaultTrackingItems/12. If the id
        // fails IsValidId, including when it is null, the URL ends in
        // TaskDefaultTrackingItems?lifeWaiverTaskId=null, with null sent as literal text.
        if (defaultTaskId.IsValidId())
        {
            apiUrl = $"{apiUrl}/{defaultTaskId}";
        }
        else
        {
            apiUrl = $"{apiUrl}?lifeWaiverTaskId=null";
        }

        var apiResponse = await
            Client
                .GetFromApiAsync<List<InsuranceAgencyDocumentTrackingDefault>>(
                    apiUrl);
        if (apiResponse.Successful && apiResponse.Result != null)
        {
            return apiResponse.Result;
        }

        return null;
    }

    public async Task<ResponseModels.IApiResponse<int>>
        SaveManualLetterAsync(
            int claimantId,
            BusinessModels.ManualLetter letter)
    {
        // Both branches post to the same route, so the HTTP verb alone tells the API whether to
        // create or update.
        var encodedClaimantId = (await _hashids)?.Encode(claimantId);
        ResponseModels.IApiResponse<int> response;
        // A letter whose LifeWaiverLetterId passes IsValidId is treated as already saved and sent
        // with PUT; any other letter is created with POST.
        if (letter.LifeWaiverLetterId.IsValidId())
        {
            var request = new UpdateManualLetterRequest(letter);
            response =
                await Client
                    .PutToApiAsync
                    <UpdateManualLetterRequest,int>(
                        $"/Examiner/Claimant/{encodedClaimantId}" +
                        $"/ManualLetter",
                        request);
        }
        else
        {
            var request = new CreateManualLetterRequest(letter);
            response =
                await Client
                    .PostToApiAsync<CreateManualLetterRequest, int>(
                        $"/Examiner/Claimant/{encodedClaimantId}" +
                        $"/ManualLetter",
                        request);
        }

        // The response is returned without checking Successful, so the caller decides how to
        // handle failure and reads the returned int.
        return response;
    }
}
