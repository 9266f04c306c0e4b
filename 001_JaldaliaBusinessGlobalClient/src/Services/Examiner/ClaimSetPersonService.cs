using HashidsNet;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.ExaminerModels;

namespace Jaldalia.Business.Global.Client.Services.Examiner;

/// <summary>
/// Examiner calls for the contacts (persons) of a claim set. The claim set id is Hashids-encoded
/// in the route.
/// </summary>
public class ClaimSetPersonService : BaseService, IServiceMarker
{
    private readonly Task<IHashids> _hashidsTask;

    public ClaimSetPersonService(
        IHttpClientFactory clientFactory,
        Task<ClientApplicationInformation> applicationTask,
        Task<IHashids> hashidsTask)
        : base(clientFactory, HttpClientNames.Authorized, applicationTask)
    {
        _hashidsTask = hashidsTask;
    }

    /// <summary>
    /// Null means the call failed, while an empty list means the claim set has no contacts.
    /// </summary>
    public async Task<IEnumerable<ClaimSetPerson>?> GetContacts(int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.GetFromApiAsync<ClaimSetPerson[]>(
            $"/Examiner/ClaimSet/{encodedClaimSetId}/Contacts");

        return apiResponse.Successful ? apiResponse.Result : null;
    }

    /// <summary>
    /// Returns only the success flag; the caller reloads the contact list itself.
    /// </summary>
    public async Task<bool> InsertContact(Contact contact, int claimSetId)
    {
        var hashids = await _hashidsTask;
        var encodedClaimSetId = hashids.Encode(claimSetId);

        var apiResponse = await Client.PostToApiAsync(
            $"/Examiner/ClaimSet/{encodedClaimSetId}/Contact",
            contact);

        return apiResponse.Successful;
    }
}
