/*
 * Themes the app with an insurance agency's colors. Once the client application information
 * arrives, it stores the agency details, sets the favicon through JavaScript and renders a style
 * element whose CSS is filled in from those details. The stylesheet is rebuilt from the stored
 * details on every render. The first render can run before the awaited task completes, so it uses
 * an empty details object, and the render Blazor performs after initialization finishes brings in
 * the real colors.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using System.Threading.Tasks;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class StyleLoader : ComponentBase
    {
        /// <summary>
        /// Starts as an empty instance so that BuildStyleSheet never reads through a null
        /// reference, even on a render that comes before initialization.
        /// </summary>
        private InsuranceAgencyDetails _insuranceAgencyDetails = new();

        #region dependency injections

        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ILogger<StyleLoader> Logger { get; set; }
        /// <summary>
        /// Injected as a task, so it may still be pending when the component starts. Awaiting it is
        /// what delays the themed render.
        /// </summary>
        [Inject] private Task<ClientApplicationInformation> AppInfoTask { get; set; }

        #endregion

        protected async override Task OnInitializedAsync()
        {
            var app = await AppInfoTask;
            
            // Null agency details fall back to an empty instance rather than causing a throw
            // inside BuildStyleSheet.
            _insuranceAgencyDetails = app.InsuranceAgencyDetails ?? new ();
            // The favicon changes only when a href is configured. setFaviconHref must exist as a
            // JavaScript function on the page, or the interop call throws.
            if (_insuranceAgencyDetails.FaviconHref.HasContent()) 
            {
                Logger.LogDebug("Setting the favicon to {favicon}", _insuranceAgencyDetails.FaviconHref);
                await JsRuntime.InvokeVoidAsync("setFaviconHref", _insuranceAgencyDetails.FaviconHref);
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// A single style element holds the whole generated stylesheet, and its text is rebuilt
        /// from the current details on each render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "style");
            builder.AddContent(1, BuildStyleSheet());
            builder.CloseElement();
        }

        /// <summary>
        /// Builds the CSS from a raw string with two dollar signs, so single braces stay literal
        /// CSS and only double-brace holes are interpolated. For example, background-color:
        /// {{details.Nonary}} becomes background-color: followed by the Nonary value. A null value
        /// inserts nothing, and the browser drops the resulting empty declaration.
        /// </summary>
        private string BuildStyleSheet()
        {
            // Colors map by ordinal name. Primary drives nav link text, primary buttons and window
            // title bars. Secondary drives hover and selected states. Tertiary is the
            // secondary-button hover. Quaternary and Quinary color the banners. Senary colors the
            // header and active items. Septenary is the main background. Octonary is the sidebar
            // border. Nonary colors the sidebar and the text on filled buttons. Denary is
            // active-link, header and tab text.
            var details = _insuranceAgencyDetails;

            // The section headings split the sheet into agency-editable colors and system
            // defaults. The Telerik overrides restyle tab strips, windows and panel bars, several
            // of them marked !important so they take precedence over ordinary rules.
            return $$"""

                /* Carrier Editable 
                   ----------------
                */

                /* Logo Container */
                .top-row:hover {
                    background-color: {{details.Senary}};
                }

                /* Left Side Nav Menu*/
                .page .sidebar {
                    background-color: {{details.Nonary}};
                    border-right: 1px solid {{details.Octonary}};
                }

                .page .sidebar .nav-item .nav-link.active {
                    background-color: {{details.Senary}};
                    color: {{details.Denary}};
                }

                .page .sidebar .nav-item .nav-link {
                    color: {{details.Primary}};
                }

                .page .sidebar .nav-item .nav-link:not(.active):hover {
                    color: {{details.Secondary}};
                }

                /* Buttons */
                .btn-primary {
                    background-color: {{details.Primary}};
                    border: 1px solid {{details.Primary}};
                    color: {{details.Nonary}};
                }

                .btn-primary:hover {
                    background-color: {{details.Secondary}};
                    border: 1px solid {{details.Secondary}};
                    color: {{details.Nonary}};
                }

                .btn-secondary {
                    background-color: {{details.Nonary}};
                    border: 1px solid {{details.Primary}};
                    color: {{details.Primary}};
                }

                .btn-secondary:hover {
                    background-color: {{details.Tertiary}};
                    border: 1px solid {{details.Primary}};
                    color: {{details.Primary}};
                }

                /* Top Banner */
                .banner {
                    background-color: {{details.Quaternary}};
                    border-bottom: 5px solid {{details.Quinary}};
                }

                .employer-banner {
                    background-color: {{details.Quaternary}};
                    border-bottom: 5px solid {{details.Quinary}};
                }
                /* Header */
                .salutation {
                    background-color: {{details.Senary}} !important;
                    border-bottom: 2px solid {{details.Senary}};
                }
                .salutation .salutation-msg {
                    color: {{details.Denary}};
                }

                /* System Defaults
                   ---------------
                */


                /* Main Container Background */
                .page .main {
                    background-color: {{details.Septenary}};
                }

                /* Horizontal Nav Menu */
                .menu-wrap.horizontal .nav .nav-item .nav-link.active {
                    color: {{details.Nonary}};
                }
                    /* Matches above */
                    .menu-wrap.horizontal .nav .nav-item .nav-link.active:hover {
                        color: {{details.Nonary}};
                    }

                /* Payments */
                .payment-coverage-wrap .payment-inputs div.col .inputs .input input:focus {
                    border-bottom: 1px solid {{details.Primary}};
                }

                /* Telerik Overrides */
                .main .k-tabstrip-items .k-link {
                    color: {{details.Denary}};
                }

                .main .k-tabstrip-items .k-active .k-link {
                    color: {{details.Nonary}};
                    background-color: {{details.Quaternary}};
                }

                .k-window.telerik-blazor .k-window-titlebar {
                    background-color: {{details.Primary}};
                }

                .k-window.telerik-blazor .k-window-titlebar .k-window-title strong {
                    color: inherit;
                    font-weight: 700;
                }

                .ft-panel-bar .k-panelbar-header .k-link .k-panelbar-item-text {
                    color: {{details.Denary}};
                }

                .ft-panel-bar .k-panelbar-header .k-link.k-selected .k-panelbar-item-text {
                    color: {{details.Nonary}} !important;
                }

                .ft-panel-bar .k-panelbar-header.k-panelbar-item.k-level-0.k-state-expanded .k-panelbar-item-text {
                    color: {{details.Denary}};
                }

                .ft-panel-bar .k-panelbar-header.k-panelbar-item.k-level-0.k-state-expanded .k-child-animation-container .k-panelbar-group .k-link {
                    background-color: {{details.Senary}};
                    padding: 20px;
                }

                .k-panelbar > .k-panelbar-header > .k-link.k-selected {
                    background-color: {{details.Secondary}} !important;
                }

                .k-panelbar-header > .k-link.k-selected:hover {
                    background-color: {{details.Primary}} !important;
                }

                """;
        }
    }
}
