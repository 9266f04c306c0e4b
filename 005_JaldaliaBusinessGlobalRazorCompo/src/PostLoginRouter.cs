/*
 * Decides where to send a user after sign-in. Unauthenticated users go to the login page.
 * Otherwise the route returned by the server's PostLoginRoute endpoint is used, with DefaultRoute
 * as the fallback. It all runs once in OnInitializedAsync. When no authentication state cascades
 * in, nothing navigates.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class PostLoginRouter : ComponentBase
    {
        [Parameter]
        public string DefaultRoute { get; set; } = "/Home";

        [CascadingParameter]
        public Task<AuthenticationState> AuthState { get; set; }

        protected async override Task OnInitializedAsync()
        {
            // Without a cascading authentication state there is nothing to decide, so the
            // component leaves the page as it is.
            if (AuthState == null) return;

            var authState = await AuthState;
            // With a null Identity this comparison is false, so only a user known to be
            // unauthenticated is sent to login. Anyone else goes on to the server call.
            if (authState.User.Identity?.IsAuthenticated == false)
            {
                _navManager.NavigateTo(uri: "/authentication/login");
                return; // Navigating away, so we may skip further positions
            }

            var response = await _clientFactory.CreateClient(HttpClientNames.Authorized)
                                               .GetAsync("PostLoginRoute");

            // A failed status code, or a route for which HasContent does not hold, falls through
            // to DefaultRoute.
            if (response.IsSuccessStatusCode)
            {
                var redirectRoute = await response.Content.ReadFromJsonAsync<string>();
                if (redirectRoute.HasContent())
                {
                    _navManager.NavigateTo(redirectRoute);
                    return; // Navigating away, so we may skip further positions
                }
            }

            _navManager.NavigateTo(DefaultRoute);
            await base.OnInitializedAsync();
        }

        #region dependency injections

        [Inject] private IHttpClientFactory _clientFactory { get; set; }
        [Inject] private NavigationManager _navManager { get; set; }

        #endregion
    }
}
