/*
 * Hosts a four-step Telerik wizard inside a modal CpWindow: choose a manual letter template,
 * prefill its fields, edit the letter content, then preview it before saving. The window's
 * visibility, loading flag, current step, template and letter are read from and written back to
 * ManualLetterViewModel. A parent opens the wizard by awaiting RenderAsync, which loads data
 * through the view model and then re-renders. Moving between steps runs ViewModel.TemplateSelected
 * or SetFieldValues, and finishing runs SaveManualLetter, which saves through the view model and
 * then raises OnSave so the parent can react.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.ManualLetters;

public class ManualLetterWizard : ComponentViewModelBase<ManualLetterViewModel>
{
    [CascadingParameter] public IHashids Hashids { get; set; }
    [Parameter] public EventCallback OnSave { get; set; }

    public int? ManualLetterId;

    /// <summary>
    /// Assigned by the reference capture on the CpWindow in BuildRenderTree.
    /// </summary>
    private CpWindow _window;
    private bool _windowIsVisible;
    private bool _loading;
    private HttpClient _http;
    private int _templateId;
    private int? _manualLetterId;
    private int? _defaultTaskId;
    private string _hashedClaimantCarrierProductId;
    private int? _carrierProductId;
    private int _currentStepIndex = 0;
    private ManualLetterTemplate _manualLetterTemplate;
    private ClaimantCarrierProduct _ccp;
    /// <summary>
    /// Assigned by the reference capture on the template selector in the first wizard step.
    /// </summary>
    private ManualLetterTemplateSelect _templateSelector;
    private string _hashedClaimantId;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "Height", "90vh");
        builder.AddComponentParameter(2, "Width", "90vw");
        builder.AddComponentParameter(3, "WindowTitle", "Manual Letter");
        builder.AddComponentParameter(4, "CanMinimize", false);
        builder.AddComponentParameter(5, "OnCloseClick",
            EventCallback.Factory.Create<MouseEventArgs>(this, ViewModel.CloseWindow));
        builder.AddComponentParameter(6, "Visible", ViewModel.IsVisible);
        builder.AddComponentParameter(7, "VisibleChanged",
            EventCallback.Factory.Create<bool>(this, value => ViewModel.IsVisible = value));
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            // The loader is drawn in addition to the wizard, not instead of it, so the wizard
            // stays in the tree while data loads.
            if (ViewModel.IsLoading)
            {
                contentBuilder.OpenElement(9, "div");
                contentBuilder.AddAttribute(10, "class", "loader-center-wrap");
                contentBuilder.AddAttribute(11, "b-p54db6d1j8");
                contentBuilder.OpenComponent<Loader>(12);
                contentBuilder.CloseComponent();
                contentBuilder.CloseElement();
            }

            contentBuilder.OpenComponent<TelerikWizard>(13);
            contentBuilder.AddComponentParameter(14, "Class", "ft-telerik-wizard-custom");
            contentBuilder.AddComponentParameter(15, "OnFinish", EventCallback.Factory.Create(this, SaveManualLetter));
            // Value and ValueChanged bind the active step to ViewModel.CurrentStepIndex, which
            // SetFieldValues relies on to tell forward from backward moves.
            contentBuilder.AddComponentParameter(16, "Value", ViewModel.CurrentStepIndex);
            contentBuilder.AddComponentParameter(17, "ValueChanged",
                EventCallback.Factory.Create<int>(this, value => ViewModel.CurrentStepIndex = value));
            // The steps are built in RenderWizardSteps, whose sequence numbers 19–50 sit between
            // those used here.
            contentBuilder.AddAttribute(18, "WizardSteps", new RenderFragment(RenderWizardSteps));
            contentBuilder.CloseComponent();
        }));
        // Sequence 51 follows the highest number used inside RenderWizardSteps, keeping all
        // sequence numbers in this component unique.
        builder.AddComponentReferenceCapture(51, value => _window = (CpWindow)value);
        builder.CloseComponent();
        builder.AddMarkupContent(52, "\r\n\r\n");
        // Turning off pointer events on .k-step stops clicks on the stepper headers, so steps
        // change only through the wizard's own navigation buttons.
        builder.AddMarkupContent(53,
            "<style b-p54db6d1j8>\r\n    .k-step {\r\n        pointer-events: none;\r\n        cursor: default;\r\n    }\r\n</style>");
    }

    private void RenderWizardSteps(RenderTreeBuilder stepsBuilder)
    {
        stepsBuilder.OpenComponent<WizardStep>(19);
        // The first two steps are disabled whenever ViewModel.ManualLetterId passes IsValidId, so
        // for such a letter the wizard cannot go back to template choice or prefill.
        stepsBuilder.AddComponentParameter(20, "Disabled", ViewModel.ManualLetterId.IsValidId());
        stepsBuilder.AddComponentParameter(21, "Label", "Select Template");
        stepsBuilder.AddComponentParameter(22, "OnChange",
            EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, ViewModel.TemplateSelected));
        stepsBuilder.AddAttribute(23, "Content", (RenderFragment)(stepBuilder =>
        {
            stepBuilder.OpenComponent<ManualLetterTemplateSelect>(24);
            // Reading .Value requires ViewModel.CarrierProductId to be set whenever this step
            // renders; on a null int? it throws InvalidOperationException.
            stepBuilder.AddComponentParameter(25, "CarrierProductId", ViewModel.CarrierProductId.Value);
            stepBuilder.AddComponentParameter(26, "TemplateId", ViewModel.TemplateId);
            stepBuilder.AddComponentParameter(27, "TemplateIdChanged",
                EventCallback.Factory.Create<int>(this, value => ViewModel.TemplateId = value));
            stepBuilder.AddComponentReferenceCapture(28, value => _templateSelector = (ManualLetterTemplateSelect)value);
            stepBuilder.CloseComponent();
        }));
        stepsBuilder.CloseComponent();
        stepsBuilder.AddMarkupContent(29, "\r\n            ");

        stepsBuilder.OpenComponent<WizardStep>(30);
        stepsBuilder.AddComponentParameter(31, "Disabled", ViewModel.ManualLetterId.IsValidId());
        stepsBuilder.AddComponentParameter(32, "Label", "Prefill Fields");
        stepsBuilder.AddComponentParameter(33, "OnChange",
            EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, SetFieldValues));
        stepsBuilder.AddAttribute(34, "Content", (RenderFragment)(stepBuilder =>
        {
            // The prefill editor appears only once a template with a non-null field list is
            // loaded; otherwise the user is told to move on.
            if (ViewModel.ManualLetterTemplate?.TemplateFields != null)
            {
                stepBuilder.OpenComponent<ManualLetterEditFields>(35);
                stepBuilder.AddComponentParameter(36, "Template", ViewModel.ManualLetterTemplate);
                stepBuilder.CloseComponent();
                return;
            }

            stepBuilder.AddMarkupContent(37, "<p b-p54db6d1j8>No prefill fields found, please proceed to next step.</p>");
        }));
        stepsBuilder.CloseComponent();
        stepsBuilder.AddMarkupContent(38, "\r\n            ");

        stepsBuilder.OpenComponent<WizardStep>(39);
        stepsBuilder.AddComponentParameter(40, "Label", "Edit Letter Content");
        stepsBuilder.AddAttribute(41, "Content", (RenderFragment)(stepBuilder =>
        {
            // Without a letter in the view model there is nothing to edit, so a retry message is
            // shown instead.
            if (ViewModel.Letter != null)
            {
                stepBuilder.OpenComponent<ManualLetterEdit>(42);
                stepBuilder.AddComponentParameter(43, "Letter", ViewModel.Letter);
                stepBuilder.CloseComponent();
                return;
            }

            stepBuilder.AddMarkupContent(44, "<p b-p54db6d1j8>Something went wrong, please try again.</p>");
        }));
        stepsBuilder.CloseComponent();
        stepsBuilder.AddMarkupContent(45, "\r\n            ");

        stepsBuilder.OpenComponent<WizardStep>(46);
        stepsBuilder.AddComponentParameter(47, "Label", "Preview Letter");
        stepsBuilder.AddAttribute(48, "Content", (RenderFragment)(stepBuilder =>
        {
            // PreviewManualLetter requests its PDF in OnInitializedAsync, so the render request
            // goes out when this step's content is first created.
            stepBuilder.OpenComponent<PreviewManualLetter>(49);
            stepBuilder.AddComponentParameter(50, "Letter", ViewModel.Letter);
            stepBuilder.CloseComponent();
        }));
        stepsBuilder.CloseComponent();
    }

    /// <summary>
    /// Called by the parent rather than by a UI event on this component, so StateHasChanged is
    /// needed to show the loaded data.
    /// </summary>
    public async Task RenderAsync(int claimantCarrierProductId, int? claimantId, int? carrierProductId, int? manualLetterId)
    {
        await ViewModel.RenderAsync(claimantCarrierProductId, claimantId, carrierProductId, manualLetterId);
        StateHasChanged();
    }

    private void SetFieldValues(WizardStepChangeEventArgs args)
    {
        // With no template loaded there are no field values to carry into the letter.
        if (ViewModel.ManualLetterTemplate == null)
        {
            return;
        }

        // if user is going forward, fill in the values
        if (ViewModel.CurrentStepIndex < args.TargetIndex)
        {
            // The wizard raises OnChange before ValueChanged, so CurrentStepIndex still holds the
            // step being left: moving from step 1 to 2 gives 1 < 2 and populates the letter, while
            // going back from 2 to 1 gives 2 < 1 and skips it.
            ViewModel.PopulateLetter();
        }
    }

    private async Task SaveManualLetter()
    {
        // OnSave is raised only after the save completes; if the save throws, the parent is not
        // notified.
        await ViewModel.SaveManualLetter(ViewModel.Letter.ClaimantId);
        await OnSave.InvokeAsync();
    }

    /// <summary>
    /// Left empty, so view-model change notifications trigger no extra work in this component.
    /// </summary>
    public override void OnViewModelChange()
    {
    }
}
