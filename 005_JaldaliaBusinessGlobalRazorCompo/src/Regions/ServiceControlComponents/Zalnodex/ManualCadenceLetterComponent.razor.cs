/*
 * Runs a Telerik wizard inside a window that builds and sends a form letter. The wizard has four
 * steps, or three when LifeWaiverTaskId is 586, because then the recipients step is left out.
 * RenderAsync loads the view model for the task and opens the window. Picking a letter loads its
 * layouts, leaving the recipients step fills RequestObject.Recipients, and leaving the sections
 * step validates and asks the view model for a PDF preview. Finishing copies template values and
 * tracking default ids into RequestObject and runs the base service call. CloseCadenceLetterWindow
 * resets the letter id, wizard position, selected letter and view model, so the next opening
 * starts clean.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Letter;
using Jaldalia.Business.Models.RequestModels.Examiner;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Models.ResponseModels.Examiner;
using static Jaldalia.Business.Utilities.Extensions.StringExtensions;
using Telerik.Blazor.Components;
using Telerik.SvgIcons;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex;

public class ManualCadenceLetterComponent : SvcBtnBase<CreateFormLetterRequest, FormLetterViewModel>
{
    [Inject]
    private IFtNotification Notification { get; set; }

    [Inject]
    private ILogger<ManualCadenceLetterComponent> Logger { get; set; }

    /// <summary>
    /// Two-way bound to the window's Visible parameter; RenderAsync sets it to true and
    /// CloseCadenceLetterWindow sets it to false.
    /// </summary>
    private bool _showLetter = false;

    /// <summary>
    /// Zero-based index of the active wizard step, two-way bound to the wizard. StepChange compares
    /// it with the target index to detect forward moves, and closing resets it to 0 so reopening
    /// starts at the first step.
    /// </summary>
    private int _wizardStep = 0;

    /// <summary>
    /// Letter id bound to the dropdown. SubmitLetter falls back to it when
    /// RequestObject.FormLetterId is still 0.
    /// </summary>
    private int _selectedLetter = 0;

    /// <summary>
    /// Passed down to the section fields as a cascading Action, so child field components can
    /// signal a view model change back to this component.
    /// </summary>
    public Action Updated { get; set; }

    /// <summary>
    /// Filled from the selected button's data on init and passed to ViewModel.LoadAsync. The value
    /// 586 removes the recipients step and shifts later step indices down by one.
    /// </summary>
    public int LifeWaiverTaskId { get; set; }

    public ManualCadenceLetterComponent()
    {
		// Assigned in the constructor so the cascaded Updated delegate is already set before the
		// first render.
		Updated = OnViewModelChange;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The window is built only when a button is selected, because its title comes from
        // SelectedButton. The style block below is emitted in either case.
        if (SelectedButton != null)
        {
            builder.OpenComponent<CpWindow>(0);
            builder.AddComponentParameter(1, "WindowTitle", SelectedButton.DisplayDescription);
            // Closing from the title bar goes through the same reset as a successful submit.
            builder.AddComponentParameter(2, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(CloseCadenceLetterWindow)));
            builder.AddComponentParameter(3, "Width", "80vw");
            builder.AddComponentParameter(4, "CanMaximize", false);
            builder.AddComponentParameter(5, "CanMinimize", false);
            builder.AddComponentParameter(6, "Visible", _showLetter);
            // Keeps _showLetter in step when the window hides itself, so the next render does not
            // reopen it.
            builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _showLetter = value; }));
            builder.AddAttribute(8, "ChildContent", (RenderFragment)BuildWindowContent);
            builder.CloseComponent();
        }

        // Colours the panel-bar check icons that BuildSectionsContent gives the success or warning
        // theme colour.
        builder.AddMarkupContent(125, "<style>\r\n    .k-panelbar > .k-panelbar-header > .k-link .k-svg-icon.k-color-warning {\r\n        color: #F5A600;\r\n    }\r\n\r\n    .k-panelbar > .k-panelbar-header > .k-link .k-svg-icon.k-color-success {\r\n        color: #278200;\r\n    }\r\n</style>");
    }

    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FtToolTips>(9);
        builder.CloseComponent();

        builder.OpenComponent<TelerikWizard>(11);
        // The wizard's finish button triggers SubmitLetter, which builds the request and calls the
        // service.
        builder.AddComponentParameter(12, "OnFinish", EventCallback.Factory.Create(this, new Func<Task>(SubmitLetter)));
        builder.AddComponentParameter(13, "Value", _wizardStep);
        builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => { _wizardStep = value; }));
        builder.AddAttribute(15, "WizardSteps", (RenderFragment)BuildWizardSteps);
        builder.CloseComponent();
    }

    private void BuildWizardSteps(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WizardStep>(16);
        builder.AddComponentParameter(17, "Label", "Select Letter");
        builder.AddAttribute(18, "Content", (RenderFragment)(stepBuilder =>
        {
            stepBuilder.OpenComponent<FtDictionarySelectList<int>>(19);
            // A new selection triggers LoadLetterDetails. The same value arriving again is ignored
            // there, so layouts are not reloaded.
            stepBuilder.AddComponentParameter(20, "OnChange", EventCallback.Factory.Create<int>(this, new Action<int>(LoadLetterDetails)));
            stepBuilder.AddComponentParameter(21, "Data", ViewModel.FormLetterDictionary);
            stepBuilder.AddComponentParameter(22, "Value", _selectedLetter);
            stepBuilder.AddComponentParameter(23, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => { _selectedLetter = value; }));
            stepBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // For task 586 the recipients step is skipped. The step order then becomes Select Letter
        // (0), Sections (1), Preview (2) instead of Select Letter (0), Recipients (1), Sections
        // (2), Preview (3).
        if (LifeWaiverTaskId != 586)
        {
            builder.OpenComponent<WizardStep>(24);
            builder.AddComponentParameter(25, "Label", "Recipients");
            // Leaving this step forward runs StepChange, which turns the checked claimants and
            // recipients into RequestObject.Recipients.
            builder.AddComponentParameter(26, "OnChange", EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, new Action<WizardStepChangeEventArgs>(StepChange)));
            builder.AddAttribute(27, "Content", (RenderFragment)BuildRecipientsContent);
            builder.CloseComponent();
        }

        builder.OpenComponent<WizardStep>(73);
        // The wizard marks the Sections step invalid from ViewModel.IsValid. StepChange also
        // cancels a forward move when it is false.
        builder.AddComponentParameter(74, "Valid", (bool?)ViewModel.IsValid);
        builder.AddComponentParameter(75, "Label", "Sections");
        builder.AddComponentParameter(76, "OnChange", EventCallback.Factory.Create<WizardStepChangeEventArgs>(this, new Action<WizardStepChangeEventArgs>(StepChange)));
        builder.AddAttribute(77, "Content", (RenderFragment)(stepBuilder =>
        {
            stepBuilder.OpenComponent<CascadingValue<Action>>(78);
            // Cascades the Updated delegate to every field component rendered inside the sections
            // panel.
            stepBuilder.AddComponentParameter(79, "Value", Updated);
            stepBuilder.AddComponentParameter(80, "ChildContent", (RenderFragment)BuildSectionsContent);
            stepBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<WizardStep>(115);
        builder.AddComponentParameter(116, "Label", "Preview");
        builder.AddAttribute(117, "Content", (RenderFragment)(stepBuilder =>
        {
            // While the PDF renders, a loader is shown. The viewer is still rendered with a hidden
            // class rather than removed, so the same viewer instance receives the bytes once they
            // arrive.
            if (ViewModel.PdfRendering)
            {
                stepBuilder.OpenComponent<Loader>(118);
                stepBuilder.CloseComponent();
            }

            stepBuilder.OpenComponent<TelerikPdfViewer>(119);
            stepBuilder.AddComponentParameter(120, "Zoom", 2m);
            stepBuilder.AddComponentParameter(121, "Data", ViewModel.PdfBytes);
            stepBuilder.AddComponentParameter(122, "Class", ViewModel.PdfRendering ? "hidden" : null);
            stepBuilder.AddAttribute(123, "ChildContent", (RenderFragment)(viewerBuilder =>
            {
                viewerBuilder.OpenComponent<PdfViewerToolBar>(124);
                viewerBuilder.CloseComponent();
            }));
            stepBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildRecipientsContent(RenderTreeBuilder builder)
    {
        // A null recipient list means recipients have not been loaded yet, so only a loader is
        // rendered.
        if (ViewModel.LetterRecipients == null)
        {
            builder.OpenComponent<Loader>(72);
            builder.CloseComponent();
            return;
        }

        // Used for the header colspan and, plus one for the "Letter For" column, for the footer.
        // With three recipient names the header spans 3 and the footer spans 4.
        var recipientColumns = ViewModel.RecipientNames.Count();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "form-letter-recipient-table");
        builder.OpenElement(30, "table");
        builder.AddAttribute(31, "class", "center");

        builder.OpenElement(32, "thead");
        builder.OpenElement(33, "tr");
        builder.AddMarkupContent(34, "<td rowspan=\"2\">Letter For</td>");
        builder.OpenElement(35, "td");
        builder.AddAttribute(36, "colspan", recipientColumns);
        builder.AddContent(37, "Recipients");
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(39, "tr");
        // One header cell per recipient name. Each body row then emits one cell per claimant
        // recipient, so the columns line up only when both lists are in the same order.
        foreach (var recipientName in ViewModel.RecipientNames)
        {
            builder.OpenElement(40, "td");
            builder.AddContent(41, recipientName);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(43, "tbody");
        foreach (var claimant in ViewModel.LetterRecipients)
        {
            // The id ties the label to its checkbox, so clicking the claimant name toggles the
            // box.
            var checkBoxId = $"{claimant.ClaimantCarrierProductId}_attn";
            var claimantRecipients = ViewModel.GetClaimantRecipients(claimant.ClaimantCarrierProductId);

            builder.OpenElement(44, "tr");
            builder.OpenElement(45, "td");
            builder.AddAttribute(46, "class", "claimant-name");
            builder.OpenComponent<TelerikCheckBox<bool>>(47);
            builder.AddComponentParameter(48, "Id", checkBoxId);
            // Besides storing Selected through ValueChanged, the change is passed to the view
            // model so it can update that claimant's recipients.
            builder.AddComponentParameter(49, "OnChange", EventCallback.Factory.Create<object>(this, (object value) =>
            {
                ViewModel.ToggleClaimantRecipient((bool)value, claimant.ClaimantCarrierProductId);
            }));
            builder.AddComponentParameter(50, "Value", claimant.Selected);
            builder.AddComponentParameter(51, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { claimant.Selected = value; }));
            builder.AddComponentParameter(52, "ValueExpression", (System.Linq.Expressions.Expression<Func<bool>>)(() => claimant.Selected));
            builder.CloseComponent();
            builder.OpenElement(54, "label");
            builder.AddAttribute(55, "for", checkBoxId);
            builder.AddContent(56, claimant.Name);
            builder.CloseElement();
            builder.CloseElement();

            foreach (var recipient in claimantRecipients)
            {
                builder.OpenElement(57, "td");
                builder.AddAttribute(58, "class", recipient.CanEdit ? string.Empty : "cursor-disabled");
                builder.OpenComponent<TelerikCheckBox<bool>>(59);
                // A recipient can be ticked only when it is editable and has an address.
                // Recipients without an address also get a tooltip and a class explaining why.
                builder.AddComponentParameter(60, "Enabled", recipient != null && recipient.CanEdit && recipient.HasAddress);
                builder.AddComponentParameter(61, "Class", recipient.HasAddress ? string.Empty : "cursor-disabled-no-address");
                builder.AddComponentParameter(62, "Title", recipient.HasAddress ? string.Empty : "Recipient does not have a valid address");
                builder.AddComponentParameter(63, "Value", recipient.Enabled);
                builder.AddComponentParameter(64, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { recipient.Enabled = value; }));
                builder.AddComponentParameter(65, "ValueExpression", (System.Linq.Expressions.Expression<Func<bool>>)(() => recipient.Enabled));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(67, "tfoot");
        builder.OpenElement(68, "tr");
        builder.OpenElement(69, "td");
        builder.AddAttribute(70, "colspan", recipientColumns + 1);
        builder.AddContent(71, "Note: Assigned agent(s) will receive copies of all correspondence.");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuildSectionsContent(RenderTreeBuilder builder)
    {
        // Existing layouts are shown first, even while another load is in progress. The loader
        // appears only when there is nothing to show, and the empty message only when loading has
        // finished with no layouts.
        if (ViewModel.FormLetter?.Layouts.Any() == true)
        {
            builder.OpenComponent<TelerikPanelBar>(81);
            builder.AddComponentParameter(82, "Data", (IEnumerable<object>)ViewModel.FormLetter.Layouts);
            // Single mode lets only one section panel be expanded at a time.
            builder.AddComponentParameter(83, "ExpandMode", PanelBarExpandMode.Single);
            builder.AddAttribute(84, "PanelBarBindings", (RenderFragment)(bindingsBuilder =>
            {
                bindingsBuilder.OpenComponent<PanelBarBinding>(85);
                bindingsBuilder.AddComponentParameter(86, "Level", (int?)0);
                bindingsBuilder.AddAttribute(87, "HeaderTemplate", (RenderFragment<object>)(context => headerBuilder =>
                {
                    if (context is FormLetterLayoutDetails item)
                    {
                        headerBuilder.OpenComponent<TelerikCheckBox<bool>>(88);
                        // Required sections cannot be unticked.
                        headerBuilder.AddComponentParameter(89, "Enabled", !item.Required);
                        headerBuilder.AddComponentParameter(90, "Id", "myCheckBox");
                        headerBuilder.AddComponentParameter(91, "Size", "lg");
                        // Re-renders after a tick so the check icon and the section body below
                        // appear or disappear at once.
                        headerBuilder.AddComponentParameter(92, "OnChange", EventCallback.Factory.Create<object>(this, (object value) => { StateHasChanged(); }));
                        headerBuilder.AddComponentParameter(93, "Value", item.IsSelected);
                        headerBuilder.AddComponentParameter(94, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { item.IsSelected = value; }));
                        headerBuilder.AddComponentParameter(95, "ValueExpression", (System.Linq.Expressions.Expression<Func<bool>>)(() => item.IsSelected));
                        headerBuilder.CloseComponent();

                        headerBuilder.OpenElement(97, "label");
                        headerBuilder.AddAttribute(98, "style", "margin-left: 10px; margin-right: 10px;");
                        headerBuilder.AddContent(99, item.Label);
                        headerBuilder.CloseElement();

                        if (item.IsSelected)
                        {
                            headerBuilder.OpenComponent<TelerikSvgIcon>(100);
                            headerBuilder.AddComponentParameter(101, "Icon", (ISvgIcon)SvgIcon.CheckCircle);
                            headerBuilder.AddComponentParameter(102, "Size", "lg");
                            // A ticked section with invalid fields shows a warning colour instead
                            // of success, using the colours defined in the style block.
                            headerBuilder.AddComponentParameter(103, "ThemeColor", item.IsValid() ? "success" : "warning");
                            headerBuilder.CloseComponent();
                        }
                    }
                }));
                bindingsBuilder.AddAttribute(104, "ContentTemplate", (RenderFragment<object>)(context => contentBuilder =>
                {
                    // The body is rendered only for ticked sections, so unticked sections collapse
                    // to their header.
                    if (context is FormLetterLayoutDetails item && item.IsSelected)
                    {
                        contentBuilder.OpenComponent<Card>(105);
                        contentBuilder.AddAttribute(106, "ChildContent", (RenderFragment)(cardBuilder =>
                        {
                            cardBuilder.OpenComponent<CardBody>(107);
                            cardBuilder.AddAttribute(108, "ChildContent", (RenderFragment)(bodyBuilder =>
                            {
                                // A section without fields still goes on the letter, and a note
                                // says so instead of an empty card.
                                if (item.Fields.Any())
                                {
                                    foreach (var field in item.Fields)
                                    {
                                        bodyBuilder.OpenComponent<FieldRenderComponent>(109);
                                        bodyBuilder.AddComponentParameter(110, "Field", field);
                                        bodyBuilder.CloseComponent();
                                    }
                                }
                                else
                                {
                                    bodyBuilder.AddMarkupContent(111, "<p>This section will be included on the letter.</p>");
                                }
                            }));
                            cardBuilder.CloseComponent();
                        }));
                        contentBuilder.CloseComponent();
                    }
                }));
                bindingsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            return;
        }

        if (ViewModel.IsLoading)
        {
            builder.OpenComponent<Loader>(112);
            builder.CloseComponent();
            return;
        }

        builder.AddMarkupContent(113, "<b>No Letters Available</b>");
    }

    protected override async Task OnInitializedAsync()
    {
        // Without button data, LifeWaiverTaskId keeps its default of 0, so the recipients step is
        // shown.
        if (SelectedButton?.Data is not null)
        {
            LifeWaiverTaskId = SelectedButton.Data["LifeWaiverTaskId"].GetValue<int>();
        }
    }

    private void LoadLetterDetails(int formLetterId)
    {
        // Skips reloading when the letter is already the current one.
        if (RequestObject.FormLetterId == formLetterId)
        {
            return;
        }

        // The id is set before the load starts so repeated change events are skipped while it
        // runs.
        RequestObject.FormLetterId = formLetterId;
        // The load is not awaited. After it completes, a failed load clears the id back to 0, so
        // picking the same letter again retries instead of being skipped by the guard above.
        ViewModel.LoadFormLetterDetailsAsync((int)Region, RegionKey.ToInt(), formLetterId).ContinueWith(_ =>
        {
            if (!ViewModel.IsLoaded)
            {
                RequestObject.FormLetterId = 0;
            }
        });
    }

    /// <summary>
    /// After the service call succeeds, the window is closed and all wizard state is reset.
    /// </summary>
    internal override async Task OnSuccess()
    {
        CloseCadenceLetterWindow();
    }

    public override async Task RenderAsync()
    {
        // The view model is loaded for the current task before the window opens, so the first step
        // has its letter list.
        await ViewModel.LoadAsync(new IntParameter(LifeWaiverTaskId));
        _showLetter = true;
        StateHasChanged();
    }

    /// <summary>
    /// Target of the cascaded Updated delegate. Here it writes an information log entry.
    /// </summary>
    public override void OnViewModelChange()
    {
		Logger.LogInformation( "************** OnUpdate => OnViewModelChange ****************");
    }

    private async Task SubmitLetter()
    {
        // The id can still be 0 when a failed load cleared it or no change event set it. The
        // dropdown's bound value is used instead.
        if (RequestObject.FormLetterId == 0)
        {
            RequestObject.FormLetterId = _selectedLetter;
        }
        RequestObject.TemplateReplacementValues = ViewModel.GetTemplateReplacementValues();
        // Tracking defaults and enclosure defaults are merged into one list. For example, ids [3,
        // 4] plus enclosures [9] give [3, 4, 9].
        var defaults = ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIds.ToList();
        defaults.AddRange(ViewModel.SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures.ToList());

        RequestObject.InsuranceAgencyDocumentTrackingDefaultIds = defaults;
        await ExecuteServiceControl();
    }

    private void StepChange(WizardStepChangeEventArgs obj)
    {
        // HANDLE NEXT
        if (obj.TargetIndex > _wizardStep)
        {
            // VALIDATE VIEWMODEL INPUT FIELDS
            if (_wizardStep == 1 && LifeWaiverTaskId != 586)
            {
                // If LetterRecipients is null this is null, and the "== true" test below then
                // matches no recipients, leaving the map empty.
                var selectedLettersFor = ViewModel.LetterRecipients?.Where(w => w.Selected)
                    .Select(s => s.ClaimantCarrierProductId);
                var selectedRecipients = ViewModel.Recipients.Where(w =>
                    selectedLettersFor?.Contains(w.ClaimantCarrierProductId) == true);
                // Maps each checked claimant id to its ticked recipient person ids. Claimant 10
                // with person 5 ticked and person 6 unticked gives {10: {5}}. A checked claimant
                // with nothing ticked still gets an empty set, and unchecked claimants are left
                // out.
                var transformedRecipients = new Dictionary<int, ICollection<int>>();
                foreach (var recipient in selectedRecipients)
                {
                    if (!transformedRecipients.ContainsKey(recipient.ClaimantCarrierProductId))
                    {
                        transformedRecipients.Add(recipient.ClaimantCarrierProductId, new HashSet<int>());
                    }

                    if (recipient.Enabled)
                    {
                        transformedRecipients[recipient.ClaimantCarrierProductId].Add(recipient.RecipientPersonId);
                    }
                }

                RequestObject.Recipients = transformedRecipients;
            }

            // Leaving the Sections step, whose index is 2 normally or 1 for task 586, validates
            // the fields and prepares the preview.
            if (_wizardStep == 2 || _wizardStep == 1 && LifeWaiverTaskId == 586)
            {
                if (!ViewModel.IsValid)
                {
                    // Cancelling the step change keeps the wizard on the Sections step.
                    obj.IsCancelled = true;
                    Notification.Show("Please ensure all required data is filled out before continuing.", "warning");
                }

                // SETUP AND LOAD PDF
                RequestObject.TemplateReplacementValues = ViewModel.GetTemplateReplacementValues();
                // Template values are recomputed just before the preview so the PDF reflects the
                // latest section input.
                ViewModel.PreviewLetter(RequestObject);
            }
        }
    }

    /// <summary>
    /// Shared by the title-bar close and OnSuccess.
    /// </summary>
    private void CloseCadenceLetterWindow()
    {
        // CLEAR VARIABLES
        RequestObject.FormLetterId = 0;
        // Resetting FormLetterId and _selectedLetter lets the next opening reload any letter,
        // including the one used last.
        _selectedLetter = 0;
        _wizardStep = 0;
        // CLEAR VIEWMODEL
        ViewModel.Clear();
        // The window is hidden only after the view model is cleared, and StateHasChanged then
        // renders the hidden window.
        _showLetter = false;
        StateHasChanged();
    }
}
