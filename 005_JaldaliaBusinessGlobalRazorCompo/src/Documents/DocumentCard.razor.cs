/*
 * Drives one document card. It derives the status label and requested date from the bound
 * DocumentRecord. It opens a returned attachment in the PDF viewer or hands other file types to
 * the page's downloadFromByteArray script as Base64. It also fetches the blank carrier form
 * through the authorized HTTP client and builds the upload route from the claim or claim set id
 * and the current portal. The cascaded Hashids encodes numeric ids before they go into any URL.
 * Completed uploads and form submissions are reported to the parent through OnUploadComplete.
 */
using System.Net.Http.Headers;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.RazorComponents.Documents;
using Client;
using Client.ViewModels;
using Client.Services;
using Services;
using Enumerators;
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.WebUtilities;
using System.Text.Json;
using Microsoft.AspNetCore.Components.Forms;
using System.Net.Http;

public partial class DocumentCard : ComponentBase
{
    [CascadingParameter]
    public IHashids HashIds { get; set; }

    [CascadingParameter]
    public ClientApplicationInformation ApplicationInformation { get; set; }

    [Parameter]
    public string HashedClaimId { get; set; }

    [Parameter]
    public string HashedClaimSetId { get; set; }

    [Parameter]
    public DocumentRecord DocumentRecord { get; set; }

    [Parameter]
    public Func<DocumentRecord, Task> OnUploadComplete { get; set; }

    [Parameter]
    public Func<DocumentRecord, Task> OnUpdate { get; set; }

    [Parameter]
    public bool IsIncomplete { get; set; }

    [Inject]
    private IFtNotification Notification { get; set; }

    [Inject]
    private IFtPdfViewer PdfViewer { get; set; }

    [Inject]
    private IMessageContainer MessageContainer { get; set; }

    [Inject]
    DocumentService DocumentService { get; set; }

    [Inject]
    private IHttpClientFactory ClientFactory { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    private string _cardStatusLabel;
    private string _dateRequested;

    /// <summary>
    /// The status label and requested date are read whenever the parameters are set, so a card
    /// reused for another DocumentRecord shows that record's.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        // A missing record or a missing label both fall back to "Pending Receipt".
        _cardStatusLabel = DocumentRecord?.DocumentStatusLabel ?? "Pending Receipt";
        // Keeps only the text before the first space, which is the date part of the formatted
        // date-time. A null record yields null.
        _dateRequested = DocumentRecord?.DateRequested.ToString()?.Split(" ")[0];
        await base.OnParametersSetAsync();
    }

    private async Task DisplayOrDownload()
    {
        // Nothing happens unless the record carries a valid returned attachment id.
        if (DocumentRecord?.ReturnedAttachmentId.IsValidId() == true)
        {
            // The extension match ignores case, so "PDF" also opens in the viewer. The viewer is
            // given a delegate so it fetches the bytes itself.
            if (DocumentRecord.DocumentExtension.Equals("pdf", StringComparison.OrdinalIgnoreCase))
            {
                await PdfViewer.Render(
                    () => DocumentService.DownloadAttachment(DocumentRecord.ReturnedAttachmentId.Value),
                    DocumentRecord.AttachmentName,
                    "application/pdf");
            }
            else
            {
                AttachmentResponse attachmentResponse = await DocumentService.FetchAttachmentHttpResponseAsync(DocumentRecord.ReturnedAttachmentId.Value, DocumentRecord.AttachmentName);
                // The bytes are sent as Base64 because they cross into JavaScript as a string,
                // together with the file name and content type.
                await JsRuntime.InvokeVoidAsync("downloadFromByteArray", new { ByteArray = Convert.ToBase64String(attachmentResponse.ByteArray), FileName = attachmentResponse.AttachmentName, ContentType = attachmentResponse.ContentType });
            }
        }
    }

    private Task OnFormSubmit()
    {
        Notification.Show("Form submitted.", "success");
        // A submitted form takes the same completion path as a finished upload.
        return OnLocalUploadSuccess();
    }

    private async Task OnLocalUploadSuccess()
    {
        // The callback is optional, and a null callback is skipped.
        if (OnUploadComplete != null) await OnUploadComplete(DocumentRecord);
    }

