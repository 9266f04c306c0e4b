/*
 * Renders an editing window for one claim note held in the Note view model. It shows claimant
 * contact details, read-only type and task dropdowns, task status and expiration, document
 * tracking, comments, reminders, attachments and a tray of action buttons. BuildRenderTree emits
 * the window and two companion modals, and the window's child content flows through
 * RenderWindowContent into helper methods, most of which open a region so their sequence numbers
 * stay local. Field edits are written straight into Note.ClaimNoteData through ValueChanged
 * callbacks, while save, delete, close, upload and expire are handed to Note's own methods. The
 * component subscribes to Note.OnChange in OnInitialized and unsubscribes in Dispose, so the two
 * must stay paired.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Global.RazorComponents.Regions;
using Jaldalia.Business.Models.ResponseModels;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Notes;

#region Using Directives

using Microsoft.AspNetCore.Components;
using Models.BusinessModels;
using Models.BusinessModels.InsuranceAgencies;
using Models.RequestModels.Examiner.ClaimSet;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

#endregion

public partial class FtClaimNoteWindow : ComponentBase, IDisposable
{
    #region Dependency Injection

    [Inject] private ClaimSetViewModel ClaimSetViewModel { get; set; }

    [Inject] private CarrierInformationViewModel CarrierInformationViewModel { get; set; }

    [Inject] private IFtPrompt Prompt { get; set; }

    [Inject] private IFtNotification Notification { get; set; }

    [Inject] private IJSRuntime JsRuntime { get; set; }

    [Inject] private NotesContainerViewModel NotesContainer { get; set; }

    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    #endregion

    #region Parameters

    /// <summary>
    /// Required because OnInitialized and every render dereference Note without a null check; a
    /// missing Note throws during initialization.
    /// </summary>
    [Parameter, EditorRequired] public NoteViewModel Note { get; set; }

    #endregion

    #region Private Fields

    private CpWindow _claimNoteWindow;
    /// <summary>
    /// Captured on the pre element in RenderComments and passed to the scrollToEnd script after
    /// each render.
    /// </summary>
    private ElementReference _oldNotes;
    /// <summary>
    /// Stays null until OnInitializedAsync completes; Caseworker copes with that through the
    /// null-conditional access.
    /// </summary>
    private AuthenticationState _authenticationState;
    /// <summary>
    /// Set by reference capture in BuildRenderTree, so it is null before the first render and
    /// ScheduleCall guards with ?.
    /// </summary>
    private CpScheduleCallModal _callModal;
    /// <summary>
    /// Captured only while NewClaimNoteWindow is rendered, which needs note data and a loaded claim
    /// set; AddNewNote does nothing until that has happened once.
    /// </summary>
    private NewClaimNoteWindow _newClaimNoteWindow;

    /// <summary>
    /// Picks the caseworker whose LoginAccountId equals the value GetLoginAccountId gives for the
    /// signed-in user. It yields null when the caseworker list is null, the authentication state
    /// has not loaded yet, or no entry matches.
    /// </summary>
    private Caseworker Caseworker => CarrierInformationViewModel.Caseworkers?
        .FirstOrDefault(f => f.LoginAccountId == _authenticationState?.User.GetLoginAccountId());

    #endregion

    #region LifeCycle Events

    /// <summary>
    /// Runs before OnInitializedAsync, so the view model can trigger re-renders from the start.
    /// </summary>
    protected override void OnInitialized()
    {
        // The same method group is removed in Dispose; delegate equality on StateHasChanged and
        // this instance lets the removal match.
        Note.OnChange += StateHasChanged;
        base.OnInitialized();
    }

    protected override async Task OnInitializedAsync()
    {
        // The first render can happen while this await is pending. During that render Caseworker
        // is null, so the "Remind Me" box only appears after the state arrives and the component
        // renders again.
        _authenticationState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // Runs after every render, not only the first, so the comment display scrolls to its end
        // each time the component re-renders, for example after notes change.
        JsRuntime.InvokeVoidAsync("scrollToEnd", _oldNotes);
        base.OnAfterRender(firstRender);
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        #region CpWindow

        // Sequence numbers are fixed literals so the diff can match frames across renders;
        // conditional blocks keep their own numbers rather than shifting later ones.
        __builder.OpenComponent<CpWindow>(0);
        __builder.AddComponentParameter(1, "Width", "750px");
        __builder.AddComponentParameter(2, "WindowTitle", "Note");
        // Closing and minimizing are delegated to the view model, which owns the window's
        // lifecycle.
        __builder.AddComponentParameter(3, "OnCloseClick", EventCallback.Factory.Create<MouseEventArgs>(this, Note.CloseNote));
        __builder.AddComponentParameter(4, "OnMinimizeClick", EventCallback.Factory.Create<MouseEventArgs>(this, Note.MinimizeNote));
        // Visible and VisibleChanged form a two-way binding, so the window can hide itself and
        // write the new state back into Note.WindowIsVisible.
        __builder.AddComponentParameter(5, "Visible", Note.WindowIsVisible);
        __builder.AddComponentParameter(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => Note.WindowIsVisible = value));
        // The window body is supplied as a fragment, so RenderWindowContent runs when the window
        // renders its content, not at this point.
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)RenderWindowContent);
        __builder.CloseComponent();

        // The add-note window needs the claim set id and the note's product ids, so it is only
        // rendered when both the note data and the claim set are available.
        if (Note.ClaimNoteData is not null
            && ClaimSetViewModel.IsLoaded)
        {
            __builder.OpenComponent<NewClaimNoteWindow>(8);
            // The claim set id is passed as a string key.
            __builder.AddComponentParameter(9, "RegionKey", ClaimSetViewModel.ClaimSetId.ToString());
            __builder.AddComponentParameter(10, "CarrierProductId", Note.ClaimNoteData.CarrierProductId);
            __builder.AddComponentParameter(11, "ClaimantCarrierProductId", Note.ClaimNoteData.ClaimantCarrierProductId);
            __builder.AddComponentReferenceCapture(12, component => _newClaimNoteWindow = (NewClaimNoteWindow)component);
            __builder.CloseComponent();
        }

        // Always rendered, so ScheduleCall has a modal to show once the first render has captured
        // it.
        __builder.OpenComponent<CpScheduleCallModal>(13);
        __builder.AddComponentReferenceCapture(14, component => _callModal = (CpScheduleCallModal)component);
        __builder.CloseComponent();
        #endregion

    }

    #endregion

    #region Rendering

    private void RenderWindowContent(RenderTreeBuilder builder)
    {
        // The loader does not exclude the content: when IsLoading is true and data is present,
        // both are shown.
        if (Note.IsLoading)
        {
            builder.OpenComponent<Loader>(0);
            builder.CloseComponent();
        }

        // Without note data there is nothing to bind, so the content and the button tray are both
        // skipped and only the loader, if any, appears.
        if (Note.ClaimNoteData is not null)
        {
            RenderNoteContent(builder, 1);
            RenderButtonTray(builder, 2);
        }
    }

    private void RenderNoteContent(RenderTreeBuilder builder, int sequence)
    {
        // The region gives the helper its own sequence space, so its numbering from 0 cannot
        // collide with the caller's 1 and 2.
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "content-wrap");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "claim-note-content-wrap");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "contact");
        RenderKeyValue(builder, 6, "Full Name:", Note.ClaimNoteData.ClaimantNoteDetail.FullName);
        RenderKeyValue(builder, 7, "Telephone:", Note.ClaimNoteData.ClaimantNoteDetail.ContactPhone);
        RenderKeyValue(builder, 8, "Alt Tel:", Note.ClaimNoteData.ClaimantNoteDetail.AlternatePhone);
        // The product name is resolved from the note's CarrierProductId through the carrier view
        // model.
        RenderKeyValue(builder, 9, "Product:", CarrierInformationViewModel.GetCarrierProductName(Note.ClaimNoteData.CarrierProductId));
        builder.CloseElement();

        RenderTaskSelects(builder, 10);

        builder.CloseElement();

        // The tracking section and its leading divider are emitted only when the view model
        // reports tracking items.
        if (Note.HasTrackingItems)
        {
            RenderDocumentTracking(builder, 11);
        }

        builder.AddMarkupContent(12, "<hr>");

        // The region service controls are keyed by the note's id as a string, scoping them to this
        // note.
        builder.OpenComponent<FtRegionServiceControls>(13);
        builder.AddComponentParameter(14, "Region", BusinessRegion.Note);
        builder.AddComponentParameter(15, "RegionKey", Note.ClaimNoteData.ClaimantNoteId.ToString());
        builder.CloseComponent();

        RenderComments(builder, 16);

        builder.AddMarkupContent(17, "<hr>");

        builder.OpenComponent<TelerikTabStrip>(18);
        builder.AddComponentParameter(19, "Width", "100%");
        builder.AddComponentParameter(20, "ChildContent", (RenderFragment)RenderTabs);
        builder.CloseComponent();

        builder.CloseElement();

        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a label and value pair inside its own region; the value goes through AddContent as
    /// an object, so it is shown as text and null shows as an empty span.
    /// </summary>
    private static void RenderKeyValue(RenderTreeBuilder builder, int sequence, string label, object value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "kvp");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenElement(4, "span");
        builder.AddContent(5, value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds two columns: the first holds the note type dropdown and, for tasks, the task and
    /// task-option dropdowns; the second holds the expiration date and task status for tasks. Both
    /// columns are emitted even when the second is empty.
    /// </summary>
    private void RenderTaskSelects(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "claim-tasks-selects-wrap");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "task-selects-wrap");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "field-wrap");
        builder.AddMarkupContent(6, "<label for=\"note-type-dropdown\">Type</label>");
        builder.OpenComponent<TelerikDropDownList<ClaimantNoteType, int?>>(7);
        builder.AddComponentParameter(8, "Id", "note-type-dropdown");
        builder.AddComponentParameter(9, "Data", CarrierInformationViewModel.NoteTypes);
        builder.AddComponentParameter(10, "CssClass", "ft-dropdown");
        // Disabled, so the type is display-only, though ValueChanged is still wired to
        // ClaimantNoteTypeId.
        builder.AddComponentParameter(11, "Enabled", false);
        builder.AddComponentParameter(12, "TextField", "TypeName");
        builder.AddComponentParameter(13, "ValueField", "ClaimantNoteTypeId");
        builder.AddComponentParameter(14, "Value", Note.ClaimNoteData.ClaimantNoteTypeId);
        builder.AddComponentParameter(15, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.ClaimNoteData.ClaimantNoteTypeId = value));
        // ValueExpression tells the input which model field it is bound to, which Blazor input
        // components use for validation messages.
        builder.AddComponentParameter(16, "ValueExpression", (Expression<Func<int?>>)(() => Note.ClaimNoteData.ClaimantNoteTypeId));
        builder.CloseComponent();
        builder.CloseElement();

        if (Note.IsTask)
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "field-wrap");
            builder.AddMarkupContent(19, "<label for=\"task-dropdown\">Task</label>");
            builder.OpenComponent<TelerikDropDownList<InsuranceAgencyLifeWaiverTask, int?>>(20);
            builder.AddComponentParameter(21, "Id", "task-dropdown");
            builder.AddComponentParameter(22, "Data", CarrierInformationViewModel.Tasks);
            builder.AddComponentParameter(23, "Enabled", false);
            builder.AddComponentParameter(24, "CssClass", "ft-dropdown");
            builder.AddComponentParameter(25, "TextField", "TaskName");
            builder.AddComponentParameter(26, "ValueField", "LifeWaiverTaskId");
            builder.AddComponentParameter(27, "Value", Note.ClaimNoteData.LifeWaiverTaskId);
            builder.AddComponentParameter(28, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.ClaimNoteData.LifeWaiverTaskId = value));
            builder.AddComponentParameter(29, "ValueExpression", (Expression<Func<int?>>)(() => Note.ClaimNoteData.LifeWaiverTaskId));
            builder.CloseComponent();
            builder.CloseElement();

            // "is true" treats a null option list the same as an empty one, so the option dropdown
            // is hidden in both cases.
            if (Note.AvailableTaskOptions?.Any() is true)
            {
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "field-wrap");
                builder.AddMarkupContent(32, "<label for=\"task-dropdown\">Task Option</label>");
                builder.OpenComponent<TelerikDropDownList<LifeWaiverTaskOption, int?>>(33);
                builder.AddComponentParameter(34, "Id", "task-dropdown");
                builder.AddComponentParameter(35, "Data", Note.AvailableTaskOptions);
                builder.AddComponentParameter(36, "Enabled", false);
                builder.AddComponentParameter(37, "CssClass", "ft-dropdown");
                builder.AddComponentParameter(38, "TextField", "OptionName");
                builder.AddComponentParameter(39, "ValueField", "LifeWaiverTaskOptionId");
                builder.AddComponentParameter(40, "Value", Note.ClaimNoteData.LifeWaiverTaskOptionId);
                builder.AddComponentParameter(41, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.ClaimNoteData.LifeWaiverTaskOptionId = value));
                builder.AddComponentParameter(42, "ValueExpression", (Expression<Func<int?>>)(() => Note.ClaimNoteData.LifeWaiverTaskOptionId));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        builder.CloseElement();

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "task-selects-wrap");

        // Expiration date and task status are the only editable task fields here and appear only
        // for task notes.
        if (Note.IsTask)
        {
            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "field-wrap");
            builder.AddMarkupContent(47, "<label>Expiration Date</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(48);
            builder.AddComponentParameter(49, "Value", Note.ClaimNoteData.ExpirationDate);
            builder.AddComponentParameter(50, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Note.ClaimNoteData.ExpirationDate = value));
            builder.AddComponentParameter(51, "ValueExpression", (Expression<Func<DateTime?>>)(() => Note.ClaimNoteData.ExpirationDate));
            builder.AddComponentParameter(52, "ChildContent", (RenderFragment)RenderDateFormatPlaceholder);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "field-wrap");
            builder.AddMarkupContent(55, "<label for=\"task-status-dropdown\">Task Status</label>");
            builder.OpenComponent<TelerikDropDownList<TaskStatuses, int?>>(56);
            builder.AddComponentParameter(57, "Id", "task-status-dropdown");
            builder.AddComponentParameter(58, "Data", TaskStatuses.List);
            builder.AddComponentParameter(59, "CssClass", "ft-dropdown");
            builder.AddComponentParameter(60, "Value", Note.ClaimNoteData.TaskStatusId);
            builder.AddComponentParameter(61, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.ClaimNoteData.TaskStatusId = value));
            builder.AddComponentParameter(62, "ValueExpression", (Expression<Func<int?>>)(() => Note.ClaimNoteData.TaskStatusId));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.CloseElement();

        builder.CloseRegion();
    }

    /// <summary>
    /// Supplies the YYYY/MM/DD placeholders shown in the date pickers' input while parts are
    /// unfilled; both date pickers reuse it.
    /// </summary>
    private static void RenderDateFormatPlaceholder(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DatePickerFormatPlaceholder>(0);
        builder.AddComponentParameter(1, "Year", "YYYY");
        builder.AddComponentParameter(2, "Month", "MM");
        builder.AddComponentParameter(3, "Day", "DD");
        builder.CloseComponent();
    }

    /// <summary>
    /// Lists each tracked document with a nullable Returned checkbox. A status select follows only
    /// when Returned is exactly true; false or null hide it.
    /// </summary>
    private void RenderDocumentTracking(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);

        builder.AddMarkupContent(0, "<hr>");
        builder.AddMarkupContent(1, "<span class=\"header\">Document Tracking</span>");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "claim-document-tracking-wrap");

        foreach (var trackingItem in Note.ClaimNoteData.DocumentTracking)
        {
            // Sequence numbers 4 to 12 repeat on every iteration with no key, so the diff matches
            // tracking rows by position.
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "field");
            // The foreach variable is scoped to each iteration, so every setter lambda writes to
            // its own tracking item rather than to the last one.
            RenderNullableCheckBox(builder, 6, trackingItem.DisplayName, trackingItem.Returned, value => trackingItem.Returned = value);

            if (trackingItem.Returned == true)
            {
                builder.OpenElement(7, "span");
                builder.AddAttribute(8, "class", "select-box");
                builder.OpenComponent<FtEnumSelectList<TrackingReceivedStatus>>(9);
                builder.AddComponentParameter(10, "AllowDefaultValue", false);
                builder.AddComponentParameter(11, "Value", trackingItem.ReturnedState);
                // The enum select reports an int, which is stored directly in ReturnedState.
                builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<int>(this, value => trackingItem.ReturnedState = value));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();

        builder.CloseRegion();
    }

    /// <summary>
    /// Shows the note's existing text read-only in a pre element, with a textarea for new text
    /// bound to NewNote, followed by the priority and reviewed checkboxes.
    /// </summary>
    private void RenderComments(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "claim-comments-wrap");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "comments");
        builder.AddMarkupContent(4, "<label for=\"new-note\">Comments</label>");
        builder.OpenElement(5, "pre");
        builder.AddAttribute(6, "class", "note-display");
        // Gives scrollToEnd a handle on this pre element so long note histories open scrolled to
        // the latest entry.
        builder.AddElementReferenceCapture(7, element => _oldNotes = element);
        builder.AddContent(8, Note.ClaimNoteData.Notes);
        builder.CloseElement();
        builder.OpenElement(9, "textarea");
        builder.AddAttribute(10, "id", "new-note");
        builder.AddAttribute(11, "placeholder", "Add text here to append to the note.");
        builder.AddAttribute(12, "cols", "50");
        builder.AddAttribute(13, "rows", "2");
        // This is a hand-built bind: the value is formatted for the attribute, the onchange binder
        // writes the text back to NewNote, and SetUpdatesAttributeName marks value as
        // browser-updated so later renders keep it in step. NewNote is updated on change,
        // typically on blur, not on each keystroke.
        builder.AddAttribute(14, "value", BindConverter.FormatValue(Note.ClaimNoteData.NewNote));
        builder.AddAttribute(15, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => Note.ClaimNoteData.NewNote = value), Note.ClaimNoteData.NewNote));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "mark");
        builder.OpenComponent<FtCheckBox>(18);
        builder.AddComponentParameter(19, "Label", "Mark As High Priority");
        // Checked only when PriorityId is 1; for example, a PriorityId of 3 shows unchecked, and
        // toggling then sets 1 on check or 2 on uncheck.
        builder.AddComponentParameter(20, "Value", Note.ClaimNoteData.PriorityId == 1);
        builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<bool>(this, v => Note.ClaimNoteData.PriorityId = v ? 1 : 2));
        builder.CloseComponent();
        builder.OpenComponent<FtCheckBox>(22);
        builder.AddComponentParameter(23, "Label", "Mark As Reviewed");
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseRegion();
    }

    /// <summary>
    /// The Reminders tab is only offered when Note.IsNotCall is true; the Attachment tab is always
    /// present.
    /// </summary>
    private void RenderTabs(RenderTreeBuilder builder)
    {
        if (Note.IsNotCall)
        {
            var me = Caseworker;
            // Finds the remind-list entry for the signed-in caseworker; it is null when no entry
            // matches, and then the "Remind Me" box is not rendered.
            var myCw = Note.RemindCaseWorkers.FirstOrDefault(f => f.CaseWorkerId == me?.CaseworkerId);
            builder.OpenComponent<TabStripTab>(0);
            builder.AddComponentParameter(1, "Title", "Reminders");
            // myCw is computed once per render and captured in the fragment, so the reminders tab
            // uses the same entry object as the list below.
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(reminderBuilder => RenderReminders(reminderBuilder, myCw)));
            builder.CloseComponent();
        }

        builder.OpenComponent<TabStripTab>(3);
        builder.AddComponentParameter(4, "Title", "Attachment");
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)RenderAttachments);
        builder.CloseComponent();
    }

    /// <summary>
    /// "Remind Me" toggles the same RemindCaseWorkerSelected object that also appears in the
    /// caseworker list, so both checkboxes show one Selected value.
    /// </summary>
    private void RenderReminders(RenderTreeBuilder builder, RemindCaseWorkerSelected myCw)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "claim-reminder-wrap");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "reminder");
        if (myCw is not null)
        {
            RenderNullableCheckBox(builder, 4, "Remind Me", myCw.Selected, value => myCw.Selected = value);
        }

        RenderNullableCheckBox(builder, 5, "Remind Creator", Note.ClaimNoteData.RemindCreator, value => Note.ClaimNoteData.RemindCreator = value);
        RenderNullableCheckBox(builder, 6, "Set A Reminder", Note.ClaimNoteData.Remind, value => Note.ClaimNoteData.Remind = value);
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "reminder");
        builder.AddMarkupContent(9, "<label>Remind Date</label>");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(10);
        builder.AddComponentParameter(11, "Format", "MM/dd/yyyy");
        builder.AddComponentParameter(12, "Value", Note.ClaimNoteData.RemindDate);
        builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Note.ClaimNoteData.RemindDate = value));
        builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<DateTime?>>)(() => Note.ClaimNoteData.RemindDate));
        builder.AddComponentParameter(15, "ChildContent", (RenderFragment)RenderDateFormatPlaceholder);
        builder.CloseComponent();

        builder.OpenElement(16, "ul");
        // Every remind caseworker gets a left-positioned checkbox; each lambda captures its own
        // loop item, as in document tracking.
        foreach (var caseWorker in Note.RemindCaseWorkers)
        {
            builder.OpenElement(17, "li");
            builder.OpenComponent<FtCheckBox>(18);
            builder.AddComponentParameter(19, "Label", caseWorker.LastNameFirst);
            builder.AddComponentParameter(20, "CheckBoxPosition", FtCheckBox.Position.Left);
            builder.AddComponentParameter(21, "NullableValue", caseWorker.Selected);
            builder.AddComponentParameter(22, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => caseWorker.Selected = value));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // The dismissed flag is only offered for an existing note, not while Note.NewNote is true.
        if (!Note.NewNote)
        {
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "reminder");
            RenderNullableCheckBox(builder, 25, "Reminder Dismissed", Note.ClaimNoteData.ReminderIsDismissed, value => Note.ClaimNoteData.ReminderIsDismissed = value);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Lists attachments with a confirmed delete link and a download link, then shows an uploader
    /// while there are fewer than six.
    /// </summary>
    private void RenderAttachments(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "attachment-wrap");
        builder.AddMarkupContent(2, "<small>Attachments (Maximum of 6):</small>");
        builder.OpenComponent<Spacer>(3);
        builder.AddComponentParameter(4, "Size", Spacer.SpacerSize.Micro);
        builder.CloseComponent();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "attachment-list");
        // A null attachment list is treated as empty, so the list renders with no rows.
        foreach (var attachment in Note.Attachments ?? new List<Attachment>())
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "attachment");
            builder.OpenElement(9, "a");
            builder.AddAttribute(10, "class", "clickable");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                // Note.DeleteFile is passed as the confirmation callback, so the file is only
                // deleted if the prompt is accepted.
                Prompt.Show("Delete Attachment", $"Are you sure you want to delete {attachment.Name}?", () => Note.DeleteFile(attachment));
            }));
            builder.AddContent(12, "X");
            builder.CloseElement();
            builder.AddContent(13, " - ");
            builder.OpenElement(14, "a");
            builder.AddAttribute(15, "class", "clickable");
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Note.DownloadFile(attachment)));
            builder.AddContent(17, attachment.Name);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "attachment-upload");
        // Lifted comparison: with a null list, null < 6 is false and the uploader is hidden. Five
        // attachments show it, and six hide it.
        if (Note.Attachments?.Count() < 6)
        {
            builder.OpenComponent<CpFileDragAndDrop<UploadAttachmentResponse>>(20);
            // The upload endpoint comes from the view model, and success and error results are
            // passed back to Note's handlers.
            builder.AddComponentParameter(21, "Endpoint", Note.GetApiUploadRoute());
            builder.AddComponentParameter(22, "OnSuccess", EventCallback.Factory.Create<UploadAttachmentResponse>(this, Note.OnLocalUploadSuccess));
            builder.AddComponentParameter(23, "OnError", EventCallback.Factory.Create<string>(this, Note.OnLocalUploadError));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Schedule A Call and Add A New Note open the local modals; Save, Delete and Cancel go to the
    /// view model. Cancel uses the same CloseNote as the window's close button.
    /// </summary>
    private void RenderButtonTray(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "bottom-btn-tray");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "field-box");
        RenderButton(builder, 4, "Schedule A Call", EventCallback.Factory.Create<MouseEventArgs>(this, ScheduleCall));
        RenderButton(builder, 5, "Add A New Note", EventCallback.Factory.Create<MouseEventArgs>(this, AddNewNote));
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "field-box");
        RenderButton(builder, 8, "Save", EventCallback.Factory.Create<MouseEventArgs>(this, Note.Save));
        RenderButton(builder, 9, "Delete", EventCallback.Factory.Create<MouseEventArgs>(this, Note.PromptDelete));
        RenderButton(builder, 10, "Cancel", EventCallback.Factory.Create<MouseEventArgs>(this, Note.CloseNote));
        builder.CloseElement();

        builder.CloseElement();

        // Fax and Expire Task are only shown for existing notes, and Expire Task is shown only
        // when the note is a task.
        if (!Note.NewNote)
        {
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "field-box");
            builder.AddMarkupContent(13, "<button class=\"btn btn-secondary\">Send Fax</button>");
            if (Note.IsTask)
            {
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "class", "btn btn-secondary");
                builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    // ExpireTask runs only when the prompt is confirmed.
                    Prompt.Show("Expire", "Are you sure you would like to expire the task?", Note.ExpireTask);
                }));
                builder.AddContent(17, "Expire Task");
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.CloseRegion();
    }

    /// <summary>
    /// The type="button" attribute keeps the button from submitting an enclosing form, so clicks
    /// only raise onClick.
    /// </summary>
    private static void RenderButton(RenderTreeBuilder builder, int sequence, string text, EventCallback<MouseEventArgs> onClick)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "onclick", onClick);
        builder.AddAttribute(3, "class", "btn btn-secondary");
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps FtCheckBox in its own region so callers can reuse it at any sequence. Creating the
    /// callback with this as receiver makes the component re-render after the setter runs.
    /// </summary>
    private void RenderNullableCheckBox(RenderTreeBuilder builder, int sequence, string label, bool? value, Action<bool?> setter)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<FtCheckBox>(0);
        builder.AddComponentParameter(1, "Label", label);
        builder.AddComponentParameter(2, "NullableValue", value);
        builder.AddComponentParameter(3, "NullableValueChanged", EventCallback.Factory.Create(this, setter));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    #endregion

    #region Other

    private void ScheduleCall()
    {
        // The modal reference exists only after the first render has captured it.
        _callModal?.Show();
    }

    private void AddNewNote()
    {
        _newClaimNoteWindow?.Show();
    }

    /// <summary>
    /// Without this unsubscription the view model would keep a reference to this component and keep
    /// calling StateHasChanged on it after it leaves the page.
    /// </summary>
    public void Dispose()
    {
        Note.OnChange -= StateHasChanged;
    }

    #endregion
}
