/*
 * Greets the signed-in user with "Welcome" and their name inside an AuthorizeView, so the greeting
 * only renders for authorized users. It can optionally show the messages icon. The name is read
 * once at initialization from the first claim whose type matches "fullname" ignoring case, falling
 * back to DefaultName.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global;

namespace Jaldalia.Business.Global.RazorComponents;

public class Salutation : ComponentBase
{
    [Parameter]
    public string CssClass { get; set; }

    [Parameter]
    public string DefaultName { get; set; } = string.Empty;
    
    /// <summary>
    /// When true, MessagesIcon renders inside the greeting block after the message.
    /// </summary>
    [Parameter]
    public bool ShowAccountMesages { get; set; }

    private string _fullName;

    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<AuthorizeView>(0);
        __builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>) ((context) => (__builder2) =>
        {
            __builder2.OpenElement(2, "div");
            __builder2.AddAttribute(3, "class", "salutation " + CssClass);
            __builder2.AddAttribute(4, "style", "background: url(images/dotted-bg.svg)");
            __builder2.AddAttribute(5, "b-shz8y695xe");
            __builder2.OpenElement(6, "p");
            __builder2.AddAttribute(7, "class", "salutation-msg");
            __builder2.AddAttribute(8, "b-shz8y695xe");
            __builder2.AddContent(9, "Welcome ");
            // Null until OnInitializedAsync has set it; null content adds no text, so an earlier
            // render shows the greeting without a name.
            __builder2.AddContent(10, _fullName);
            __builder2.AddContent(11, "!");
            __builder2.CloseElement();
            if (ShowAccountMesages)
            {
                __builder2.OpenComponent<MessagesIcon>(12);
                __builder2.CloseComponent();
            }
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();

        // The claim type is compared ignoring case, so "FullName" also matches; the first matching
        // claim wins.
        var claim = authState.User.Claims.FirstOrDefault(f => f.Type.Equals("fullname", StringComparison.OrdinalIgnoreCase));

        // A missing claim, or one with a null value, falls back to DefaultName, which the parent
        // can set.
        if (claim?.Value is null)
        {
            _fullName = DefaultName;
            return;
        }

        _fullName = claim.Value;
    }
}
