using AccountModels = Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Global.Client.Services.Profile;

/// <summary>
/// Reads and saves the signed-in user's profile on the same routes as the profile store effects.
/// Both methods return null when the call fails; the profile view model treats null as failure.
/// </summary>
public class UserProfileService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask)
        : BaseService(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask),
          IUserProfileService
{
    public async Task<AccountModels.Profile> GetProfileAsync()
    {
        var response = await Client.GetFromApiAsync<AccountModels.Profile>("/Account/Profile");

        return response.Successful ? response.Result : null!;
    }

    /// <summary>
    /// Expects the save outcome in the body (IsSuccess, Message and the saved Profile), bare or in
    /// an envelope. An empty success body cannot be read as a response and throws.
    /// </summary>
    public async Task<AccountModels.UserProfileResponse> SetProfileAsync(AccountModels.Profile profile)
    {
        var response = await Client.PostToApiAsync<AccountModels.Profile, AccountModels.UserProfileResponse>(
            "/Account/Profile", profile);

        return response.Successful ? response.Result : null!;
    }
}