    private async Task DownloadBlankDocument()
    {
        if (DocumentRecord?.CustomCarrierDocumentId != null)
        {
            HttpClient client = ClientFactory.CreateClient(HttpClientNames.Authorized);
            // If no HashIds is cascaded, the id is null and the URL's last segment is empty.
            var documentFormId = HashIds?.Encode(DocumentRecord.CustomCarrierDocumentId.Value);
            HttpResponseMessage response = await client.GetAsync($"/Document/Form/{documentFormId}");

            if (!response.IsSuccessStatusCode)
            {
                MessageContainer.ShowMessage("Error downloading file, please try again later.", ClientMessageType.Error);
                // A failed status shows an error message and returns before the body is read.
                return;
            }

            var fileContentType = response.Content.Headers.ContentType;
            string fileName = response.Content.Headers.ContentDisposition?.FileName;
            byte[] fileContents = await response.Content.ReadAsByteArrayAsync();
            // If the response has no Content-Disposition file name, the download is named
            // "download.pdf".
            await JsRuntime.InvokeVoidAsync("downloadFromByteArray", new { ByteArray = Convert.ToBase64String(fileContents), FileName = fileName ?? "download.pdf", ContentType = fileContentType });
        }
    }

    /// <summary>
    /// Builds the upload route. A claim id takes precedence over a claim set id, and both paths
    /// require a valid DocumentKeyId. The Examiner and Administration portals share the Examiner
    /// prefix. A null ApplicationInformation or an unknown portal throws. For example, the claimant
    /// portal with claim hash "abc" and encoded key "xyz" gives
    /// "Claimant/Claim/abc/DocumentUpload/xyz".
    /// </summary>
    private string GetApiUploadRoute(DocumentRecord documentRecord)
    {
        if (HashedClaimId.HasContent() && documentRecord.DocumentKeyId.IsValidId())
        {
            var hashedDocumentKeyId = HashIds?.Encode(documentRecord.DocumentKeyId.Value);

            return ApplicationInformation?.ApplicationId switch
            {
                ApplicationIds.ClaimantPortal => $"Claimant/Claim/{HashedClaimId}/DocumentUpload/{hashedDocumentKeyId}",
                ApplicationIds.EmployerPortal => $"Employer/Claim/{HashedClaimId}/DocumentUpload/{hashedDocumentKeyId}",
                ApplicationIds.ExaminerPortal or ApplicationIds.AdministrationPortal => $"Examiner/Claim/{HashedClaimId}/DocumentUpload/{hashedDocumentKeyId}",
                _ => throw new ApplicationException("Unknown upload route.")
            };
        }

        // This path is reached only when no claim id is present or the key id is invalid.
        if (HashedClaimSetId.HasContent() && documentRecord.DocumentKeyId.IsValidId())
        {
            var hashedDocumentKeyId = HashIds?.Encode(documentRecord.DocumentKeyId.Value);

            return ApplicationInformation?.ApplicationId switch
            {
                ApplicationIds.ClaimantPortal => $"Claimant/ClaimSet/{HashedClaimSetId}/DocumentUpload/{hashedDocumentKeyId}",
                ApplicationIds.EmployerPortal => $"Employer/ClaimSet/{HashedClaimSetId}/DocumentUpload/{hashedDocumentKeyId}",
                ApplicationIds.ExaminerPortal or ApplicationIds.AdministrationPortal => $"Examiner/ClaimSet/{HashedClaimSetId}/DocumentUpload/{hashedDocumentKeyId}",
                _ => throw new ApplicationException("Unknown upload route.")
            };
        }

        // Neither id produced a route, so the card has no upload endpoint.
        throw new ApplicationException("Unknown upload route for document.");
    }

    /// <summary>
    /// For "pdf", returns "Show " plus the extension run through CapitalizeFirstLetter, with the
    /// picture_as_pdf icon. Any other extension gets "Download " and the download icon. A null
    /// extension throws on Equals.
    /// </summary>
    public (string tooltip, string icon) GetTooltipAndIcon(string documentExtension)
    {
        string tooltip = (documentExtension.Equals("pdf", StringComparison.OrdinalIgnoreCase)
                             ? "Show "
                             : "Download ") + documentExtension.CapitalizeFirstLetter();

        string icon = documentExtension.Equals("pdf", StringComparison.OrdinalIgnoreCase)
                          ? "picture_as_pdf"
                          : "download";

        return (tooltip, icon);
    }
}
