/*
 * Renders claim set notes, documents and manual letters as a Telerik tab strip that is built in
 * code rather than markup. OnInitializedAsync loads the view model for ClaimSetId, and each render
 * then reads the Notes parameter and ViewModel.Letters. The two notes tabs share AddNotesTab and
 * differ only in their filter, and the Documents tab receives the hashed claim set id. The Manual
 * Letters tab is added only when letters exist. Its grid rows get icon buttons that call the
 * injected task popup, the notification component or view model methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models;
using Jaldalia.Business.Models.ComponentModels.Notes;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.RazorComponents.Documents;
using Jaldalia.Business.Global.RazorComponents.Notes;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using GridColumn = Telerik.Blazor.Components.GridColumn;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet
{
    public class CpClaimSetNotesDocs : ComponentViewModelBase<ManualLetterViewModel, ClaimSetViewModel>
    {
        [Inject]
        CreateTaskFromManualLetterViewModel CreateTask { get; set; }

        [Inject]
        IFtNotification NotificationComponent { get; set; }

        /// <summary>
        /// The Hashids service arrives as a Task, so HashedClaimSetId has to read its Result rather
        /// than await it.
        /// </summary>
        [Inject]
        Task<IHashids> HashIds { get; set; }

        [Parameter]
        public int ClaimSetId { get; set; }

        [Parameter]
        [EditorRequired]
        public List<ClaimantProductNoteTaskRender> Notes { get; set; }

        private bool IsAddNewNote { get; set; }
        private bool IsScheduleNewCall { get; set; }

        /// <summary>
        /// This is recomputed on every read, and the Documents tab reads it on each render, so each
        /// render blocks until the Hashids task has completed.
        /// </summary>
        string HashedClaimSetId => HashIds.Result.Encode(ClaimSetId);

        private NewClaimNoteWindow _newClaimNoteWindow;
        
        private void CreateNewNote()
        {
            // The null-conditional call means nothing happens, rather than an exception, while no
            // window reference is held.
            this._newClaimNoteWindow?.Show();
        }
        

        protected override async Task OnInitializedAsync()
        {
            // The letters are loaded for this claim set before the base initialization runs, so
            // the first render after initialization can already see ViewModel.Letters.
            await ViewModel.LoadAsync(new IntParameter(ClaimSetId));
            await base.OnInitializedAsync();
        }

        private async Task EmailLetter(int letterId)
        {
            // The letterId is not used here. The method only shows an info notice, and it returns
            // a Task so it can be passed as a Func<Task> to AddIconButton.
            NotificationComponent?.Show("Sorry, you can't email this letter yet.", "info");
            await Task.CompletedTask;
        }

        private void ScheduleNewCall()
        {
            this.IsScheduleNewCall = true;
        }
        
        /// <summary>
        /// Both change hooks are intentionally empty, so a change in either view model triggers no
        /// extra work in this component.
        /// </summary>
        public override void OnViewModelChange()
        {
        }

        public override void OnViewModel2Change()
        {
            
        }

        /// <summary>
        /// Sequence numbers are fixed constants so Blazor's diff can match frames between renders.
        /// They must not be computed or reordered. The style block follows the tab strip at
        /// sequence 2.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikTabStrip>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)RenderTabs);
            builder.CloseComponent();
            builder.AddMarkupContent(2, "<style>\r\n    .new-btns {\r\n        margin-bottom: 1rem;\r\n        margin-right: 1rem;\r\n    }\r\n</style>");
        }

        private void RenderTabs(RenderTreeBuilder builder)
        {
            // The Notes tab shows every note, newest first. The Pending tab keeps only notes whose
            // TaskStatusId equals TaskStatuses.Pending.Value. If notes is null, both lambdas
            // return null through ?., and AddNotesTab turns that into an empty sequence.
            AddNotesTab(builder, "Notes",
                notes => notes?.OrderByDescending(o => o.CreatedDate));
            AddNotesTab(builder, "Pending",
                notes => notes?.Where(w => w.TaskStatusId == TaskStatuses.Pending.Value).OrderByDescending(o => o.CreatedDate));

            builder.OpenComponent<TabStripTab>(20);
            builder.AddAttribute(21, "Title", "Documents");
            builder.AddAttribute(22, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<DocumentList>(23);
                content.AddAttribute(24, "HashedClaimSetId", HashedClaimSetId);
                content.AddAttribute(25, "Compact", true);
                content.CloseComponent();
            }));
            builder.CloseComponent();

            // The == true comparison treats a null Letters the same as an empty one, so the tab is
            // omitted in both cases.
            if (ViewModel.Letters?.Any() == true)
            {
                builder.OpenComponent<TabStripTab>(26);
                builder.AddAttribute(27, "Title", "Manual Letters");
                builder.AddAttribute(28, "ChildContent", (RenderFragment)RenderLettersGrid);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Both notes tabs emit the same sequence numbers 10 to 17. They are diffed as consecutive
        /// siblings, so changing their order or count changes how Blazor matches them.
        /// </summary>
        private void AddNotesTab(RenderTreeBuilder builder, string title,
            Func<IEnumerable<ClaimantProductNoteTaskRender>, IEnumerable<ClaimantProductNoteTaskRender>> filter)
        {
            builder.OpenComponent<TabStripTab>(10);
            builder.AddAttribute(11, "Title", title);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<CpNotes>(13);
                content.AddAttribute(14, "ClaimSetId", ClaimSetId);
                // The full, unfiltered Notes list is passed to CpNotes. The filtering is handed
                // over separately through RenderFilter.
                content.AddAttribute(15, "Notes", Notes);
                content.AddAttribute(16, "ShowClaimantName", true);
                // The caller's filter is wrapped so CpNotes never receives a null sequence.
                content.AddAttribute(17, "RenderFilter",
                    (Func<IEnumerable<ClaimantProductNoteTaskRender>, IEnumerable<ClaimantProductNoteTaskRender>>)(notes =>
                        filter(notes) ?? Enumerable.Empty<ClaimantProductNoteTaskRender>()));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderLettersGrid(RenderTreeBuilder builder)
        {
            // The grid shows five letters per page with sortable columns. For example, 12 letters
            // give three pages of 5, 5 and 2.
            builder.OpenComponent<TelerikGrid<ClaimManualLetterResponse>>(30);
            builder.AddAttribute(31, "Data", ViewModel.Letters);
            builder.AddAttribute(32, "Pageable", true);
            builder.AddAttribute(33, "PageSize", 5);
            builder.AddAttribute(34, "Sortable", true);
            builder.AddAttribute(35, "GridColumns", (RenderFragment)RenderLetterColumns);
            builder.CloseComponent();
        }

        private void RenderLetterColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(40);
            builder.AddAttribute(41, "Title", "Created On");
            builder.AddAttribute(42, "Field", "CreatedDate");
            // The format prints the month and day without leading zeros. The yyy specifier prints
            // the year with at least three digits.
            builder.AddAttribute(43, "DisplayFormat", "{0:M/d/yyy}");
            builder.AddAttribute(44, "Width", "125px");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(45);
            builder.AddAttribute(46, "Field", "TemplateTypeName");
            builder.AddAttribute(47, "Title", "Type");
            // The cell joins the type and template name with " - ". Field still names
            // TemplateTypeName, so sorting this column uses the type alone.
            builder.AddAttribute(48, "Template", (RenderFragment<object>)(context => template =>
            {
                // Grid templates receive the row as object, and this pattern check skips any row
                // of another type.
                if (context is ClaimManualLetterResponse letter)
                {
                    template.OpenElement(49, "span");
                    template.AddContent(50, letter.TemplateTypeName);
                    template.AddContent(51, " - ");
                    template.AddContent(52, letter.TemplateName);
                    template.CloseElement();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(53);
            builder.AddAttribute(54, "Field", "Status");
            builder.AddAttribute(55, "Title", "Status");
            builder.CloseComponent();

            // A letter counts as emailed once DateSentToThirdParty has a value. It has a task once
            // ClaimantNoteId passes IsValidId.
            AddStateColumn(builder, "Emailed", letter => letter.DateSentToThirdParty.HasValue,
                "An email has not been sent containing this letter.");
            AddStateColumn(builder, "Task", letter => letter.ClaimantNoteId.IsValidId(),
                "A task has not been created for this letter.");

            builder.OpenComponent<GridCommandColumn>(70);
            builder.AddAttribute(71, "Width", "125px");
            builder.AddAttribute(72, "ChildContent", (RenderFragment<object>)(context => commands =>
            {
                if (context is ClaimManualLetterResponse letter)
                {
                    commands.OpenElement(73, "div");
                    commands.AddAttribute(74, "class", "flex-center");
                    // Every button reads letter.LetterId.Value, so these rows require LetterId to
                    // be set, or rendering a click handler's call will throw when clicked.
                    AddIconButton(commands, "add", "Create Task from Manual Letter",
                        () => CreateTask.OpenPopup(letter.LetterId.Value, letter.CarrierProductId, letter.ClaimantCarrierProductId, letter.ClaimantId));
                    AddIconButton(commands, "mail", "Email Manual Letter",
                        () => EmailLetter(letter.LetterId.Value));
                    AddIconButton(commands, "visibility", "View Manual Letter",
                        async () => await ViewModel.ViewManualLetter(letter.LetterId.Value, letter.ClaimantId));
                    AddIconButton(commands, "edit", "Edit Manual Letter",
                        async () => await ViewModel.EditManualLetter(letter.LetterId.Value, letter.ClaimantCarrierProductId, letter.ClaimantId, letter.CarrierProductId));
                    // The claim set id is passed as well, alongside the letter and claimant.
                    AddIconButton(commands, "delete", "Delete Manual Letter",
                        () => ViewModel.DeleteManualLetter(letter.LetterId.Value, letter.ClaimantId, ClaimSetId));
                    commands.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        private void AddStateColumn(RenderTreeBuilder builder, string title,
            Func<ClaimManualLetterResponse, bool> isDone, string toolTip)
        {
            // Each state column reuses sequence numbers 60 to 66. The two calls are told apart
            // only by their position among siblings.
            builder.OpenComponent<GridColumn>(60);
            builder.AddAttribute(61, "Title", title);
            builder.AddAttribute(62, "Width", "95px");
            builder.AddAttribute(63, "HeaderClass", "k-text-center");
            builder.AddAttribute(64, "Template", (RenderFragment<object>)(context => template =>
            {
                if (context is ClaimManualLetterResponse letter)
                {
                    // The icon is chosen per row from the predicate. The tooltip is the same text
                    // whether the state is done or not.
                    string icon = isDone(letter) ? "check_circle_outline" : "highlight_off";
                    template.OpenElement(65, "div");
                    template.AddAttribute(66, "class", "flex-center");
                    // Passing null for onClick leaves out the OnClick attribute, so these icons
                    // are display-only.
                    AddIconButton(template, icon, toolTip, null);
                    template.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        private void AddIconButton(RenderTreeBuilder builder, string icon, string toolTip, Func<Task> onClick)
        {
            builder.OpenComponent<IconButton>(80);
            builder.AddAttribute(81, "Icon", icon);
            if (onClick != null)
            {
                // Creating the callback with this as its receiver makes this component re-render
                // after the handler's task completes, which picks up any view model changes.
                builder.AddAttribute(82, "OnClick", EventCallback.Factory.Create(this, onClick));
            }
            builder.AddAttribute(83, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Micro);
            builder.AddAttribute(84, "ToolTip", toolTip);
            builder.AddAttribute(85, "HasBackground", false);
            builder.CloseComponent();
        }
    }
}
