/*
 * Builds the portal's navigation: a top row with the agency logo and a menu toggler, then a list
 * of links that depends on sign-in state, then the login control and a privacy-policy link.
 * OnInitializedAsync asks DynamicFormService, one call after another, whether three dynamic forms
 * exist, and the resulting flags decide whether the File A Claim, Report A Claim and Register
 * Account links appear. A single _collapseNavMenu flag drives both the menu's CSS class and the
 * toggler icon; clicks on the toggler or inside the menu flip it.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.RazorComponents;
using Jaldalia.Business.Global.RazorComponents.Profile;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Shared
{
    public class NavMenu : ComponentBase
    {
        /* NavMenu holds the upper information bar with links to pages such as claims and FAQ.
           The bar switches between authorized and unauthorized links depending on whether
           the user is logged in (the privacy policy is shared between both and always displays at the bottom);
           some links only show when the matching dynamic form exists. */
        [CascadingParameter] public InsuranceAgencyDetails InsuranceAgencyDetails { get; set; }
        /// <summary>
        /// Passed in by the enclosing layout, which captures its UserProfile only after a render,
        /// so this can be null; the profile item's click therefore calls through a
        /// null-conditional.
        /// </summary>
        [Parameter] public UserProfile Profile { get; set; }
        /// <summary>
        /// Queried only during initialization; the answers are kept in the three flags below and
        /// are not checked again on later renders.
        /// </summary>
        [Inject] private DynamicFormService DynamicFormService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private ILogger<App> Logger { get; set; }
        [Inject] private AuthenticationStateProvider AuthStateProvider { get; set; }

        /// <summary>
        /// Starts true, so the menu first renders collapsed with the "menu" icon.
        /// </summary>
        private bool _collapseNavMenu = true;
        /// <summary>
        /// These flags stay false until their checks complete, so the gated links are hidden on any
        /// render that happens while OnInitializedAsync is still awaiting.
        /// </summary>
        private bool _reportAClaimExists;
        private bool _fileClaimExists;
        private bool _accountRegistrationExists;

        protected override async Task OnInitializedAsync()
        {
            // The checks run one after another, each awaiting the previous one, so a slow lookup
            // delays the ones after it. This one passes two positional arguments; the other two
            // give the form name through the named formName argument.
            _reportAClaimExists = await DynamicFormService.DynamicFormExists("Zalnodex_ReportAClaim", "Life Claim Submission");
            _fileClaimExists = await DynamicFormService.DynamicFormExists("MiscDoc", formName: "FileClaim");
            _accountRegistrationExists = await DynamicFormService.DynamicFormExists("MiscDoc", formName: "AccountRegistration");
            await base.OnInitializedAsync();
        }

        private string? NavMenuCssClass => _collapseNavMenu ? "collapse" : null;
        /// <summary>
        /// The span uses a Material icon font, so this text picks the glyph: "menu" while
        /// collapsed, "close" while expanded.
        /// </summary>
        private string NavMenuIcon => _collapseNavMenu ? "menu" : "close";
        private void ToggleNavMenu() => _collapseNavMenu = !_collapseNavMenu;
        /// <summary>
        /// Set true by the profile item's mouseover and false by its mouseout, which swaps the
        /// profile icon from account_circle to settings while the pointer is over it.
        /// </summary>
        private bool IsHovering { get; set; }
        private string ProfileIcon => IsHovering ? "settings" : "account_circle";

        private void NavigateToClaims()
        {
            // Goes to the root, not straight to /Claims; the root page then redirects to /Index or
            // /Claims depending on whether the user is authenticated.
            NavigationManager.NavigateTo("/", replace: false, forceLoad: false);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "top-row");
            // A click anywhere in the top row, the logo included, navigates to the root.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateToClaims));
            builder.OpenComponent<AgencyLogo>(3);
            builder.CloseComponent();
            builder.OpenElement(4, "span");
            // The toggler sits inside the top row, so a click on it is kept from bubbling up and
            // triggering navigation to the root.
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleNavMenu));
            builder.AddEventStopPropagationAttribute(89, "onclick", true);
            builder.AddAttribute(6, "class", "material-icons-round navbar-toggler");
            builder.AddContent(7, NavMenuIcon);
            builder.CloseElement();
            builder.CloseElement();

            // Toggling navbar
            builder.OpenElement(8, "div");
            // Collapsed gives "menu-wrap collapse". Expanded, NavMenuCssClass is null and the
            // concatenation yields "menu-wrap " with a trailing space.
            builder.AddAttribute(9, "class", "menu-wrap " + NavMenuCssClass);
            // Any click inside the menu, a link included, flips the flag, so choosing a link from
            // the expanded menu collapses it again.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleNavMenu));
            builder.OpenElement(11, "ul");
            builder.AddAttribute(12, "class", "nav flex-column");

            // AuthorizeView shows the Authorized fragment to a signed-in user and NotAuthorized
            // otherwise; the login item and privacy link added after it render in both cases.
            builder.OpenComponent<AuthorizeView>(13);
            builder.AddAttribute(14, "Authorized", (RenderFragment<AuthenticationState>)(context => authorizedBuilder =>
            {
                if (_fileClaimExists)
                {
                    // File A Claim
                    authorizedBuilder.OpenElement(15, "li");
                    authorizedBuilder.AddAttribute(16, "class", "nav-item");
                    authorizedBuilder.OpenComponent<NavLink>(17);
                    authorizedBuilder.AddAttribute(18, "class", "nav-link");
                    authorizedBuilder.AddAttribute(19, "href", "/FileClaim");
                    authorizedBuilder.AddAttribute(20, "ChildContent", (RenderFragment)(linkBuilder =>
                        linkBuilder.AddMarkupContent(21, "<span class=\"material-icons-round\">note_add</span> <span>File A Claim</span>")));
                    authorizedBuilder.CloseComponent();
                    authorizedBuilder.CloseElement();
                }

                // Claims
                authorizedBuilder.OpenElement(22, "li");
                authorizedBuilder.AddAttribute(23, "class", "nav-item");
                authorizedBuilder.OpenComponent<NavLink>(24);
                authorizedBuilder.AddAttribute(25, "class", "nav-link");
                authorizedBuilder.AddAttribute(26, "href", "/Claims");
                // Prefix matching keeps this link active on /Claims/{HashedClaimId} detail pages
                // as well as on the list itself; the other links use All and highlight only on an
                // exact URL match.
                authorizedBuilder.AddAttribute(27, "Match", NavLinkMatch.Prefix);
                authorizedBuilder.AddAttribute(28, "ChildContent", (RenderFragment)(linkBuilder =>
                    linkBuilder.AddMarkupContent(29, "<span class=\"material-icons-round\">dashboard</span> <span>Claims</span>")));
                authorizedBuilder.CloseComponent();
                authorizedBuilder.CloseElement();

                // FAQ
                authorizedBuilder.OpenElement(30, "li");
                authorizedBuilder.AddAttribute(31, "class", "nav-item");
                authorizedBuilder.OpenComponent<NavLink>(32);
                authorizedBuilder.AddAttribute(33, "class", "nav-link");
                // The FAQ link is built in both branches, since the FAQ page carries no
                // [Authorize] attribute.
                authorizedBuilder.AddAttribute(34, "href", "/FAQ");
                authorizedBuilder.AddAttribute(35, "Match", NavLinkMatch.All);
                authorizedBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(linkBuilder =>
                    linkBuilder.AddMarkupContent(37, "<span class=\"material-icons-round\">help</span> <span>FAQs</span>")));
                authorizedBuilder.CloseComponent();
                authorizedBuilder.CloseElement();

                // Payments
                authorizedBuilder.OpenElement(38, "li");
                authorizedBuilder.AddAttribute(39, "class", "nav-item");
                authorizedBuilder.OpenComponent<NavLink>(40);
                authorizedBuilder.AddAttribute(41, "class", "nav-link");
                // The payments page dispatches its own claims load, so this link needs no claim in
                // its URL.
                authorizedBuilder.AddAttribute(42, "href", "/PaymentDetails");
                authorizedBuilder.AddAttribute(43, "Match", NavLinkMatch.All);
                authorizedBuilder.AddAttribute(44, "ChildContent", (RenderFragment)(linkBuilder =>
                    linkBuilder.AddMarkupContent(45, "<span class=\"material-icons-round\">payments</span> <span>Payments</span>")));
                authorizedBuilder.CloseComponent();
                authorizedBuilder.CloseElement();

                // Profile
                authorizedBuilder.OpenElement(46, "li");
                authorizedBuilder.AddAttribute(47, "class", "nav-item profile is-clickable");
                // Profile stays null until the layout has captured its UserProfile, and a click
                // before then does nothing.
                authorizedBuilder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Profile?.OpenWindow()));
                authorizedBuilder.AddAttribute(49, "onmouseover", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsHovering = true));
                authorizedBuilder.AddAttribute(50, "onmouseout", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsHovering = false));
                authorizedBuilder.OpenElement(51, "div");
                authorizedBuilder.AddAttribute(52, "class", "nav-link");
                authorizedBuilder.OpenElement(53, "span");
                authorizedBuilder.AddAttribute(54, "class", "material-icons-round");
                authorizedBuilder.AddContent(55, ProfileIcon);
                authorizedBuilder.CloseElement();
                authorizedBuilder.AddMarkupContent(56, " <span>Profile</span>");
                authorizedBuilder.CloseElement();
                authorizedBuilder.CloseElement();
            }));
            // For signed-out users, Report A Claim and Register Account appear only when their
            // forms were found; the FAQ link always appears.
            builder.AddAttribute(57, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder =>
            {
                if (_reportAClaimExists)
                {
                    // Report A Claim
                    notAuthorizedBuilder.OpenElement(58, "li");
                    notAuthorizedBuilder.AddAttribute(59, "class", "nav-item");
                    notAuthorizedBuilder.OpenComponent<NavLink>(60);
                    notAuthorizedBuilder.AddAttribute(61, "class", "nav-link");
                    notAuthorizedBuilder.AddAttribute(62, "href", "/ReportAClaim");
                    notAuthorizedBuilder.AddAttribute(63, "ChildContent", (RenderFragment)(linkBuilder =>
                        linkBuilder.AddMarkupContent(64, "<span class=\"material-icons-round\">note_add</span> <span>Report A Claim</span>")));
                    notAuthorizedBuilder.CloseComponent();
                    notAuthorizedBuilder.CloseElement();
                }

                // FAQ
                notAuthorizedBuilder.OpenElement(65, "li");
                notAuthorizedBuilder.AddAttribute(66, "class", "nav-item");
                notAuthorizedBuilder.OpenComponent<NavLink>(67);
                notAuthorizedBuilder.AddAttribute(68, "class", "nav-link");
                notAuthorizedBuilder.AddAttribute(69, "href", "/FAQ");
                notAuthorizedBuilder.AddAttribute(70, "Match", NavLinkMatch.All);
                notAuthorizedBuilder.AddAttribute(71, "ChildContent", (RenderFragment)(linkBuilder =>
                    linkBuilder.AddMarkupContent(72, "<span class=\"material-icons-round\">help</span> <span>FAQs</span>")));
                notAuthorizedBuilder.CloseComponent();
                notAuthorizedBuilder.CloseElement();

                if (_accountRegistrationExists)
                {
                    // Register Account
                    notAuthorizedBuilder.OpenElement(73, "li");
                    notAuthorizedBuilder.AddAttribute(74, "class", "nav-item");
                    notAuthorizedBuilder.OpenComponent<NavLink>(75);
                    notAuthorizedBuilder.AddAttribute(76, "class", "nav-link");
                    notAuthorizedBuilder.AddAttribute(77, "href", "/RegisterAccount");
                    notAuthorizedBuilder.AddAttribute(78, "Match", NavLinkMatch.All);
                    notAuthorizedBuilder.AddAttribute(79, "ChildContent", (RenderFragment)(linkBuilder =>
                        linkBuilder.AddMarkupContent(80, "<span class=\"material-icons-round\">account_circle</span> <span>Register Account</span>")));
                    notAuthorizedBuilder.CloseComponent();
                    notAuthorizedBuilder.CloseElement();
                }
            }));
            builder.CloseComponent();

            // Login
            builder.OpenElement(81, "li");
            builder.AddAttribute(82, "class", "nav-item");
            // LoginDisplay sits outside the AuthorizeView, so it is rendered whether or not the
            // user is signed in.
            builder.OpenComponent<LoginDisplay>(83);
            builder.CloseComponent();
            builder.CloseElement();

            // Privacy Policy
            builder.OpenElement(84, "a");
            builder.AddAttribute(85, "target", "_blank");
            // The URL comes from the cascaded agency details. When those are absent the value is
            // null, and Blazor leaves the href attribute out, giving a link with no target.
            builder.AddAttribute(86, "href", InsuranceAgencyDetails?.PrivacyPolicyStatement);
            builder.AddAttribute(87, "class", "privacy-policy");
            builder.AddContent(88, "Privacy Policy");
            builder.CloseElement();

            // Closes the list and then the menu-wrap div; the login item and the privacy link are
            // inside the list.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
