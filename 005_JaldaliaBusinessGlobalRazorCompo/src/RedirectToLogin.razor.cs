/*
 * Sends an unauthenticated user to the login page once, when the component initializes. An
 * authenticated user sees no effect.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class RedirectToLogin : ComponentBase
    {
        #region dependency injections

        [Inject] private ILogger<RedirectToLogin> _logger { get; set; }
        [Inject] private AuthenticationStateProvider _authenticationStateProvider { get; set; }
        [Inject] private NavigationManager _navigation { get; set; }

        #endregion


        protected override async System.Threading.Tasks.Task OnInitializedAsync()
        {
            var authState = await _authenticationStateProvider.GetAuthenticationStateAsync();
            // A missing Identity counts as not authenticated. The relative path resolves against
            // the app's base URI.
            if (!(authState.User.Identity?.IsAuthenticated ?? false))
                _navigation.NavigateTo("authentication/login"); 

        }

    }
}
