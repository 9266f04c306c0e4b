/*
 * Routes every /authentication/{action} URL to the framework's RemoteAuthenticatorView. The action
 * segment from the route is forwarded as that view's Action parameter, which selects the sign-in,
 * sign-out or callback step to run.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Pages
{
    [Route("/authentication/{action}")]
    public class Authentication : ComponentBase
    {
        [Parameter]
        public string Action { get; set; } = string.Empty;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RemoteAuthenticatorView>(0);
            builder.AddAttribute(1, "Action", Action);
            builder.CloseComponent();
        }
    }
}
