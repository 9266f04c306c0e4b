/*
 * Loads and displays the supporting documents for either a single claim or a claim set, together
 * with the outgoing correspondence for a claim, and lets the user open returned attachments as
 * PDFs. On initialization it resolves the application information, then RefreshDocuments fetches
 * records over an authorized HTTP client into _documents and _outgoingCorrespondences, and the
 * correspondence is grouped afterwards. BuildRenderTree chooses a layout from which hashed id is
 * set and from Compact: a sortable grid, a "No documents found." card, a flat list of DocumentCard
 * components, or collapsible sections. Child upload components call back into RefreshDocuments,
 * which reloads the data and re-renders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Documents
{
    /// <summary>
    /// Written entirely in C# with a hand-built render tree. The parameters decide which endpoints
    /// are called and which of the two layouts is drawn.
    /// </summary>
    public class DocumentList : ComponentBase
    {
        #region Parameters

        /// <summary>
        /// Hashed claim identifier. It may be null on entry and is filled in by GetClaimDocuments
        /// when only ClaimantCarrierProductId is supplied.
        /// </summary>
        [Parameter]
        public string HashedClaimId { get; set; }
        
        /// <summary>
        /// Unhashed claim id. When it passes IsValidId and HashedClaimId is null, it is encoded
        /// with the injected Hashids instance to build the claim endpoints.
        /// </summary>
        [Parameter]
        public int? ClaimantCarrierProductId { get; set; }

        /// <summary>
        /// When set, documents are also loaded at the claim-set level, and the claim-set layout
        /// takes precedence when rendering.
        /// </summary>
        [Parameter]
        public string HashedClaimSetId { get; set; }

        /// <summary>
        /// Selects the grid layout instead of cards and collapsible sections.
        /// </summary>
        [Parameter]
        public bool Compact { get; set; }

        #endregion

        #region Data Fields

        /// <summary>
        /// Stays null until a successful response is deserialized; while it is null the component
        /// shows only the Loader (plus the upload component in the claimant application).
        /// </summary>
        private List<DocumentRecord> _documents;

        /// <summary>
        /// A record counts as requested or outstanding when it has no status at all or its status
        /// is in _incompleteStatuses.
        /// </summary>
        private IEnumerable<DocumentRecord> IncompleteDocuments => _documents?
                                                                   .Where(w => (w.DocumentStatusId == null) ||
                                                                               _incompleteStatuses.Contains((int) w.DocumentStatusId));

        /// <summary>
        /// Records whose status passes IsValidId and is not in _incompleteStatuses; these are shown
        /// under "Submitted Documents".
        /// </summary>
        private IEnumerable<DocumentRecord> CompleteDocuments => _documents?.Where(w => w.DocumentStatusId.IsValidId() && !_incompleteStatuses.Contains((int)w.DocumentStatusId));

        /// <summary>
        /// Status ids treated as still needing action by the claimant; None is included so records
        /// with that explicit status land with the requested ones.
        /// </summary>
        private int[] _incompleteStatuses = new int[]
        {
            (int)DocumentStatusIds.NotInGoodOrder,
            (int)DocumentStatusIds.Pending,
            (int)DocumentStatusIds.Rejected,
            (int)DocumentStatusIds.Requested,
            (int)DocumentStatusIds.None
        };


        /// <summary>
        /// Raw outgoing correspondence for the claim, set only when the API call reports success.
        /// </summary>
        private IEnumerable<Correspondence>? _outgoingCorrespondences;
        /// <summary>
        /// Starts as an empty list, so the render check on Any() does not need a null guard.
        /// </summary>
        private List<CorrespondenceGroup>? _correspondenceGroup = new List<CorrespondenceGroup>()!;
        /// <summary>
        /// Groups correspondence by ClaimantLifeWaiverTaskId so that each task appears once with
        /// all of its correspondence as attachments. It runs once, at the end of
        /// OnInitializedAsync; later calls to RefreshDocuments update _outgoingCorrespondences but
        /// do not regroup them.
        /// </summary>
        private void PopulateCorrespondenceGroupList()
        {
            var tempCorrespondenceGroupList = new List<CorrespondenceGroup>();
            if(_outgoingCorrespondences is not null)
            {
                // For example, items with task ids 5, 5 and 7 produce two groups, the first
                // holding two attachments. LINQ GroupBy keeps keys in the order they first appear.
                var correspondenceGroups = _outgoingCorrespondences.GroupBy(c => c.ClaimantLifeWaiverTaskId);
                foreach(var correspondenceGroup in correspondenceGroups)
                {
                    // The date, task id, task name and name come from the first item in the group.
                    // Every item in the group, including the first, becomes an attachment.
                    tempCorrespondenceGroupList.Add(new CorrespondenceGroup
                    {
                        DateSent = correspondenceGroup.First().DateSent,
                        ClaimantLifeWaiverTaskId = correspondenceGroup.Key,
                        LifeWaiverTaskId = correspondenceGroup.First().LifeWaiverTaskId,
                        TaskName = correspondenceGroup.First().TaskName,
                        Name = correspondenceGroup.First().Name,
                        Attachments = correspondenceGroup.ToList()
                    });
                }
            }

            // Appends rather than replaces, so the groups build on whatever the list already
            // holds.
            _correspondenceGroup.AddRange(tempCorrespondenceGroupList);
        }

        #endregion

        #region Dependency Injection

        /// <summary>
        /// Awaited first in OnInitializedAsync; BuildRenderTree reads the resulting _appInfo.
        /// </summary>
        [Inject]
        private Task<ClientApplicationInformation> ApplicationInformationTask { get; set; }

        /// <summary>
        /// Awaited only when a ClaimantCarrierProductId has to be converted into a hashed id.
        /// </summary>
        [Inject]
        private Task<IHashids> HashidsTask { get; set; }

        [Inject]
        private IFtPdfViewer PdfViewer { get; set; }

        [Inject]
        private DocumentService DocumentService { get; set; }

        [Inject]
        private IFtNotification NotificationComponent { get; set; }

        [Inject]
        private IHttpClientFactory ClientFactory { get; set; }

        [Inject]
        private ILogger<DocumentList> Logger { get; set; }

        /// <summary>
        /// Awaited separately in each fetch method to pick the URL prefix by application.
        /// </summary>
        [Inject]
        private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; }
        #endregion

        #region Data Initialization

        /// <summary>
        /// Supplies the ApplicationId that decides whether the claimant upload component is
        /// rendered.
        /// </summary>
        private ClientApplicationInformation _appInfo;

        /// <summary>
        /// Order matters: the app info is needed for rendering, and the grouping must run after
        /// RefreshDocuments has loaded the correspondence.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _appInfo = await ApplicationInformationTask;

            await RefreshDocuments();

            await base.OnInitializedAsync();

            #region Correspondences

            // Without this step the Correspondence section would stay empty, because the render
            // code reads only the grouped list.
            PopulateCorrespondenceGroupList();

            #endregion
        }

        /// <summary>
        /// Both branches can run. When both claim and claim-set ids are present, the claim-set
        /// response is loaded last and overwrites _documents. Also serves as the reload callback
        /// for child components.
        /// </summary>
        private async Task RefreshDocuments()
        {
            // A valid ClaimantCarrierProductId alone is enough, because GetClaimDocuments derives
            // HashedClaimId from it before building the URL.
            if ( HashedClaimId is not null || ClaimantCarrierProductId.IsValidId())
            {
                Logger.LogDebug("Refreshing documents at the ClaimantCarrierProduct level.");
                await GetClaimDocuments();
                await GetOutgoingCorrespondence();
            }

            if ( HashedClaimSetId is not null )
            {
                Logger.LogDebug("Refreshing documents at the ClaimSet level.");
                await GetClaimSetDocuments();
            }

            // Requests a re-render after the asynchronous loads, including when the component
            // calls this after an upload completes.
            StateHasChanged();

        }

        /// <summary>
        /// Fetches claim-set documents from the controller prefix that matches the running
        /// application.
        /// </summary>
        private async Task GetClaimSetDocuments()
        {
            var http = ClientFactory.CreateClient(HttpClientNames.Authorized);
            string uri;
            // Claimant maps to /Claimant, EmployerPortal to /Employer, and both ExaminerPortal and
            // OneClaim to /Examiner.
            switch ((await ClientApplicationInformationTask).ApplicationId)
            {
                case ApplicationIds.Claimant:
                    uri = $"/Claimant/ClaimSet/{HashedClaimSetId}/Documents";
                    break;
                case ApplicationIds.EmployerPortal:
                    uri = $"/Employer/ClaimSet/{HashedClaimSetId}/Documents";
                    break;
                case ApplicationIds.ExaminerPortal:
                case ApplicationIds.OneClaim:
                    uri = $"/Examiner/ClaimSet/{HashedClaimSetId}/Documents";
                    break;
                // Any other application id throws here, and the exception propagates out of
                // RefreshDocuments and OnInitializedAsync.
                default: throw new InvalidOperationException();
            }

            var result = await http.GetAsync(uri);
            // On a non-success status, _documents keeps its previous value. On first load that is
            // null, so the Loader stays visible.
            if (result.IsSuccessStatusCode)
            {
                _documents = await result.Content.ReadFromJsonAsync<List<DocumentRecord>>();
            }
        }

        /// <summary>
        /// Fetches claim documents, first making sure a hashed claim id exists, then choosing the
        /// URL by application as GetClaimSetDocuments does.
        /// </summary>
        private async Task GetClaimDocuments()
        {
            var http = ClientFactory.CreateClient(HttpClientNames.Authorized);
            string uri;
            // For example, with ClaimantCarrierProductId 42 and HashedClaimId null, the id becomes
            // the Hashids encoding of 42.
            if(ClaimantCarrierProductId.IsValidId())
            {
                var hashIds = await HashidsTask;
                // The null-coalescing assignment keeps a hashed id supplied by the parent, and it
                // also means the id is encoded only once across refreshes.
                HashedClaimId ??= hashIds.Encode(ClaimantCarrierProductId.Value);
            }

            switch ((await ClientApplicationInformationTask).ApplicationId)
            {
                case ApplicationIds.Claimant:
                    uri = $"/Claimant/Claim/{HashedClaimId}/Documents";
                    break;
                case ApplicationIds.EmployerPortal:
                    uri = $"/Employer/Claim/{HashedClaimId}/Documents";
                    break;
                case ApplicationIds.ExaminerPortal:
                case ApplicationIds.OneClaim:
                    uri = $"/Examiner/Claim/{HashedClaimId}/Documents";
                    break;
                default: throw new InvalidOperationException();
            }

            var result = await http.GetAsync(uri);
            // Replaces the whole list; records are not merged.
            if (result.IsSuccessStatusCode)
            {
                _documents = await result.Content.ReadFromJsonAsync<List<DocumentRecord>>();
            }
        }

        #endregion

        private async Task UpdateClaimDocument(DocumentRecord arg)
        {
            await Task.CompletedTask;

        }

        /// <summary>
        /// Adapts the parameterless refresh to the Func&lt;DocumentRecord, Task&gt; signature
        /// expected by the OnUploadComplete parameter; the record argument is ignored.
        /// </summary>
        private Task RefreshDocuments(DocumentRecord arg) => RefreshDocuments();

        /// <summary>
        /// Opens the returned attachment in the PDF viewer; it does nothing when the record has no
        /// valid returned attachment id.
        /// </summary>
        private async Task DisplayPdf(DocumentRecord documentRecord)
        {
            if (documentRecord.ReturnedAttachmentId.IsValidId())
            {
                // Because + binds tighter than ??, the ".pdf" suffix is added only when
                // AttachmentName is null. For example, AttachmentName "scan" gives "scan", while a
                // null AttachmentName with Name "W2" gives "W2.pdf". The download is passed as a
                // delegate for the viewer to invoke.
                await PdfViewer.Render(() => DocumentService.DownloadAttachment((int) documentRecord.ReturnedAttachmentId),
                    documentRecord.AttachmentName ?? documentRecord.Name + ".pdf", "application/pdf");
            }
        }

        /// <summary>
        /// Requests the correspondence from the Claimant claim route whatever the application,
        /// using the hashed claim id resolved earlier in RefreshDocuments.
        /// </summary>
        private async Task GetOutgoingCorrespondence()
        {
            var experienceManagerCallResult = await ClientFactory.CreateClient(HttpClientNames.Authorized)
                .GetFromApiAsync<IEnumerable<Correspondence>>($"Claimant/Claim/{HashedClaimId}/OutgoingCorrespondence");

            // A failed call leaves _outgoingCorrespondences unchanged, so the grouping sees null
            // and produces no groups.
            if (experienceManagerCallResult.Successful)
            {
                _outgoingCorrespondences = experienceManagerCallResult.Result;
            }
        }

        #region Rendering

        /// <summary>
        /// Sequence numbers are fixed literals per call site so Blazor's diffing can match frames
        /// between renders; gaps between them are harmless. The claim-set branch is checked before
        /// the claim branch, and the Loader is shown when neither has data.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // In the claimant application the upload component appears above every layout,
            // including the loading state. Its completion callback discards the record and reloads
            // everything.
            if (_appInfo.ApplicationId == ApplicationIds.Claimant)
            {
                builder.OpenComponent<ClaimantPortalSupportingDocumentUpload>(0);
                builder.AddComponentParameter(1, "OnComplete", new Func<DocumentRecord, Task>(_ => RefreshDocuments()));
                builder.AddComponentParameter(2, "HashedClaimId", HashedClaimId);
                builder.CloseComponent();
            }

            // Claim-set layout: a grid when compact, otherwise an empty-state card or one
            // DocumentCard per record.
            if (HashedClaimSetId is not null && _documents is not null)
            {
                // Grid columns are Relating To, Name, Status and Date Returned, plus a narrow
                // command column for viewing the PDF.
                if (Compact)
                {
                    builder.OpenComponent<TelerikGrid<DocumentRecord>>(3);
                    builder.AddComponentParameter(4, "Data", _documents);
                    builder.AddComponentParameter(5, "Sortable", true);
                    builder.AddComponentParameter(6, "Resizable", true);
                    builder.AddComponentParameter(7, "GridColumns", (RenderFragment)(columns =>
                    {
                        columns.OpenComponent<GridColumn>(8);
                        columns.AddComponentParameter(9, "Field", "RelatingTo");
                        columns.AddComponentParameter(10, "Title", "Relating To");
                        columns.CloseComponent();

                        columns.OpenComponent<GridColumn>(12);
                        columns.AddComponentParameter(13, "Field", "Name");
                        columns.AddComponentParameter(14, "Title", "Name");
                        columns.CloseComponent();

                        columns.OpenComponent<GridColumn>(16);
                        columns.AddComponentParameter(17, "Field", "DocumentStatusLabel");
                        columns.AddComponentParameter(18, "Title", "Status");
                        columns.CloseComponent();

                        columns.OpenComponent<GridColumn>(20);
                        columns.AddComponentParameter(21, "Field", "DateReturned");
                        columns.AddComponentParameter(22, "Title", "Date Returned");
                        columns.CloseComponent();

                        columns.OpenComponent<GridCommandColumn>(24);
                        columns.AddComponentParameter(25, "Width", "45px");
                        columns.AddAttribute(26, "ChildContent", (RenderFragment<object>)(context => command =>
                        {
                            // The view icon appears only for rows with a valid returned
                            // attachment, which matches the guard in DisplayPdf.
                            if (context is DocumentRecord documentRecord && documentRecord.ReturnedAttachmentId.IsValidId())
                            {
                                command.OpenComponent<IconButton>(27);
                                command.AddComponentParameter(28, "OnClick", EventCallback.Factory.Create(this, () => DisplayPdf(documentRecord)));
                                command.AddComponentParameter(29, "Icon", "visibility");
                                command.AddComponentParameter(30, "Size", (IconButton.IconButtonSize?) IconButton.IconButtonSize.Micro);
                                command.AddComponentParameter(31, "HasBackground", false);
                                command.CloseComponent();
                            }
                        }));
                        columns.CloseComponent();
                    }));
                    builder.CloseComponent();
                    return;
                }

                // The empty-state card ends the render here, so no document cards are attempted.
                if (!_documents.Any())
                {
                    builder.OpenComponent<TelerikCard>(32);
                    builder.AddAttribute(33, "ChildContent", (RenderFragment)(card =>
                    {
                        card.OpenComponent<CardHeader>(34);
                        card.AddAttribute(35, "ChildContent", (RenderFragment)(header =>
                        {
                            header.OpenComponent<CardTitle>(36);
                            header.AddAttribute(37, "ChildContent", (RenderFragment)(title => title.AddContent(38, "No documents found.")));
                            header.CloseComponent();
                        }));
                        card.CloseComponent();
                    }));
                    builder.CloseComponent();
                    return;
                }

                // Records are shown in response order with no split into requested and submitted
                // groups.
                foreach (var d in _documents)
                {
                    builder.OpenComponent<DocumentCard>(39);
                    // A record is marked incomplete when Incomplete is null or true, or when its
                    // status label is "Pending" in any letter case. For example, Incomplete false
                    // with label "pending" still gives true.
                    builder.AddComponentParameter(40, "IsIncomplete", d.Incomplete.GetValueOrDefault(true) || "Pending".Equals(d.DocumentStatusLabel, StringComparison.OrdinalIgnoreCase));
                    builder.AddComponentParameter(41, "DocumentRecord", d);
                    builder.AddComponentParameter(42, "HashedClaimId", HashedClaimId);
                    builder.AddComponentParameter(43, "HashedClaimSetId", HashedClaimSetId);
                    builder.AddComponentParameter(44, "OnUpdate", new Func<DocumentRecord, Task>(UpdateClaimDocument));
                    builder.AddComponentParameter(45, "OnUploadComplete", new Func<DocumentRecord, Task>(RefreshDocuments));
                    builder.CloseComponent();
                }
            }
            else if (HashedClaimId is not null && _documents is not null)
            {
                // The claim grid differs from the claim-set grid: its first column shows the
                // requested date instead of Relating To.
                if (Compact)
                {
                    builder.OpenComponent<TelerikGrid<DocumentRecord>>(46);
                    builder.AddComponentParameter(47, "Data", _documents);
                    builder.AddComponentParameter(48, "Sortable", true);
                    builder.AddComponentParameter(49, "Resizable", true);
                    builder.AddComponentParameter(50, "GridColumns", (RenderFragment)(columns =>
                    {
                        columns.OpenComponent<GridColumn>(51);
                        columns.AddComponentParameter(52, "Title", "Requested Date");
                        // A template column, since the value falls back between two properties
                        // rather than binding to a single field.
                        columns.AddAttribute(53, "Template", (RenderFragment<object>)(context => cell =>
                        {
                            if (context is DocumentRecord record)
                            {
                                cell.OpenElement(54, "span");
                                // Uses DateRequested, or CreatedDateTime when that is null; if
                                // both are null the cell renders empty.
                                cell.AddContent(56, (record.DateRequested ?? record.CreatedDateTime)?.ToShortDateString());
                                cell.CloseElement();
                            }
                        }));
                        columns.CloseComponent();

                        columns.OpenComponent<GridColumn>(58);
                        columns.AddComponentParameter(59, "Field", "Name");
                        columns.AddComponentParameter(60, "Title", "Name");
                        columns.CloseComponent();

                        columns.OpenComponent<GridColumn>(62);
                        columns.AddComponentParameter(63, "Field", "DocumentStatusLabel");
                        columns.AddComponentParameter(64, "Title", "Status");
                        columns.CloseComponent();

                        columns.OpenComponent<GridColumn>(66);
                        columns.AddComponentParameter(67, "Field", "DateReturned");
                        columns.AddComponentParameter(68, "Title", "Date Returned");
                        columns.CloseComponent();

                        columns.OpenComponent<GridCommandColumn>(70);
                        columns.AddComponentParameter(71, "Width", "45px");
                        columns.AddAttribute(72, "ChildContent", (RenderFragment<object>)(context => command =>
                        {
                            if (context is DocumentRecord documentRecord && documentRecord.ReturnedAttachmentId.IsValidId())
                            {
                                command.OpenComponent<IconButton>(73);
                                command.AddComponentParameter(74, "OnClick", EventCallback.Factory.Create(this, () => DisplayPdf(documentRecord)));
                                command.AddComponentParameter(75, "Icon", "visibility");
                                command.AddComponentParameter(76, "Size", (IconButton.IconButtonSize?) IconButton.IconButtonSize.Micro);
                                command.AddComponentParameter(77, "HasBackground", false);
                                command.CloseComponent();
                            }
                        }));
                        columns.CloseComponent();
                    }));
                    builder.CloseComponent();
                    return;
                }

                // An empty list shows the card and skips the Requested, Submitted and
                // Correspondence sections entirely.
                if (!_documents.Any())
                {
                    builder.OpenComponent<TelerikCard>(78);
                    builder.AddAttribute(79, "ChildContent", (RenderFragment)(card =>
                    {
                        card.OpenComponent<CardHeader>(80);
                        card.AddAttribute(81, "ChildContent", (RenderFragment)(header =>
                        {
                            header.OpenComponent<CardTitle>(82);
                            header.AddAttribute(83, "ChildContent", (RenderFragment)(title => title.AddContent(84, "No documents found.")));
                            header.CloseComponent();
                        }));
                        card.CloseComponent();
                    }));
                    builder.CloseComponent();
                    return;
                }

                // Each of the three sections is rendered only when it has content. The Any() check
                // and the loop each evaluate the filtered query over _documents separately.
                if (IncompleteDocuments?.Any() == true)
                {
                    builder.OpenComponent<Collapse>(85);
                    builder.AddComponentParameter(86, "Title", "Requested Documents");
                    builder.AddComponentParameter(87, "Expanded", true);
                    builder.AddAttribute(88, "ChildContent", (RenderFragment)(content =>
                    {
                        foreach (var document in IncompleteDocuments)
                        {
                            content.OpenComponent<DocumentCard>(89);
                            content.AddComponentParameter(90, "HashedClaimId", HashedClaimId);
                            content.AddComponentParameter(91, "HashedClaimSetId", HashedClaimSetId);
                            content.AddComponentParameter(92, "IsIncomplete", true);
                            content.AddComponentParameter(93, "DocumentRecord", document);
                            content.AddComponentParameter(94, "OnUpdate", new Func<DocumentRecord, Task>(UpdateClaimDocument));
                            content.AddComponentParameter(95, "OnUploadComplete", new Func<DocumentRecord, Task>(RefreshDocuments));
                            content.CloseComponent();
                        }
                    }));
                    builder.CloseComponent();
                }

                // Submitted cards receive no OnUpdate callback, only OnUploadComplete for
                // reloading.
                if (CompleteDocuments?.Any() == true)
                {
                    builder.OpenComponent<Collapse>(96);
                    builder.AddComponentParameter(97, "Title", "Submitted Documents");
                    builder.AddComponentParameter(98, "Expanded", true);
                    builder.AddAttribute(99, "ChildContent", (RenderFragment)(content =>
                    {
                        foreach (var document in CompleteDocuments)
                        {
                            content.OpenComponent<DocumentCard>(100);
                            content.AddComponentParameter(101, "HashedClaimId", HashedClaimId);
                            content.AddComponentParameter(102, "HashedClaimSetId", HashedClaimSetId);
                            content.AddComponentParameter(103, "IsIncomplete", false);
                            content.AddComponentParameter(104, "DocumentRecord", document);
                            content.AddComponentParameter(105, "OnUploadComplete", new Func<DocumentRecord, Task>(RefreshDocuments));
                            content.CloseComponent();
                        }
                    }));
                    builder.CloseComponent();
                }

                // Reads the grouped list built during initialization, not _outgoingCorrespondences
                // directly.
                if (_correspondenceGroup.Any())
                {
                    builder.OpenComponent<Collapse>(106);
                    builder.AddComponentParameter(107, "Title", "Correspondence");
                    builder.AddComponentParameter(108, "Expanded", true);
                    builder.AddAttribute(109, "ChildContent", (RenderFragment)(content =>
                    {
                        content.OpenElement(110, "div");
                        content.AddAttribute(111, "class", "outgoing-communication");
                        content.OpenElement(113, "ul");
                        // One AttachmentCard per task group, all placed inside the same list
                        // element within the outgoing-communication container.
                        foreach (var group in _correspondenceGroup)
                        {
                            content.OpenComponent<AttachmentCard>(115);
                            content.AddComponentParameter(116, "HashedClaimId", HashedClaimId);
                            content.AddComponentParameter(117, "HashedClaimSetId", HashedClaimSetId);
                            content.AddComponentParameter(118, "IsIncomplete", false);
                            content.AddComponentParameter(119, "correspondenceGroup", group);
                            content.CloseComponent();
                        }
                        content.CloseElement();
                        content.CloseElement();
                    }));
                    builder.CloseComponent();
                }
            }
            else
            {
                // Shown while _documents is null, which covers loading, failed requests, and the
                // case where neither hashed id is available.
                builder.OpenComponent<Loader>(120);
                builder.CloseComponent();
            }
        }

        #endregion
    }
}
