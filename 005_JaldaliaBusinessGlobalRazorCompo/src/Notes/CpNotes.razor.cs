/*
 * Renders a paged, sortable, filterable Telerik grid of claimant note/task rows, building all
 * markup in code rather than in a Razor template. Rows come from the Notes parameter, optionally
 * passed through RenderFilter, and feed the grid. Review checkboxes write straight into each row's
 * Checked property, and the header checkbox sets that flag on every alert row. The "mark reviewed"
 * button then sends the checked note ids to the server in one PUT. Clicking a row's details hands
 * its note id to the view model's Add.
 */
using Jaldalia.Business.Global.Client;
using Ardalis.SmartEnum;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.ComponentModels.Notes;
using Jaldalia.Business.Models.RequestModels.Examiner;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System.Net.Http.Json;

namespace Jaldalia.Business.Global.RazorComponents.Notes
{
    /// <summary>
    /// Inherits ViewModel from its base class, typed to NotesContainerViewModel; OnOpenNote is the
    /// only member that calls it.
    /// </summary>
    public class CpNotes : ComponentViewModelBase<NotesContainerViewModel>
    {
        [Parameter]
        [EditorRequired]
        public List<ClaimantProductNoteTaskRender> Notes { get; set; } = null!;

        [Parameter]
        public bool ShowClaimantName { get; set; } = false;
        
        [Parameter]
        public bool ShowMarkTasksReviewedButton { get; set; } = false;
        
        [Parameter]
        public int ClaimSetId { get; set; }
        
        public TelerikGrid<ClaimantProductNoteTaskRender>? Grid { get; set; }

        /// <summary>
        /// Each read re-runs RenderFilter when one is set. The filter receives Notes as-is, even
        /// when it is null, and may itself return null. The null-to-empty fallback applies only
        /// when no filter is set.
        /// </summary>
        private IEnumerable<ClaimantProductNoteTaskRender>? InternalNotes
        {
            get => RenderFilter is null ? Notes ?? Enumerable.Empty<ClaimantProductNoteTaskRender>() : RenderFilter(Notes);
        }

        /// <summary>
        /// Optional projection over Notes, applied on every read of InternalNotes, so both the grid
        /// data and the header checkbox's bulk toggle see the filtered rows.
        /// </summary>
        [Parameter]
        public Func<IEnumerable<ClaimantProductNoteTaskRender>, IEnumerable<ClaimantProductNoteTaskRender>?>? RenderFilter { get; set; }

        /// <summary>
        /// Sequence numbers are fixed per source position so Blazor's diff can match frames between
        /// renders. This builder uses 0–15 and 131–136; the column fragment has its own numbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "telerik-grid-custom-wrap");

            builder.OpenComponent<TelerikGrid<ClaimantProductNoteTaskRender>>(3);
            builder.AddComponentParameter(4, "Data", InternalNotes);
            builder.AddComponentParameter(5, "Pageable", true);
            builder.AddComponentParameter(6, "Sortable", true);
            builder.AddComponentParameter(7, "Height", "Auto");
            builder.AddComponentParameter(8, "FilterMode", GridFilterMode.FilterMenu);
            // Bound to an empty list with no change callback, so grid row selection stays separate
            // from the Checked flags that MarkAsReviewed reads.
            builder.AddComponentParameter(9, "SelectedItems", _selectedInternalNotes);
            builder.AddComponentParameter(10, "Resizable", true);
            builder.AddComponentParameter(11, "Reorderable", true);
            builder.AddComponentParameter(12, "EditMode", GridEditMode.None);
            builder.AddComponentParameter(13, "SelectionMode", GridSelectionMode.Multiple);
            // Five rows per page; the header checkbox still toggles alert rows on every page, not
            // just the visible one.
            builder.AddComponentParameter(14, "PageSize", 5);
            builder.AddAttribute(15, "GridColumns", (RenderFragment)RenderColumns);
            // Grid stays null until the first render completes and the reference is captured.
            builder.AddComponentReferenceCapture(131, component => Grid = (TelerikGrid<ClaimantProductNoteTaskRender>)component);
            builder.CloseComponent();

