/*
 * Shows a region's documents and correspondence as two sortable, pageable Telerik grids fed by the
 * view model's DocumentList and RegionAttachmentList. OnParametersSetAsync asks the view model to
 * load once a region key and a valid region id are present. Until the view model reports IsLoaded,
 * only the Loader is rendered. Captured grid references let OnViewModelChange rebind both grids
 * when the view model signals new data. Each grid's last column renders attachment names as links
 * that open the PDF viewer or start a browser download through JavaScript interop.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.ResponseModels.Agent;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

public class AgentDocumentActivityList : ComponentViewModelBase<RegionDocumentsViewModel>
{
    /// <summary>
    /// Set by the reference captures in BuildRenderTree and null until the grids first render,
    /// which is why OnViewModelChange uses null-conditional calls.
    /// </summary>
    private TelerikGrid<RegionDocumentRecord>? _documentListGrid;
    private TelerikGrid<RegionAttachment>? _regionAttachmentGrid;

    [Parameter]
    public int RegionId { get; set; }

    [Parameter]
    public string RegionKey { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The Loader is rendered on every pass, loaded or not; the early return below keeps both
        // grids out of the tree until IsLoaded is true.
        builder.OpenComponent<Loader>(0);
        builder.AddComponentParameter(1, "ViewModel", (IViewModel)ViewModel);
        builder.CloseComponent();

        if (!ViewModel.IsLoaded)
        {
            return;
        }

        builder.AddMarkupContent(2, "<h2 style=\"text-align: center; margin-bottom: 10px\">Documents</h2>\r\n    ");
        builder.OpenComponent<TelerikGrid<RegionDocumentRecord>>(3);
        builder.AddComponentParameter(4, "Data", ViewModel.DocumentList);
        builder.AddComponentParameter(5, "Sortable", true);
        builder.AddComponentParameter(6, "Pageable", true);
        builder.AddComponentParameter(7, "GridColumns", (RenderFragment)BuildDocumentColumns);
        builder.AddComponentReferenceCapture(38, grid => _documentListGrid = (TelerikGrid<RegionDocumentRecord>)grid);
        builder.CloseComponent();

        builder.AddMarkupContent(39, "<h2 style=\"text-align: center; margin-bottom: 10px; margin-top: 25px\">Correspondence</h2>\r\n    ");
        builder.OpenComponent<TelerikGrid<RegionAttachment>>(40);
        builder.AddComponentParameter(41, "Data", ViewModel.RegionAttachmentList);
        builder.AddComponentParameter(42, "Sortable", true);
        builder.AddComponentParameter(43, "Pageable", true);
        builder.AddComponentParameter(44, "GridColumns", (RenderFragment)BuildAttachmentColumns);
        builder.AddComponentReferenceCapture(67, grid => _regionAttachmentGrid = (TelerikGrid<RegionAttachment>)grid);
        builder.CloseComponent();
    }

    /// <summary>
    /// Columns bind by property name through the Field strings, so renaming a RegionDocumentRecord
    /// property means updating the matching string here. Each AddColumn call uses three sequence
    /// numbers (8, 9 and 10 for the first), and the next call starts at 12.
    /// </summary>
    private void BuildDocumentColumns(RenderTreeBuilder builder)
    {
        AddColumn(builder, 8, "RelatedTo", "Related To");
        AddColumn(builder, 12, "Name", "Details");
        AddColumn(builder, 16, "CreatedDateTime", "Date Requested");
        AddColumn(builder, 20, "SubmittedDate", "Date Submitted");
        AddColumn(builder, 24, "ApprovalStatus", "Requirement Status");

        builder.OpenComponent<GridColumn>(28);
        builder.AddComponentParameter(29, "Field", "AttachmentName");
        builder.AddComponentParameter(30, "Title", "Link to Document");
        // Telerik passes the row as object, and a row that is not a RegionDocumentRecord renders
        // an empty cell. A row whose AttachmentId passes IsValidId gets a clickable span wired to
        // DisplayOrDownload; any other row shows the name as plain text.
        builder.AddComponentParameter(31, "Template", (RenderFragment<object>)(context => content =>
        {
            if (context is not RegionDocumentRecord record)
            {
                return;
            }

            if (record.AttachmentId.IsValidId())
            {
                content.OpenElement(32, "span");
                content.AddAttribute(33, "class", "clickable link");
                content.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DisplayOrDownload(record)));
                content.AddContent(35, record.AttachmentName);
                content.CloseElement();
            }
            else
            {
                content.OpenElement(36, "span");
                content.AddContent(37, record.AttachmentName);
                content.CloseElement();
            }
        }));
        builder.CloseComponent();
    }

    private void BuildAttachmentColumns(RenderTreeBuilder builder)
    {
        AddColumn(builder, 45, "RelatedTo", "Related To");
        AddColumn(builder, 49, "Name", "Details");
        AddColumn(builder, 53, "AttachmentDate", "Date Created");

        builder.OpenComponent<GridColumn>(57);
        builder.AddComponentParameter(58, "Field", "AttachmentName");
        builder.AddComponentParameter(59, "Title", "Link to Document");
        builder.AddComponentParameter(60, "Template", (RenderFragment<object>)(context => content =>
        {
            if (context is not RegionAttachment record)
            {
                return;
            }

            if (record.AttachmentId.IsValidId())
            {
                content.OpenElement(61, "span");
                content.AddAttribute(62, "class", "clickable link");
                // Unlike the documents grid, these links check no file extension: every click
                // opens the PDF viewer with content type application/pdf and hands it
                // DownloadAttachment as a delegate to fetch the bytes.
                content.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    () => PdfViewer.Render(() => DocumentService.DownloadAttachment(record.AttachmentId), record.AttachmentName, "application/pdf")));
                content.AddContent(64, record.AttachmentName);
                content.CloseElement();
            }
            else
            {
                content.OpenElement(65, "span");
                content.AddContent(66, record.AttachmentName);
                content.CloseElement();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits a plain bound column using sequence, sequence + 1 and sequence + 2; callers space
    /// their sequence arguments so these ranges do not overlap.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title)
    {
        builder.OpenComponent<GridColumn>(sequence);
        builder.AddComponentParameter(sequence + 1, "Field", field);
        builder.AddComponentParameter(sequence + 2, "Title", title);
        builder.CloseComponent();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Runs on every parameter set, so a new RegionId or RegionKey reloads the view model. A
        // null key, or an id that fails IsValidId, skips loading.
        if (RegionKey is not null && RegionId.IsValidId())
        {
            await ViewModel.LoadAsync(new RegionParameters(RegionId, RegionKey, false));
        }
        await base.OnParametersSetAsync();
    }

    public override void OnViewModelChange()
    {
        // Rebind makes each grid re-read its Data collection after the view model's lists change.
        _documentListGrid?.Rebind();
        _regionAttachmentGrid?.Rebind();
    }

    // Handles downloading of attachment. If the file is a PDF, display in the PDF viewer
    private async Task DisplayOrDownload(RegionDocumentRecord record)
    {
        // The extension is compared case-insensitively, so "PDF" and "pdf" both open in the
        // viewer. The AttachmentId! dereferences rely on the caller being a link that is rendered
        // only after IsValidId passed.
        if (record.DocumentExtension.Equals("pdf", StringComparison.OrdinalIgnoreCase))
        {
            await PdfViewer.Render(() => DocumentService.DownloadAttachment(record.AttachmentId!.Value), record.AttachmentName, "application/pdf");
        }
        else
        {
            // Other formats are fetched whole, base64-encoded for interop, and passed to the
            // downloadFromByteArray script function with the name and content type from the
            // response.
            var httpResponse = await DocumentService.FetchAttachmentHttpResponseAsync(record.AttachmentId!.Value, record.AttachmentName);
            await JsRuntime.InvokeVoidAsync("downloadFromByteArray",
                new { ByteArray = Convert.ToBase64String(httpResponse.ByteArray), FileName = httpResponse.AttachmentName, ContentType = httpResponse.ContentType });
        }
    }

    [Inject]
    private DocumentService DocumentService { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private IFtPdfViewer PdfViewer { get; set; }
}
