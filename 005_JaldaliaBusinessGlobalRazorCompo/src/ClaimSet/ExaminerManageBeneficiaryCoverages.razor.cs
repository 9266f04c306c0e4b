/*
 * Shows a two-step wizard in a modal window for reviewing a claim set's coverages and then its
 * beneficiaries. A region service control button gets Show as its render callback; Show marks
 * every claim set product as having no coverage yet and opens the window. Each product's coverage
 * editor reports back through OnChange, and the Continue button stays disabled until at least one
 * product has reported coverage. Closing the window, finishing the wizard or clicking the Close
 * button hides the window, returns the wizard to its first step and reloads the claim set data
 * through the injected view model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;
using Jaldalia.Business.Models.BusinessModels.CarrierModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Telerik.Blazor.Components;
using static Jaldalia.Business.Global.RazorComponents.FtInputComponents.FtButton;
using ButtonType = Jaldalia.Business.Global.RazorComponents.FtInputComponents.FtButton.ButtonType;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet
{
    public class ExaminerManageBeneficiaryCoverages : ComponentBase, IServiceControlAction
    {
        [Inject]
        private ClaimSetViewModel ClaimSetViewModel { get; set; }

        [Parameter]
        public BusinessRegion Region { get; set; }

        [Parameter]
        public string RegionKey { get; set; }

        [Parameter]
        public RegionServiceControlButton SelectedButton { get; set; }

        [Inject]
        private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; }

        private bool _showWindow;

        /// <summary>
        /// Records whether each claim set product's coverage editor last reported any coverage,
        /// keyed by (product id, claim set id). Show resets it, so each opening starts with every
        /// product set to false.
        /// </summary>
        private Dictionary<Tuple<int, int>, bool> coverages = new();
        /// <summary>
        /// Current wizard step: 0 is Coverages and 1 is Beneficiaries. The wizard binds it two-way,
        /// and the Continue button also advances it directly.
        /// </summary>
        private int _wizardIndex;
        /// <summary>
        /// Tooltip text for the Continue button. DisableNextStep sets it as a side effect while
        /// rendering.
        /// </summary>
        private string continueToolTip = string.Empty;

        public Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet => ClaimSetViewModel.ClaimSet;

        /// <summary>
        /// Set from the beneficiaries editor's OnChange. This class only stores it and never reads
        /// it.
        /// </summary>
        public bool HasBeneficiaries { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing renders until the view model holds a claim set. Both derived lists are
            // non-null whenever ClaimSet is non-null, so this check depends only on ClaimSet.
            if (ClaimSet != null && ClaimSetCoverages != null && ClaimantCarrierProducts != null)
            {
                builder.OpenComponent<CpWindow>(0);
                builder.AddComponentParameter(1, "WindowTitle", "Coverages / Beneficiaries");
                builder.AddComponentParameter(2, "Width", "80vw");
                builder.AddComponentParameter(3, "Height", "80vh");
                builder.AddComponentParameter(4, "CanMinimize", false);
                builder.AddComponentParameter(5, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseWindow));
                builder.AddComponentParameter(6, "Visible", _showWindow);
                // Keeps _showWindow in step with the window when the window changes its own
                // visibility.
                builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _showWindow = value; }));
                builder.AddAttribute(8, "ChildContent", (RenderFragment)(windowBuilder =>
                {
                    windowBuilder.OpenComponent<TelerikWizard>(9);
                    windowBuilder.AddComponentParameter(10, "OnFinish", EventCallback.Factory.Create(this, CloseWindow));
                    windowBuilder.AddComponentParameter(11, "Value", _wizardIndex);
                    windowBuilder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { _wizardIndex = value; }));
                    windowBuilder.AddAttribute(13, "WizardSteps", (RenderFragment)(stepsBuilder =>
                    {
                        stepsBuilder.OpenComponent<WizardStep>(14);
                        stepsBuilder.AddComponentParameter(15, "Label", "Coverages");
                        stepsBuilder.AddComponentParameter(16, "OnChange", EventCallback.Factory.Create<Telerik.Blazor.Components.WizardStepChangeEventArgs>(this, ValidateCoverageAdded));
                        stepsBuilder.AddAttribute(17, "Content", (RenderFragment)(contentBuilder =>
                        {
                            contentBuilder.AddMarkupContent(18, "<p class=\"step-info\" b-skhsj6dgf9>The Initial information has been gathered and we are now ready to review coverages that are available and make any additions needed.</p>");
                            // Adds one coverage editor per claim set product. The lambda captures
                            // that product, so each editor's report updates only that product's
                            // dictionary entry.
                            foreach (var claimSetProduct in ClaimSet.ClaimSetProducts)
                            {
                                contentBuilder.OpenComponent<ExaminerManageCoverages>(19);
                                contentBuilder.AddComponentParameter(20, "ProductName", claimSetProduct.Type.Label);
                                contentBuilder.AddComponentParameter(21, "ClaimSetProductId", claimSetProduct.Id);
                                contentBuilder.AddComponentParameter(22, "ClaimSet", ClaimSet);
                                contentBuilder.AddComponentParameter(23, "OnChange", EventCallback.Factory.Create<bool>(this, hasCoverages =>
                                {
                                    AddCoverageValidation(claimSetProduct.Id, claimSetProduct.ClaimSetId, hasCoverages);
                                }));
                                contentBuilder.CloseComponent();
                            }
                        }));
                        stepsBuilder.CloseComponent();

                        stepsBuilder.OpenComponent<WizardStep>(25);
                        stepsBuilder.AddComponentParameter(26, "Label", "Beneficiaries");
                        // The Beneficiaries step cancels any move back to an earlier step.
                        stepsBuilder.AddComponentParameter(27, "OnChange", EventCallback.Factory.Create<Telerik.Blazor.Components.WizardStepChangeEventArgs>(this, DisablePreviousStep));
                        stepsBuilder.AddAttribute(28, "Content", (RenderFragment)(contentBuilder =>
                        {
                            contentBuilder.AddMarkupContent(29, "<p class=\"step-info\" b-skhsj6dgf9>The Coverage information has been gathered and we are now ready to review Beneficiary information that is available and make any additions required.</p>");
                            contentBuilder.OpenComponent<ExaminerManageBeneficiaries>(30);
                            contentBuilder.AddComponentParameter(31, "ClaimSet", ClaimSet);
                            contentBuilder.AddComponentParameter(32, "OnChange", EventCallback.Factory.Create<bool>(this, hasBeneficiaries =>
                            {
                                HasBeneficiaries = hasBeneficiaries;
                            }));
                            contentBuilder.CloseComponent();
                        }));
                        stepsBuilder.CloseComponent();
                    }));
                    // The button area depends on the step index the wizard passes in. From the
                    // Beneficiaries step on it shows only a Close button; on the first step it
                    // shows a Continue button.
                    windowBuilder.AddAttribute(33, "WizardButtons", (RenderFragment<int>)(wizardIndex => buttonsBuilder =>
                    {
                        if (wizardIndex > 0)
                        {
                            buttonsBuilder.OpenElement(34, "div");
                            buttonsBuilder.AddAttribute(35, "class", "buttons");
                            buttonsBuilder.AddAttribute(36, "b-skhsj6dgf9");
                            buttonsBuilder.OpenComponent<FtButton>(37);
                            buttonsBuilder.AddComponentParameter(38, "StyleType", ButtonType.Secondary);
                            buttonsBuilder.AddComponentParameter(39, "OnClick", EventCallback.Factory.Create(this, CloseWindow));
                            buttonsBuilder.AddComponentParameter(40, "Label", "Close");
                            buttonsBuilder.CloseComponent();
                            buttonsBuilder.CloseElement();
                            return;
                        }

                        buttonsBuilder.OpenComponent<FtButton>(41);
                        buttonsBuilder.AddComponentParameter(42, "StyleType", ButtonType.Primary);
                        // Continue advances by incrementing _wizardIndex, which reaches the wizard
                        // through its Value parameter on the next render.
                        buttonsBuilder.AddComponentParameter(43, "OnClick", EventCallback.Factory.Create(this, () => { _wizardIndex++; }));
                        buttonsBuilder.AddComponentParameter(44, "Label", "Continue");
                        buttonsBuilder.AddComponentParameter(45, "Title", continueToolTip);
                        // The disabled state is recomputed on every render from the coverage
                        // dictionary.
                        buttonsBuilder.AddComponentParameter(46, "IsDisabled", DisableNextStep());
                        buttonsBuilder.AddComponentParameter(47, "OnShowToolTip", ShowToolTip.Disabled);
                        buttonsBuilder.CloseComponent();
                    }));
                    windowBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        protected override Task OnParametersSetAsync()
        {
            if (SelectedButton != null)
            {
                // Registers Show as the callback the service control button uses to display this
                // control. It is assigned again each time parameters arrive, so a new
                // SelectedButton instance also receives it.
                SelectedButton.OnRenderControl = Show;
            }
            return base.OnParametersSetAsync();
        }

        /// <summary>
        /// Distinct carrier products linked to the claim set's products, skipping links that have
        /// none; null when there is no claim set. Here it is used only in the render guard.
        /// </summary>
        private List<ClaimantCarrierProduct> ClaimantCarrierProducts => ClaimSetProductClaimantProducts?
                .Where(w => w.ClaimantCarrierProduct != null)
                .Select(s => s.ClaimantCarrierProduct)
                .DistinctBy(d => d.Id).ToList();

        /// <summary>
        /// All coverages across the claim set's products, flattened into one list; null when there
        /// is no claim set.
        /// </summary>
        private List<ClaimSetProductCoverage> ClaimSetCoverages => ClaimSet?.ClaimSetProducts.SelectMany(s => s.Coverages).ToList();
        private List<ClaimSetProductClaimantProduct> ClaimSetProductClaimantProducts => ClaimSet?.ClaimSetProducts
                .SelectMany(s => s.ClaimSetProductClaimantProducts).ToList();

        /// <summary>
        /// IServiceControlAction entry point that delegates to Show.
        /// </summary>
        public async Task RenderAsync()
        {
            await Show();
        }

        public async Task Show()
        {
            // Clearing first drops entries for products no longer in the claim set, and then each
            // current product is seeded as false. Example: products 5 and 6 in claim set 9 give
            // keys (5,9) and (6,9), both false, so Continue starts disabled.
            coverages.Clear();
            // With no claim set, the loop runs over an empty list and the dictionary stays empty.
            foreach (var claimSetProduct in ClaimSet?.ClaimSetProducts ?? new List<ClaimSetProduct>())
            {
                AddCoverageValidation(claimSetProduct.Id, claimSetProduct.ClaimSetId, false);
            }
            _showWindow = true;
        }

        private async Task CloseWindow()
        {
            // The window is hidden, rewound to the first step and re-rendered before the reloads
            // are awaited, so it closes without waiting on them.
            _showWindow = false;
            _wizardIndex = 0;
            StateHasChanged();
            await ClaimSetViewModel.ReloadClaimSet(true);
            await ClaimSetViewModel.ReloadClaimSetClaimantProductSummaries(true);
            // The result is discarded. The call only resets continueToolTip to the step 0 text now
            // that _wizardIndex is back to 0.
            DisableNextStep();
        }

        private void ValidateCoverageAdded()
        {
        }

        private void DisablePreviousStep(Telerik.Blazor.Components.WizardStepChangeEventArgs obj)
        {
            // Example: on step 1, a move to step 0 has TargetIndex 0, which is less than 1, so it
            // is cancelled. Forward moves and moves to the same step pass.
            if (obj.TargetIndex < _wizardIndex)
            {
                obj.IsCancelled = true;
            }
        }

        private bool DisableNextStep()
        {
            switch (_wizardIndex)
            {
                case 0:
                    continueToolTip = "Coverage required to continue.";
                    // Continue stays disabled unless some product has reported coverage. With
                    // (5,9)=false and (6,9)=true, Any returns true, so this returns false and the
                    // button is enabled.
                    return !coverages.Values.Any(v => v);

                case 1:
                    continueToolTip = "Beneficiaries required to continue.";
                    return false;

                // Any index past the last step disables Continue.
                default:
                    return true;
            }
        }
        private void AddCoverageValidation(int claimSetProductId, int claimSetId, bool value)
        {
            // Tuple equality compares values, so repeated reports for the same product overwrite
            // its entry instead of adding a new one.
            var key = new Tuple<int, int>(claimSetProductId, claimSetId);
            coverages[key] = value;
        }
    }
}