            if (ShowMarkTasksReviewedButton)
            {
                builder.OpenElement(132, "button");
                builder.AddAttribute(133, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MarkAsReviewed));
                builder.AddAttribute(134, "class", "btn btn-secondary");
                builder.AddContent(136, "Mark Selected Tasks As Reviewed");
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Column fragment for the grid. Columns appear in this order: review checkbox, icons,
        /// optional claimant name, creation date, details link, and creator.
        /// </summary>
        private void RenderColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(16);
            builder.AddComponentParameter(17, "Width", "50px");
            builder.AddComponentParameter(18, "HeaderClass", "checkbox-header");
            // The header checkbox has no bound value of its own. Its change only fans out to the
            // rows through CheckEnabledRows.
            builder.AddAttribute(19, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.OpenComponent<FtCheckBox>(20);
                header.AddComponentParameter(21, "CheckBoxPosition", FtCheckBox.Position.Center);
                header.AddComponentParameter(22, "RelativePosition", FtCheckBox.Position.Center);
                header.AddComponentParameter(23, "OnChange", EventCallback.Factory.Create<bool?>(this, CheckEnabledRows));
                header.CloseComponent();
            }));
            builder.AddAttribute(24, "Template", (RenderFragment<object>)(context => cell =>
            {
                // Only rows whose LifeWaiverTaskId is Alert get a checkbox; other rows render an
                // empty cell and can never be marked reviewed. The change callback mutates the
                // note object itself, so the caller's list sees the flag.
                if (context is ClaimantProductNoteTaskRender note && note.LifeWaiverTaskId == LifeWaiverTask.Alert)
                {
                    cell.OpenComponent<FtCheckBox>(25);
                    cell.AddComponentParameter(26, "CheckBoxPosition", FtCheckBox.Position.Center);
                    cell.AddComponentParameter(27, "RelativePosition", FtCheckBox.Position.Center);
                    cell.AddComponentParameter(28, "NullableValue", note.Checked);
                    cell.AddComponentParameter(29, "NullableValueChanged", EventCallback.Factory.Create<bool?>(this, value => note.Checked = value));
                    cell.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(31);
            builder.AddComponentParameter(32, "Editable", false);
            builder.AddComponentParameter(33, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            builder.AddAttribute(34, "Template", (RenderFragment<object>)(context => cell =>
            {
                cell.OpenElement(35, "span");
                cell.AddAttribute(36, "class", "grid-icon-wrap");
                if (context is ClaimantProductNoteTaskRender note)
                {
                    RenderNoteIcons(cell, note);
                }
                cell.CloseElement();
            }));
            builder.CloseComponent();

            if (ShowClaimantName)
            {
                builder.OpenComponent<GridColumn>(112);
                // Field names are matched to properties of ClaimantProductNoteTaskRender by name,
                // which drives display, sorting and filtering for that column.
                builder.AddComponentParameter(113, "Field", "ClaimantOrInsuredName");
                builder.AddComponentParameter(114, "Title", "Name");
                builder.CloseComponent();
            }

            builder.OpenComponent<GridColumn>(115);
            builder.AddComponentParameter(116, "Field", "CreatedDate");
            builder.AddComponentParameter(117, "Title", "Creation Date");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(119);
            builder.AddComponentParameter(120, "Title", "Details");
            builder.AddAttribute(121, "Template", (RenderFragment<object>)(context => cell =>
            {
                if (context is ClaimantProductNoteTaskRender note)
                {
                    cell.OpenElement(122, "a");
                    cell.AddAttribute(123, "class", "clickable");
                    // The lambda captures the row's note, so each link opens its own note.
                    cell.AddAttribute(124, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnOpenNote(note)));
                    cell.AddContent(126, note.Details);
                    cell.CloseElement();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(128);
            builder.AddComponentParameter(129, "Field", "Name");
            builder.AddComponentParameter(130, "Title", "Created By");
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits the status indicator, then zero or more icons in a fixed order, then the note type
        /// icon. Each guard is independent, so several icons can appear for one note.
        /// </summary>
        private static void RenderNoteIcons(RenderTreeBuilder builder, ClaimantProductNoteTaskRender note)
        {
            // TaskStatusId is nullable; a null or non-positive value fails this test and no
            // indicator is drawn.
            if (note.TaskStatusId > 0)
            {
                var expirationText = string.Empty;
                // SmartEnum FromValue throws when no status has this value, so an unknown positive
                // id fails the whole cell render.
                var status = TaskStatuses.FromValue(note.TaskStatusId.Value);
                // Any status other than these four gets an empty color.
                var color = status.Name switch
                {
                    "Completed" => "green",
                    "Failed" => "red",
                    "Pending" => "yellow",
                    "Suspended" => "black",
                    _ => string.Empty
                };
                // A null ExpirationDate makes this comparison false, so the row is not marked
                // expired. This compares against the current time, not today's date.
                var expired = note.ExpirationDate <= DateTime.Now;
                // Only pending tasks with a date add expiration text; {…:d} formats it as a short
                // date in the current culture.
                if (note.TaskStatusId == TaskStatuses.Pending && note.ExpirationDate.HasValue)
                {
                    expirationText = $" with an Expiration Date of {note.ExpirationDate:d}";
                }

                builder.OpenComponent<Indicator>(38);
                builder.AddComponentParameter(39, "Expired", expired);
                builder.AddComponentParameter(40, "Color", color);
                builder.AddComponentParameter(41, "Size", "small");
                builder.AddComponentParameter(42, "ToolTip", status.Name + " Task" + expirationText);
                builder.CloseComponent();
            }

            // today is midnight, so a reminder dated earlier today still counts as pending. Only
            // dates before today are past due. A null RemindDate fails both comparisons, so no
            // reminder icon is shown.
            var today = DateTime.Now.Date;
            var hasReminder = note.HasReminder.GetValueOrDefault();
            var reminderDismissed = note.ReminderDismissed.GetValueOrDefault();
            var isScheduledCall = note.IsScheduledCall.GetValueOrDefault();
            var isCompletedCall = note.IsCompletedCall.GetValueOrDefault();

            if (hasReminder && !reminderDismissed && note.RemindDate >= today)
            {
                AddIcon(builder, 43, "notifications_active", "There is a pending reminder for this note", IconButton.IconButtonColor.AngryHornet);
            }

            if (hasReminder && !reminderDismissed && note.RemindDate < today)
            {
                AddIcon(builder, 49, "notification_important", "There is a past due reminder for this note!", IconButton.IconButtonColor.Cinnabar);
            }

            // A dismissed reminder shows its icon whatever its date.
            if (hasReminder && reminderDismissed)
            {
                AddIcon(builder, 55, "notifications_off", "There is a dismissed reminder for this note", IconButton.IconButtonColor.Green);
            }

            // Scheduled calls use the same midnight split on NoteDate as reminders do on
            // RemindDate.
            if (isScheduledCall && !isCompletedCall && note.NoteDate >= today)
            {
                AddIcon(builder, 61, "stay_primary_portrait", "This is a scheduled call");
            }

            if (isScheduledCall && !isCompletedCall && note.NoteDate < today)
            {
                AddIcon(builder, 66, "perm_device_information", "This past due scheduled call!");
            }

            // Shown whenever the call is completed, whether or not it is also flagged as
            // scheduled.
            if (isCompletedCall)
            {
                AddIcon(builder, 71, "call", "This is a completed scheduled call");
            }

            // Always rendered, even when every flag is false; missing WasInterviewed is passed as
            // false, not null.
            builder.OpenComponent<CpNoteTypeIcon>(76);
            builder.AddComponentParameter(77, "ClaimantNoteTypeId", note.ClaimantNoteTypeId);
            builder.AddComponentParameter(78, "WasInterviewed", (bool?)note.WasInterviewed.GetValueOrDefault());
            builder.AddComponentParameter(79, "IsScheduledCall", (bool?)isScheduledCall);
            builder.CloseComponent();

            if (note.HasAttachment.GetValueOrDefault())
            {
                AddIcon(builder, 80, "attach_file", "This note has an attachment");
            }

            // Only a PriorityId of exactly 1 gets the high priority icon.
            if (note.PriorityId == 1)
            {
                AddIcon(builder, 85, "error_outline", "This is a high priority note", IconButton.IconButtonColor.AngryHornet);
            }

            if (note.ServiceAdminSelected.GetValueOrDefault())
            {
                AddIcon(builder, 91, "print", "Service admin was selected");
            }

            if (note.IsAdminHoldTask.GetValueOrDefault())
            {
                AddIcon(builder, 96, "do_not_disturb", "This is an Admin Hold Task", IconButton.IconButtonColor.Cinnabar);
            }

            // Tests only for null, so an empty task name still shows the icon with a bare prefix.
            if (note.NextTaskName != null)
            {
                AddIcon(builder, 102, "pending_actions", "Task on expiration: " + note.NextTaskName);
            }

            if (note.HasLifeWaiverLetter.GetValueOrDefault())
            {
                AddIcon(builder, 107, "history_edu", "This note is associated with a lifewaiver letter");
            }
        }

        /// <summary>
        /// Uses sequence through sequence + 5, so callers space their calls six apart when passing
        /// a color and five apart without one. For example, 61, 66 and 71 carry no color, while 85
        /// and 96 do.
        /// </summary>
        private static void AddIcon(RenderTreeBuilder builder, int sequence, string icon, string toolTip, IconButton.IconButtonColor? color = null)
        {
            builder.OpenComponent<IconButton>(sequence);
            builder.AddComponentParameter(sequence + 1, "Icon", icon);
            builder.AddComponentParameter(sequence + 2, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
            builder.AddComponentParameter(sequence + 3, "HasBackground", false);
            builder.AddComponentParameter(sequence + 4, "ToolTip", toolTip);
            // Without a color, IconButton keeps its own default, and slot sequence + 5 stays
            // unused.
            if (color is not null)
            {
                builder.AddComponentParameter(sequence + 5, "Color", color);
            }
            builder.CloseComponent();
        }

        private async Task OnOpenNote(ClaimantProductNoteTaskRender note)
        {

            // Both null and zero or negative ids are ignored, so rows without a stored note open
            // nothing.
            if (note is { ClaimantNoteId: not null, ClaimantNoteId: > 0 }) await ViewModel.Add(note.ClaimantNoteId.GetValueOrDefault());
        }

        /// <summary>
        /// A null value from the header checkbox is copied as-is into every alert row's Checked
        /// flag.
        /// </summary>
        private void CheckEnabledRows(bool? obj)
        {
            foreach (var n in InternalNotes.Where(w => w.LifeWaiverTaskId == LifeWaiverTask.Alert))
            {
                n.Checked = obj;
            }
        }

        private async Task MarkAsReviewed()
        {
            var http = ClientFactory.CreateClient(HttpClientNames.Authorized);
            // Reads Notes directly rather than InternalNotes, so checked rows that RenderFilter
            // hides are still sent. Only Checked == true counts, and a null Notes gives a null id
            // list. The query is lazy and runs during serialization.
            var noteIds = Notes?
                .Where(x => x.Checked == true)
                .Select(x => x.ClaimantNoteId);
            
            // RemindStatus is sent as the literal 1 for every selected note.
            var reminderStatus = new RemindStatusSubmission
            {
                RemindStatus = 1,
                ClaimantNoteIds = noteIds
            };

            // The claim set id travels in the route as a Hashids-encoded string rather than as the
            // raw integer.
            var claimSetIdHashid = (await Hashids).Encode(ClaimSetId);
            var updateRequest = await http.PutAsJsonAsync($"/Examiner/NoteTask/Claim/{claimSetIdHashid}/NoteTask/RemindStatus", reminderStatus);
            // Only the status code is checked. Checked flags and row data are left as they were,
            // so the grid keeps showing the same rows after either outcome.
            if (updateRequest.IsSuccessStatusCode)
            {
                NotificationComponent?.Show(new NotificationModel
                {
                    Text = $"Note/s marked as reviewed",
                    ThemeColor = "success"
                });
            }
            else
            {
                NotificationComponent?.Show(new NotificationModel
                {
                    Text = $"Error marking note/s as reviewed.",
                    ThemeColor = "error"
                });
            }

        }

        /// <summary>
        /// Injected as a task and awaited at each use, so the encoder can be produced
        /// asynchronously.
        /// </summary>
        [Inject]
        private Task<IHashids> Hashids { get; set; } = null!;
        /// <summary>
        /// Nullable, and every use goes through ?., so when none is registered the result simply
        /// shows no message.
        /// </summary>
        [Inject] 
        private IFtNotification? NotificationComponent { get; set; }

        [Inject]
        private IHttpClientFactory ClientFactory { get; set; } = null!;
        private List<ClaimantProductNoteTaskRender>? _selectedInternalNotes = new();
        private bool _windowIsVisible;

        /// <summary>
        /// Left empty, so view model change notifications trigger no work in this component.
        /// </summary>
        public override void OnViewModelChange()
        {
        }
    }
}
