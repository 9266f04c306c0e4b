/*
 * Keeps the signed-in account profile in a Fluxor feature state and syncs it with the
 * /Account/Profile API through an authorized HTTP client. Dispatching GetProfile first runs a
 * reducer that sets IsUpdating. The effect then fetches the profile and dispatches SetProfile with
 * either the fetched profile or the one already in state. UpdateProfile stores the edited profile
 * straight away with IsUpdating set, and its effect posts that profile. It then dispatches
 * SetProfile whatever the outcome before invoking OnSuccess or OnError. SetProfile is the only
 * action that clears IsUpdating, and it always sets IsLoaded.
 */
using System.Net.Http.Json;
using Fluxor;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities;

namespace Jaldalia.Business.Global.Client.Store.Profiles;

public record GetProfile();
public record SetProfile(Jaldalia.Business.Models.BusinessModels.Account.Profile Profile);
public record UpdateProfile(Jaldalia.Business.Models.BusinessModels.Account.Profile Profile, Action OnSuccess, Action OnError);

public class EffectGetProfile : Effect<GetProfile>
{
    private readonly IHttpClientFactory _clientFactory;
    private readonly IState<ProfileState> _profileState;

    public EffectGetProfile(IHttpClientFactory clientFactory, IState<ProfileState> profileState)
    {
        _clientFactory = clientFactory;
        _profileState = profileState;
    }

    public override async Task HandleAsync(GetProfile action, IDispatcher dispatcher)
    {
        // The named client resolves to whatever authorized configuration is registered under this
        // name elsewhere in the program.
        var client = _clientFactory.CreateClient(HttpClientNames.Authorized);
        var response = await client.GetFromApiAsync<Jaldalia.Business.Models.BusinessModels.Account.Profile>("/Account/Profile");

        // On failure the current profile is dispatched back, so the reducer still clears
        // IsUpdating and the UI leaves its busy state. IsLoaded also becomes true.
        if (response.Successful)
            dispatcher.Dispatch(new SetProfile(response.Result));
        else
            dispatcher.Dispatch(new SetProfile(_profileState.Value.Profile));
    }
}

public class EffectUpdateProfile : Effect<UpdateProfile>
{
    private readonly IHttpClientFactory _clientFactory;

    public EffectUpdateProfile(IHttpClientFactory clientFactory)
    {
        _clientFactory = clientFactory;
    }

    public override async Task HandleAsync(UpdateProfile action, IDispatcher dispatcher)
    {
        var client = _clientFactory.CreateClient(HttpClientNames.Authorized);

        // Only the HTTP status is checked here. The response body is not read, so state keeps the
        // profile that was sent rather than anything the server returns.
        var response = await client.PostAsJsonAsync("/Account/Profile", action.Profile);

        if (response.IsSuccessStatusCode)
        {
            dispatcher.Dispatch(new SetProfile(action.Profile));
            action.OnSuccess();
        }
        else
        {
            dispatcher.Dispatch(new SetProfile(action.Profile)); //unset the loading flag only
            action.OnError();
        }
    }
}

[FeatureState]
public record ProfileState
{
    public ProfileState()
    {
        Profile = new Jaldalia.Business.Models.BusinessModels.Account.Profile();
        IsLoaded = false;
    }

    /// <summary>
    /// Fluxor reducers return new instances through this constructor because every property is
    /// get-only.
    /// </summary>
    public ProfileState(Jaldalia.Business.Models.BusinessModels.Account.Profile profile, bool isUpdating, bool isLoaded)
    {
        Profile = profile;
        IsUpdating = isUpdating;
        IsLoaded = isLoaded;
    }

    public Jaldalia.Business.Models.BusinessModels.Account.Profile Profile { get; }

    public bool IsLoaded { get; }

    public bool IsUpdating { get; }
}

public static class Reducer
{
    [ReducerMethod]
    public static ProfileState OnSetProfile(ProfileState currentProfileState, SetProfile action)
    {
        return new ProfileState(action.Profile, isUpdating: false, isLoaded: true);
    }

    [ReducerMethod]
    public static ProfileState OnUpdateProfile(ProfileState currentProfileState, UpdateProfile action)
    {
        // The edited profile enters state before the POST completes. If the POST fails, it stays
        // there, because the effect re-dispatches the same profile.
        return new ProfileState(action.Profile, isUpdating: true, currentProfileState.IsLoaded);
    }

    [ReducerMethod(typeof(GetProfile))]
    public static ProfileState OnGetProfile(ProfileState currentProfileState)
    {
        // IsUpdating doubles as the busy flag during a fetch, while the previously held profile
        // stays visible until SetProfile arrives.
        return new ProfileState(currentProfileState.Profile, isUpdating: true, currentProfileState.IsLoaded);
    }
}
