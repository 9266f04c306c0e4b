/*
 * Backs the profile editing screen with an IUserProfileService rather than the Fluxor store.
 * InitAsync fetches the profile, and ApplyProfile splits it into separate editable objects for
 * name, email and phone, address, and preferences. Each SaveX method copies one of those objects
 * back onto Profile and then calls Save, which sends the whole Profile. Save reports the outcome
 * through OnUpdateComplete as a success flag and a message. It rebuilds the sections from any
 * profile the server returns and finally raises OnChange so the view re-renders.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Profile;
using Jaldalia.Business.Models.BusinessModels.Account;
using Telerik.DataSource.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels.Profile;

public class ProfileViewModel : IProfileViewModel
{
    public bool IsUpdating { get; set; }
    public Action<bool, string> OnUpdateComplete { get; set; }
    public Action OnChange { get; set; }
    public Jaldalia.Business.Models.BusinessModels.Account.Profile Profile { get; set; } = new();
    public Jaldalia.Business.Models.BusinessModels.Account.ProfileName ProfileName { get; set; } = new();
    public Jaldalia.Business.Models.BusinessModels.Account.AccountAddress AccountAddress { get; set; } = new();
    public Jaldalia.Business.Models.BusinessModels.Account.ProfileEmailPhone ProfileEmailPhone { get; set; } = new();
    /// <summary>
    /// Until a profile is applied, the preferences start with empty lists and all three
    /// availability flags false.
    /// </summary>
    public Jaldalia.Business.Models.BusinessModels.Account.ProfilePreferences ProfilePreferences { get; set; }
        = new(new List<NotificationPreference>(), new List<CommunicationPreference>(), false, false, false);
    
    public bool IsLoaded { get; set; }
    public bool IsLoading { get; set; }
    
    private readonly ILogger<ProfileViewModel> _logger;
    private readonly IUserProfileService _userProfileService;

    public ProfileViewModel(ILogger<ProfileViewModel> logger, IUserProfileService userProfileService)
    {
        _logger = logger;
        _userProfileService = userProfileService;
    }

    /// <summary>
    /// A null profile or any exception returns false without raising OnChange, and the section
    /// objects keep their previous contents.
    /// </summary>
    public async Task<bool> InitAsync()
    {
        try
        {
            var profile = await _userProfileService.GetProfileAsync();
            if (profile is null) return false;

            ApplyProfile(profile);
            OnChange?.Invoke();
            return true;
        }
        catch (Exception e)
        {
            return false;
        }
    }

    /// <summary>
    /// Reloading from the service discards unsaved edits in the section objects. This only happens
    /// if the fetch succeeds, because InitAsync leaves them untouched on failure.
    /// </summary>
    public async Task OnCancel()
    {
        await InitAsync();
    }

    /// <summary>
    /// Each call creates fresh section objects, so editing a section does not alter Profile until
    /// the matching SaveX copies it back.
    /// </summary>
    private void ApplyProfile(Jaldalia.Business.Models.BusinessModels.Account.Profile profile)
    {
        Profile = profile; // Keep the reference up-to-date
        ProfileName = new ProfileName
        {
            FirstName = profile.FirstName,
            LastName = profile.LastName
        };

        ProfileEmailPhone = new ProfileEmailPhone()
        {
            EmailAddress = profile.EmailAddress,
            MobileNumber = profile.MobileNumber,
            PhoneNumber = profile.PhoneNumber
        };

        AccountAddress = new AccountAddress()
        {
            Address1 = profile.Address1,
            Address2 = profile.Address2,
            Address3 = profile.Address3,
            City = profile.City,
            State = profile.State,
            ZipCode = profile.ZipCode,
            Country = profile.Country,
            IsForeign = profile.IsForeign
        };

        // The three flags record whether the profile has a mobile number, an email address and a
        // first address line. The preferences UI can then tell which channels are available.
        ProfilePreferences = new ProfilePreferences(profile.NotificationPreferences, profile.CommunicationPreferences, profile.MobileNumber.HasValue(), profile.EmailAddress.HasValue(), profile.Address1.HasValue());
    }

    /// <summary>
    /// Save always sends the whole Profile, including any changes to sections other than the one
    /// being saved.
    /// </summary>
    public async Task Save()
    {
        try
        {
            IsUpdating = true;
            var response = await _userProfileService.SetProfileAsync(Profile);

            // A null response takes the else branch, so OnUpdateComplete receives false and a null
            // message.
            if (response?.IsSuccess == true)
                OnUpdateComplete?.Invoke(true, "Profile Updated Successfully.");
            else
                OnUpdateComplete?.Invoke(false, response?.Message);

            // The server's copy is applied even when the save failed, whenever the response
            // carries a profile.
            if (response?.Profile is not null)
                ApplyProfile(response.Profile);
        }
        catch (Exception e)
        {
            _logger.LogError(e, e.Message);
            OnUpdateComplete?.Invoke(false, "An error occurred.");
        }
        finally
        {
            // The finally block runs after OnUpdateComplete, so the callback still sees IsUpdating
            // true. OnChange then fires once with the cleared flag.
            IsUpdating = false;
            OnChange?.Invoke();
        }

    }
    public async Task SaveName()
    {
        // Unlike the other section saves, the name fields are copied without replacing null with
        // an empty string.
        Profile.FirstName = ProfileName.FirstName;
        Profile.LastName = ProfileName.LastName;
        await Save();
    }
    public async Task SaveAddress()
    {
        // Each null address field is stored as an empty string. For example, an unset Address3 is
        // sent as "" rather than null.
        Profile.Address1 = AccountAddress.Address1 ?? string.Empty;
        Profile.Address2 = AccountAddress.Address2 ?? string.Empty;
        Profile.Address3 = AccountAddress.Address3 ?? string.Empty;
        Profile.City = AccountAddress.City ?? string.Empty;
        Profile.State = AccountAddress.State ?? string.Empty;
        Profile.ZipCode = AccountAddress.ZipCode ?? string.Empty;
        Profile.Country = AccountAddress.Country ?? string.Empty;
        await Save();
    }
    public async Task SaveEmailPhone()
    {
        Profile.EmailAddress = ProfileEmailPhone.EmailAddress ?? string.Empty;
        Profile.PhoneNumber = ProfileEmailPhone.PhoneNumber ?? string.Empty;
        Profile.MobileNumber = ProfileEmailPhone.MobileNumber ?? string.Empty;
        await Save();
    }

    public async Task SavePreferences()
    {
        // Only the two preference lists are copied back. The availability flags are derived in
        // ApplyProfile and are never sent.
        Profile.NotificationPreferences = ProfilePreferences.NotificationPreferences;
        Profile.CommunicationPreferences = ProfilePreferences.CommunicationPreferences;
        await Save();
    }
}
