/*
 * Shows one correspondence group as a card: a header with its name, sent date and an overall
 * viewed status, followed by one row per attachment with an action button and a status badge. Each
 * row's status comes from ShowViewStatus and is also turned into a CSS class by ParseCSSClass. The
 * button calls DisplayOrDownload, which opens PDFs in the injected viewer and sends every other
 * file to the browser as a download through JavaScript. With no group, only the empty wrapper div
 * is rendered.
 */
using System;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Mime;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.ResponseModels;
using Correspondence = Jaldalia.Business.Models.BusinessModels.Document.Correspondence;

namespace Jaldalia.Business.Global.RazorComponents;

public class AttachmentCard : ComponentBase
{
     
    [CascadingParameter]
    public IHashids HashIds { get; set; }
    
    [Parameter]
    public DocumentRecord DocumentRecord { get; set; }
    
    [Parameter]
    public string HashedClaimId { get; set; }
    [Parameter]
    public string HashedClaimSetId { get; set; }
    [Parameter]
    public bool IsIncomplete { get; set; }
    [Parameter]
    public CorrespondenceGroup correspondenceGroup { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "attachment-card-wrap");

        if (correspondenceGroup != null)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "header");
            builder.OpenElement(4, "strong");
            builder.AddAttribute(5, "class", "date");
            builder.AddContent(6, correspondenceGroup.Name);
            builder.CloseElement();
            builder.OpenElement(7, "p");
            builder.AddContent(8, correspondenceGroup.DateSent);
            builder.CloseElement();
            builder.OpenElement(9, "p");
            builder.AddContent(10, ShowTotalViewStatus());
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "attachment-card-second");
            foreach (var attachment in correspondenceGroup.Attachments)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "card-attachment-wrap");

                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "icon-wrap");
                builder.OpenComponent<IconButton>(17);
                builder.AddAttribute(18, "Icon", GetIcon(attachment.DocumentExtension));
                // The foreach variable is a fresh variable on each iteration, so each button's
                // lambda captures its own attachment.
                builder.AddAttribute(19, "OnClick", EventCallback.Factory.Create(this, () => DisplayOrDownload(attachment)));
                builder.AddAttribute(20, "ToolTip", "View " + attachment.AttachmentName);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(21, "div");
                // With no view date this still renders Date Viewed: with nothing after it; the
                // hover-tooltip class below is only added when a date exists.
                builder.AddAttribute(22, "title", "Date Viewed: " + attachment.ViewDate?.ToShortDateString());
                builder.AddAttribute(23, "class", "status-wrap " + (attachment.ViewDate.HasValue ? "hover-tooltip" : string.Empty));
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "status " + ParseCSSClass(ShowViewStatus(attachment.ViewDate)));
                builder.AddContent(26, ShowViewStatus(attachment.ViewDate));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.CloseElement();
    }
    
    /// <summary>
    /// Strips spaces, tabs and line breaks, then lowercases, so Not Viewed becomes notviewed and
    /// New becomes new.
    /// </summary>
    private string ParseCSSClass(string name)
    {
        return name.Replace(" ", "").Replace("\t", "").Replace("\n", "").Replace("\r", "").ToLower();
    }

    /// <summary>
    /// Returns Viewed only when every attachment has a view date, including for an empty list;
    /// unlike the per-attachment status, it never returns New.
    /// </summary>
    private string ShowTotalViewStatus()
    {
        if (correspondenceGroup?.Attachments == null)
        {
            return string.Empty;
        }
        var allViewed = true;

        foreach (var attachment in correspondenceGroup.Attachments)
        {
            if (!attachment.ViewDate.HasValue)
            {
                allViewed = false;
            }
        }

        if (!allViewed)
        {
            return "Not Viewed";
        }
        
        return "Viewed";
    }
    
    /// <summary>
    /// A view date always wins; otherwise the age of the group's DateSent decides between New and
    /// Not Viewed.
    /// </summary>
    private string ShowViewStatus(DateTime? viewDate)
    {
        if (viewDate.HasValue)
        {
            return "Viewed";
        }
        
        if (correspondenceGroup?.Attachments == null)
        {
            return string.Empty;
        }
        
        // Subtracting midnight-truncated dates counts whole calendar days, so a group sent 9 days
        // ago gives New and one sent 10 days ago gives Not Viewed.
        TimeSpan interval = DateTime.Now.Date - correspondenceGroup.DateSent.Date;

        if (interval.Days < 10)
        {
            return "New";
        }
        return "Not Viewed";

    }

     
    
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private DocumentService DocumentService { get; set; }
    [Inject] private IFtPdfViewer PdfViewer { get; set; }
    [Inject] private IFtNotification NotificationComponent { get; set; }
    [Inject] private IHttpClientFactory _clientFactory { get; set; }

    private async Task DisplayOrDownload(Correspondence correspondence)
    {
        if (correspondenceGroup?.Attachments != null)
        {
            // The match ignores case, so PDF and pdf both go to the viewer.
            if(correspondence.DocumentExtension.Equals("pdf", StringComparison.OrdinalIgnoreCase))
            {
                // The viewer is given a delegate that fetches the file, not the bytes themselves.
                await PdfViewer.Render(() => DocumentService.DownloadAttachment(correspondence.AttachmentId),correspondence.AttachmentName, "application/pdf");
            }
            else
            {
                AttachmentResponse attachment = await DocumentService.FetchAttachmentHttpResponseAsync(correspondence.AttachmentId, correspondence.AttachmentName);
                // The bytes are Base64-encoded so they can cross JS interop as a JSON string;
                // downloadFromByteArray must exist as a function in the page's scripts.
                await JsRuntime.InvokeVoidAsync("downloadFromByteArray", 
                    new { ByteArray = Convert.ToBase64String(attachment.ByteArray), FileName = correspondence.AttachmentName, ContentType = attachment.ContentType });

            }
        }
    }
    
    /// <summary>
    /// Pairs with the check in DisplayOrDownload: a PDF shows the picture_as_pdf icon, and any
    /// other extension shows the download icon.
    /// </summary>
    string GetIcon(string documentExtension) =>
        documentExtension.Equals("pdf", StringComparison.OrdinalIgnoreCase) ? "picture_as_pdf" : "download";

}
