/*
 * Examiner client for claim notes and their tasks. It loads one note, its attachments or every
 * note on a claim set, and updates, deletes or expires notes. Each method encodes its integer ids
 * with the shared Hashids instance and calls the base service's authorized Client. The read
 * methods return null when the response is not successful. The write methods return the API
 * response itself, so callers check its success flag.
 */
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.ComponentModels.Notes;
using Jaldalia.Business.Models.ResponseModels;
using ClaimSet = Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using RequestModels = Jaldalia.Business.Models.RequestModels;
using ResponseModels = Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.Services.Examiner;

public class NoteTaskService : BaseService, IServiceMarker
{
    /// <summary>
    /// Awaited at the start of every method; after the first completion each await yields the same
    /// instance at once.
    /// </summary>
    private readonly Task<IHashids> _hashids;
    public NoteTaskService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashids
    ) : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashids = hashids;
    }

    public async Task<ClaimantNoteResult?> GetClaimNoteData(
        int claimNoteId)
    {
        var hashids = await _hashids;
        var encodedClaimNoteId = hashids.Encode(claimNoteId);

        var apiResponse = await
            Client.GetFromApiAsync<ClaimantNoteResult>(
                $"/Examiner/NoteTask/{encodedClaimNoteId}");
        // The null-forgiving operator only silences the compiler, so a successful response whose
        // Result is null still returns null.
        if (apiResponse.Successful)
        {
            return apiResponse.Result!;
        }

        return null;
    }

    public async Task<IEnumerable<Attachment>?> GetClaimNoteAttachments(
        int claimSetId, int claimNoteId)
    {
        var hashids = await _hashids;

        var encodedClaimSetId = hashids.Encode(claimSetId);
        var encodedClaimNoteId = hashids.Encode(claimNoteId);
        // This route is under Document, not Examiner, and carries both the claim set id and the
        // note id.
        var apiResponse =  await 
            Client
                .GetFromApiAsync<List<Attachment>>(
                    $"Document/Claim/{encodedClaimSetId}/" +
                    $"Note/{encodedClaimNoteId}/Files");

        if(apiResponse.Successful)
        {
            return apiResponse.Result!;
        }

        return null;
    }

    public async Task<List<ClaimantProductNoteTaskRender>?> GetNotesAsync(
        int claimSetId)
    {
        var hashids = await _hashids;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse =
            await Client
                .GetFromApiAsync<
                    List<ClaimantProductNoteTaskRender>>(
                    "Examiner/NoteTask/ClaimSet/" +
                    $"{encodedClaimSetId}");

        return apiResponse.Successful
            ? apiResponse.Result
            : null;
    }

    /// <summary>
    /// Only ClaimantNoteId is read from the note object; everything else in it is ignored.
    /// </summary>
    public async Task<ApiResponse> DeleteNote(
        ClaimantNoteResult claimNoteData,
        int claimSetId)
    {
        var hashids = await _hashids;
        var encodedClaimSetId = hashids.Encode(claimSetId);
        var encodedClaimNoteId =
            hashids.Encode(claimNoteData.ClaimantNoteId);

        return await Client.DeleteToApiAsync(
            $"/Examiner/NoteTask/Claim/{encodedClaimSetId}/NoteTask/" +
            $"{encodedClaimNoteId}");
    }


    /// <summary>
    /// The route's last segment is the encoded claimant carrier product id, not a note id; the note
    /// itself travels in the request body.
    /// </summary>
    public async Task<ApiResponse> UpdateNote(
        RequestModels.Examiner.ClaimSet.ClaimSetNote claimSetNote,
        int claimSetId,
        int claimantCarrierProductId)
    {
        var hashids = await _hashids;
        var encodedClaimSetId = hashids.Encode(claimSetId);
        var encodedClaimantCarrierProductId =
            hashids.Encode(claimantCarrierProductId);

        return await Client.PutToApiAsync(
            $"/Examiner/NoteTask/Claim/{encodedClaimSetId}/Note/" +
            $"{encodedClaimantCarrierProductId}",
            claimSetNote);
    }

    /// <summary>
    /// Posts an empty object because the route alone says to expire the task. The second encoded
    /// value is the note id.
    /// </summary>
    public async Task<IApiResponse> ExpireTask(
        int claimantNoteId,
        int claimSetId)
    {
        // The parameters come note first, but the route puts the claim set id before the note id.
        var hashids = await _hashids;
        var encodedClaimSetId = hashids.Encode(claimSetId);
        var encodedClaimantNoteId =
            hashids.Encode(claimantNoteId);
        return await Client.PostToApiAsync(
            $"/Examiner/NoteTask/Claim/{encodedClaimSetId}/" +
            $"NoteTask/{encodedClaimantNoteId}/Expire", new { });
    }
}
