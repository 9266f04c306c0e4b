/*
 * Sends anyone who opens the root URL on to another page: /Index for a user who is not
 * authenticated, and /Claims otherwise. The component renders no markup of its own.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Route("/")]
    public class AutoRedirect : ComponentBase
    {
        [Inject]
        private NavigationManager _navManager { get; set; }

        [CascadingParameter]
        public Task<AuthenticationState>? AuthState { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Without a cascaded authentication state, no navigation happens and the root page
            // stays empty.
            if (AuthState is not null)
            {
                var state = await AuthState;
                // Only an explicit false goes to /Index. A missing Identity makes the comparison
                // null == false, which is false, so that case lands on /Claims along with
                // signed-in users.
                if (state.User.Identity?.IsAuthenticated == false)
                {
                    _navManager.NavigateTo("/Index", replace: false, forceLoad: false);
                }
                else
                {
                    _navManager.NavigateTo("/Claims", replace: false, forceLoad: false);
                }
            }

            await base.OnInitializedAsync();
        }
    }
}
