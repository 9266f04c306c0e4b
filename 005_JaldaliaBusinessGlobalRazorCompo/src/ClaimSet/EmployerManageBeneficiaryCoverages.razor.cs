/*
 * Renders a button that opens a modal window holding a three-step wizard for reviewing a claim
 * set's coverages and beneficiaries, building all markup directly through RenderTreeBuilder. Show
 * resets the per-product coverage flags and opens the window. The wizard index, the coverage flags
 * and HasBeneficiaries are shared state: child components update them through OnChange callbacks,
 * and DisableNextStep and DisablePreviousStep read them to decide whether the wizard may move. The
 * Continue button advances one step at a time, and on the last step region service controls and a
 * Close button replace it, either of which hides the window and rewinds the wizard.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Global.RazorComponents.Regions;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class EmployerManageBeneficiaryCoverages : ComponentBase
{ 
    [Parameter]
    public string HashedClaimSetId { get; set; }

    [Parameter,EditorRequired]
    public Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

    [Inject]
    private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; }
    
    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }
    
    private HttpClient _http;

    private bool _showWindow = false;
    
    /// <summary>
    /// Set by the ManageBeneficiaries OnChange callback; it gates leaving the Beneficiaries step
    /// (index 1) in both DisableNextStep and DisablePreviousStep.
    /// </summary>
    public bool HasBeneficiaries { get; set; }

    /// <summary>
    /// Recomputed on every read: flattens the claimant products of all claim set products, drops
    /// entries without a carrier product and keeps one per carrier product Id.
    /// </summary>
    private List<Models.BusinessModels.ClaimantModels.ClaimantCarrierProduct>? ClaimantCarrierProducts =>
        ClaimSetProductClaimantProducts?.Where(w => w.ClaimantCarrierProduct is not null)
            .Select(s => s.ClaimantCarrierProduct)
            .DistinctBy(d => d.Id).ToList();
    /// <summary>
    /// One flag per claim set product, keyed by (claimSetProductId, claimSetId), telling whether
    /// ManageCoverages reported coverages for it; Show rebuilds it with every flag false.
    /// </summary>
    Dictionary<Tuple<int, int>, bool> coverages = new Dictionary<Tuple<int, int>, bool>();
    
    private List<Models.BusinessModels.ClaimSetModels.ClaimSetProductCoverage>? ClaimSetCoverages =>
        ClaimSet?.ClaimSetProducts.SelectMany(s => s.Coverages).ToList();
    
    private List<Models.BusinessModels.ClaimSetModels.ClaimSetProductClaimantProduct>? ClaimSetProductClaimantProducts =>
        ClaimSet?.ClaimSetProducts.SelectMany(s => s.ClaimSetProductClaimantProducts).ToList();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The derived lists are built with ToList, so they are null only when ClaimSet is null; in
        // that case nothing at all is rendered, not even the open button.
        if (ClaimSet is null || ClaimSetCoverages is null || ClaimantCarrierProducts is null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "add-bene");
        builder.OpenElement(2, "span");
        builder.AddAttribute(3, "class", "btn-primary");
        // The callback targets this component, so after Show sets _showWindow the component
        // re-renders and the window receives Visible = true.
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Show));
        builder.AddContent(5, "Manage Coverages / Beneficiaries");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<CpWindow>(6);
        builder.AddComponentParameter(7, "WindowTitle", "Coverages / Beneficiaries");
        builder.AddComponentParameter(8, "Width", "80vw");
        builder.AddComponentParameter(9, "Height", "80vh");
        builder.AddComponentParameter(10, "CanMinimize", false);
        builder.AddComponentParameter(11, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseWindow));
        builder.AddComponentParameter(12, "Visible", _showWindow);
        // Two-way binding of the window's visibility, so closing it from inside CpWindow also
        // updates _showWindow.
        builder.AddComponentParameter(13, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _showWindow = value));
        builder.AddAttribute(14, "ChildContent", (RenderFragment)RenderWizard);
        builder.CloseComponent();
    }

    private void RenderWizard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikWizard>(0);
        builder.AddComponentParameter(1, "OnFinish", EventCallback.Factory.Create(this, CloseWindow));
        // Value and ValueChanged bind the wizard to _wizardIndex, which the Continue button and
        // CloseWindow also change, so all of them share one notion of the current step.
        builder.AddComponentParameter(2, "Value", _wizardIndex);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _wizardIndex = value));
        builder.AddAttribute(4, "WizardSteps", (RenderFragment)RenderWizardSteps);
        builder.AddAttribute(5, "WizardButtons", (RenderFragment<int>)RenderWizardButtons);
        builder.CloseComponent();
    }

    private void RenderWizardSteps(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WizardStep>(0);
        builder.AddComponentParameter(1, "Label", "Coverages");
        builder.AddComponentParameter(2, "OnChange", EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, ValidateCoverageAdded));
        builder.AddAttribute(3, "Content", (RenderFragment)RenderCoveragesStep);
        builder.CloseComponent();

        builder.OpenComponent<WizardStep>(4);
        builder.AddComponentParameter(5, "Label", "Beneficiaries");
        // Steps 2 and 3 use the same rule: no moving backwards, and no moving forward from index 1
        // until beneficiaries exist.
        builder.AddComponentParameter(6, "OnChange", EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, DisablePreviousStep));
        builder.AddAttribute(7, "Content", (RenderFragment)RenderBeneficiariesStep);
        builder.CloseComponent();

        builder.OpenComponent<WizardStep>(8);
        builder.AddComponentParameter(9, "Label", "Complete");
        builder.AddComponentParameter(10, "OnChange", EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, DisablePreviousStep));
        builder.AddAttribute(11, "Content", (RenderFragment)RenderCompleteStep);
        builder.CloseComponent();
    }

    private void RenderCoveragesStep(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<p class=\"step-info\">The Initial information has been gathered and we are now ready to review coverages that are available and make any additions needed.</p>");

        // Sequence numbers repeat on every loop pass; Blazor uses them to identify the source
        // position, not each item.
        foreach (var claimSetProduct in ClaimSet.ClaimSetProducts)
        {
            builder.OpenComponent<ManageCoverages>(1);
            builder.AddComponentParameter(2, "ProductName", claimSetProduct.Type.Label);
            builder.AddComponentParameter(3, "ClaimSetProductId", claimSetProduct.Id);
            builder.AddComponentParameter(4, "ClaimSetId", claimSetProduct.ClaimSetId);
            // The lambda captures this iteration's claimSetProduct, so each ManageCoverages
            // instance updates only its own entry in coverages.
            builder.AddComponentParameter(5, "OnChange", EventCallback.Factory.Create<bool>(this, hasCoverages => AddCoverageValidation(claimSetProduct.Id, claimSetProduct.ClaimSetId, hasCoverages)));
            builder.CloseComponent();
        }
    }

    private void RenderBeneficiariesStep(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<p class=\"step-info\">The Coverage information has been gathered and we are now ready to review Beneficiary information that is available and make any additions required.</p>");

        builder.OpenComponent<ManageBeneficiaries>(1);
        builder.AddComponentParameter(2, "ClaimSet", ClaimSet);
        builder.AddComponentParameter(3, "OnChange", EventCallback.Factory.Create<bool>(this, hasBeneficiaries => HasBeneficiaries = hasBeneficiaries));
        builder.CloseComponent();
    }

    private void RenderCompleteStep(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<p class=\"step-info\">The Initial information along with the Coverage selection and the Beneficiary assignment has been completed and we are now ready to review your claim information to submit as Completed.</p>");
    }

    private RenderFragment RenderWizardButtons(int wizardIndex) => builder =>
    {
        // Only the Complete step (index 2) gets here; the earlier steps show the Continue button
        // instead.
        if (wizardIndex > 1)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "buttons");

            builder.OpenComponent<FtRegionServiceControls>(2);
            builder.AddComponentParameter(3, "Region", BusinessRegion.ClaimSet);
            builder.AddComponentParameter(4, "RegionKey", ClaimSet.Id.ToString());
            // After the region services run, the window closes and the wizard goes back to its
            // first step.
            builder.AddComponentParameter(5, "OnAfterExecute", EventCallback.Factory.Create<FtRegionServiceControls>(this, CloseWindow));
            builder.CloseComponent();

            builder.OpenComponent<FtButton>(6);
            builder.AddComponentParameter(7, "StyleType", FtButton.ButtonType.Secondary);
            builder.AddComponentParameter(8, "OnClick", EventCallback.Factory.Create(this, CloseWindow));
            builder.AddComponentParameter(9, "Label", "Close");
            builder.CloseComponent();

            builder.CloseElement();
            return;
        }

        builder.OpenComponent<FtButton>(10);
        builder.AddComponentParameter(11, "StyleType", FtButton.ButtonType.Primary);
        // Advances the bound index directly; the button is disabled whenever DisableNextStep
        // returns true, so this only runs when the current step's requirement is met.
        builder.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create(this, () => _wizardIndex++));
        builder.AddComponentParameter(13, "Label", "Continue");
        builder.AddComponentParameter(14, "Title", continueToolTip);
        // Evaluated on each render of the buttons, which also sets continueToolTip for the current
        // step.
        builder.AddComponentParameter(15, "IsDisabled", DisableNextStep());
        builder.AddComponentParameter(16, "OnShowToolTip", (FtButton.ShowToolTip?)FtButton.ShowToolTip.Disabled);
        builder.CloseComponent();
    };

    protected override void OnInitialized()
    {
        // Creates the HttpClient registered under the Authorized name in the client factory.
        _http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        
        base.OnInitialized();
    }

    public void Show()
    {
        //update the list
        coverages.Clear();

        // A null ClaimSetProducts becomes an empty list, which leaves coverages empty; All over an
        // empty set is true, so Continue stays disabled on the first step.
        foreach (var claimSetProduct in ClaimSet?.ClaimSetProducts is null ? new List<Models.BusinessModels.ClaimSetModels.ClaimSetProduct>() : ClaimSet.ClaimSetProducts)
        {
            AddCoverageValidation(claimSetProduct.Id, claimSetProduct.ClaimSetId, false);   
        }
        
        _showWindow = true;
    }

    private void CloseWindow()
    {
        _showWindow = false;
        // Rewinds to the Coverages step so the next Show starts the wizard from the beginning.
        _wizardIndex = 0;
        // Called only for its side effect: with the index now 0, it resets continueToolTip to the
        // coverage message.
        DisableNextStep();
    }

    int _wizardIndex = 0;
    
    private void ValidateCoverageAdded()
    {
    }

    /// <summary>
    /// Cancels any change to a lower index, and cancels moving forward from index 1 while
    /// HasBeneficiaries is false.
    /// </summary>
    private void DisablePreviousStep(WizardStepChangeEventArgs obj)
    {
        if (obj.TargetIndex < _wizardIndex)
        {
            obj.IsCancelled = true;
        }
        else if (obj.TargetIndex > _wizardIndex && _wizardIndex == 1 && !HasBeneficiaries)
        {
            obj.IsCancelled = true;
        }
    }
    /// <summary>
    /// Tooltip text for the Continue button, assigned by DisableNextStep according to the current
    /// step.
    /// </summary>
    string continueToolTip = String.Empty;

    /// <summary>
    /// Returns true when Continue must be disabled for the current _wizardIndex.
    /// </summary>
    private bool DisableNextStep()
    {
        switch (_wizardIndex)
        {
            // disable go to beneficiaries
            case 0:
                continueToolTip = "Coverage required to continue.";
                // Disabled unless at least one product is flagged. Example: products 5 and 7 in
                // claim set 3 start as (5,3)=false and (7,3)=false, so Continue is disabled; once
                // ManageCoverages for 7 reports true, one flag is true and Continue is enabled.
                return coverages.Values.All(a => !a);
            // disable go to complete
            case 1:
                continueToolTip = "Beneficiaries required to continue.";
                return !HasBeneficiaries;
            // complete step - show buttons to close or run region services
            case 2:
                return false;
        }

        // Any index outside 0 to 2 disables Continue.
        return true;
    }

    /// <summary>
    /// Inserts or overwrites the flag for one product. Tuple&lt;int, int&gt; compares by its items,
    /// so a new tuple with the same two ids finds the existing entry instead of adding a duplicate.
    /// </summary>
    private void AddCoverageValidation(int claimSetProductId, int claimSetId, bool value)
    {
        Tuple<int, int> tuple = new Tuple<int, int>(claimSetProductId, claimSetId);


        if (coverages.ContainsKey(tuple))
        {
            
            coverages[tuple] = value;

        }
        else
        {
            coverages.Add(tuple, value);
        }
    }
}
