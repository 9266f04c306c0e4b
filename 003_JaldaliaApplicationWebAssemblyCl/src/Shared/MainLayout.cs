using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents;
using Jaldalia.Business.Global.RazorComponents.DynamicForm;

namespace Jaldalia.Application.WebAssembly.ClaimantPortal.Shared
{
    /// <summary>
    /// Layout for every routed page: a sidebar with the navigation bar, a main area with the
    /// banner, menu and page body, and shared global components. Two cascading values wrap the
    /// whole page so any descendant can reach the form renderers.
    /// </summary>
    [Layout(typeof(TelerikLayout))]
    public class MainLayout : LayoutComponentBase
    {
        private Jaldalia.Business.Global.RazorComponents.Profile.UserProfile _profile;
        private DynamicFormRender _dynamicFormRender;
        private DynamicFormWizardRender _dynamicFormWizardRender;
        private bool _privacyVisible;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The cascaded renderer references stay null until a signed-in user's AuthorizeView
            // content renders and captures them (Cascade then renders again to hand them down), so
            // consumers must handle null while signed out.
            builder.OpenComponent<CascadingValue<DynamicFormRender>>(0);
            builder.AddAttribute(1, "Value", _dynamicFormRender);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(formBuilder =>
            {
                formBuilder.OpenComponent<CascadingValue<DynamicFormWizardRender>>(3);
                formBuilder.AddAttribute(4, "Value", _dynamicFormWizardRender);
                formBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(pageBuilder =>
                {
                    pageBuilder.OpenElement(6, "div");
                    pageBuilder.AddAttribute(7, "class", "page");

                    pageBuilder.OpenElement(8, "div");
                    pageBuilder.AddAttribute(9, "class", "sidebar");
                    pageBuilder.OpenComponent<NavMenu>(10);
                    // Profile is passed by reference; it is null until the authorized UserProfile
                    // renders, which is why NavMenu calls it with a null-conditional.
                    pageBuilder.AddAttribute(11, "Profile", _profile);
                    pageBuilder.CloseComponent();
                    pageBuilder.CloseElement();

                    pageBuilder.OpenElement(12, "div");
                    pageBuilder.AddAttribute(13, "class", "main");
                    pageBuilder.AddAttribute(14, "tabindex", "0");
                    pageBuilder.OpenComponent<Banner>(15);
                    pageBuilder.CloseComponent();
                    pageBuilder.OpenElement(16, "div");
                    pageBuilder.AddAttribute(17, "class", "menu-wrap");
                    pageBuilder.OpenComponent<Menu>(18);
                    pageBuilder.CloseComponent();
                    pageBuilder.CloseElement();
                    pageBuilder.OpenElement(19, "div");
                    pageBuilder.AddAttribute(20, "class", "wrap");
                    pageBuilder.AddContent(21, Body);
                    pageBuilder.CloseElement();
                    pageBuilder.CloseElement();

                    pageBuilder.OpenComponent<GlobalComponents>(22);
                    pageBuilder.CloseComponent();

                    // The profile window and both form renderers are only created for signed-in
                    // users, so their references are never set for anonymous visitors.
                    pageBuilder.OpenComponent<AuthorizeView>(23);
                    pageBuilder.AddAttribute(24, "Authorized", (RenderFragment<AuthenticationState>)(context => authorizedBuilder =>
                    {
                        authorizedBuilder.OpenComponent<Jaldalia.Business.Global.RazorComponents.Profile.UserProfile>(25);
                        // Reference capture runs after render, so the first render passes a null
                        // profile and null renderers down; the renderers' captures render the
                        // layout again (Cascade), which also picks up the profile.
                        authorizedBuilder.AddComponentReferenceCapture(26, value => _profile = (Jaldalia.Business.Global.RazorComponents.Profile.UserProfile)value);
                        authorizedBuilder.CloseComponent();
                        authorizedBuilder.OpenComponent<DynamicFormRender>(27);
                        authorizedBuilder.AddComponentReferenceCapture(28, value => Cascade(ref _dynamicFormRender, (DynamicFormRender)value));
                        authorizedBuilder.CloseComponent();
                        authorizedBuilder.OpenComponent<DynamicFormWizardRender>(29);
                        authorizedBuilder.AddComponentReferenceCapture(30, value => Cascade(ref _dynamicFormWizardRender, (DynamicFormWizardRender)value));
                        authorizedBuilder.CloseComponent();
                    }));
                    pageBuilder.CloseComponent();

                    pageBuilder.CloseElement();
                }));
                formBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Keeps a newly captured form renderer and renders the layout again, so that its cascading
        /// value reaches the page (a claim's "Fill Out Online" opens the wizard through it).
        /// </summary>
        private void Cascade<T>(ref T field, T value) where T : class
        {
            if (ReferenceEquals(field, value)) return;
            field = value;
            StateHasChanged();
        }

        private void ShowPrivacy()
        {
            // Flips the privacy visibility flag; nothing in this render tree reads it.
            _privacyVisible = !_privacyVisible;
        }
    }
}
