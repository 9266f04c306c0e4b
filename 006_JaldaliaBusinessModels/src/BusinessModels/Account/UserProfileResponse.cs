namespace Jaldalia.Business.Models.BusinessModels.Account;

/// <summary>
/// Outcome of saving a profile. Profile is the profile as saved and may be null when the save
/// failed.
/// </summary>
public class UserProfileResponse
{
    public bool IsSuccess { get; set; }

    public string? Message { get; set; }

    public Profile? Profile { get; set; }
}
