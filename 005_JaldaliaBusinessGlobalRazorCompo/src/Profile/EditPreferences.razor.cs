/*
 * Lets the user edit profile preferences through a Fluxor store. On start the component subscribes
 * to profile state changes and dispatches GetProfile, and each state change rebuilds the edit
 * context and its message store around the profile now held in the store. ValidateData first
 * clears old messages, then applies the communication and notification rules in order and stops at
 * the first one that fails. Only when all of them pass and the context's own validation succeeds
 * does it dispatch UpdateProfile, with callbacks that show a success or an error notification.
 * Dispose detaches the state handler.
 */
using System.Net.Http.Json;

using Fluxor;
using Fluxor.Blazor.Web.Components;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using Jaldalia.Business.Global.Client.Store.Profiles;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents.Profile;

public partial class EditPreferences : FluxorComponent
{
    private bool commPrefsAreValid;
    private EditContext _updateProfileEditContext;
    private ValidationMessageStore _validationMessageStore;

    /// <summary>
    /// Both classes read IsUpdating on every render, so the markup can show an active spinner while
    /// an update is in flight.
    /// </summary>
    private string ShowClass => _profileState.Value.IsUpdating ? "active" : string.Empty;
    private string SpinClass => _profileState.Value.IsUpdating ? "spin" : string.Empty;

    [Inject]
    IFtNotification NotificationComponent { get; set; }

    [Inject]
    IState<ProfileState> _profileState { get; set; }

    [Inject]
    IDispatcher _dispatcher { get; set; }

    [Inject]
    IHttpClientFactory _clientFactory { get; set; }

    /// <summary>
    /// Reads through to the store on each access, so the profile submitted is whichever one the
    /// state holds when UpdateProfile runs.
    /// </summary>
    private Business.Models.BusinessModels.Account.Profile profileSubmission => _profileState.Value.Profile;

    private async Task UpdateProfile()
    {
        // The two delegates go to the UpdateProfile action as its success and failure callbacks.
        // The method returns as soon as the action is dispatched and does not wait for the
        // outcome.
        _dispatcher.Dispatch(new UpdateProfile(
            profileSubmission,
            delegate
            {
                NotificationComponent?.Show(new Telerik.Blazor.Components.NotificationModel
                {
                    Text = "Preferences Updated Successfully",
                    ThemeColor = "success"
                });
            },
            delegate
            {
                NotificationComponent?.Show(new Telerik.Blazor.Components.NotificationModel
                {
                    Text = "Preferences Update Failed",
                    ThemeColor = "error"
                });
            }));

        await Task.CompletedTask;
    }

    private async Task ValidateData(EditContext obj)
    {
        // Cleared first so messages from an earlier submit don't linger; each rule below adds at
        // most one message, notifies, and returns.
        _validationMessageStore.Clear();

        if (obj.Model is Business.Models.BusinessModels.Account.Profile profile)
        {
            var allOff = profile.CommunicationPreferences.All(a => a.Enabled == false);

            // With one preference that is disabled this check passes, while two disabled
            // preferences fail it.
            if (profile.CommunicationPreferences.Count > 1 && allOff)
            {
                _validationMessageStore.Add(_updateProfileEditContext.Field("nt_NotSelected"), "At least one Communication preference is required.");
                obj.NotifyValidationStateChanged();
                return;
            }

            // Any enabled channel labelled Email, in any letter case, needs an email address that
            // has content.
            if (profile.NotificationPreferences.Any(a => "Email".Equals(a.NotificationChannelLabel, StringComparison.OrdinalIgnoreCase) && a.Enabled && !profile.EmailAddress.HasContent()))
            {
                _validationMessageStore.Add(_updateProfileEditContext.Field("nt_" + profile.EmailAddress), "You must have an Email Address to receive email messages. You can add an email address by editing your Profile.");
                obj.NotifyValidationStateChanged();
                return;
            }

            if (profile.NotificationPreferences.Any(a => "Text".Equals(a.NotificationChannelLabel, StringComparison.OrdinalIgnoreCase) && a.Enabled && !profile.MobileNumber.HasContent()))
            {
                _validationMessageStore.Add(_updateProfileEditContext.Field("nt_" + profile.EmailAddress), "You must have a Mobile Number to receive text messages. You can add this number by editing your Profile.");
                obj.NotifyValidationStateChanged();
                return;
            }

            // Runs the context's own validators only after the custom rules pass; the update is
            // dispatched only if this also succeeds.
            if (obj.Validate())
            {
                await UpdateProfile();
            }
        }
    }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        // Requests the profile as the page starts, after the handler is attached, so the GetProfile
        // reducer's state change builds the form context before the first render.
        _profileState.StateChanged += OnProfileStateChanged;
        _dispatcher.Dispatch(new GetProfile());

        base.OnInitialized();
    }

    private void OnProfileStateChanged(object sender, EventArgs e)
    {
        // The context is built anew on each state change so the form binds to the profile instance
        // now in the store. The message store is tied to its context, so it must be recreated
        // along with it.
        _updateProfileEditContext = new EditContext(_profileState.Value.Profile);
        _validationMessageStore = new ValidationMessageStore(_updateProfileEditContext);
    }

    /// <summary>
    /// Removes the handler from the shared profile state, so a page left behind is not kept or
    /// called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        _profileState.StateChanged -= OnProfileStateChanged;
        base.Dispose(disposing);
    }
}
