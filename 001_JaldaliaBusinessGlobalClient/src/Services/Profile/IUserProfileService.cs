/*
 * Reads and saves the account profile; as an IServiceMarker, its concrete classes in this assembly
 * also receive a transient registration.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Global.Client.Services.Profile;

public interface IUserProfileService : IServiceMarker
{
	Task<Models.BusinessModels.Account.Profile> GetProfileAsync();
	Task<UserProfileResponse> SetProfileAsync(Models.BusinessModels.Account.Profile profile);
}
