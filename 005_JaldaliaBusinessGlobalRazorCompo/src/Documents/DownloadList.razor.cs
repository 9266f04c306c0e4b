/*
 * Loads the required attachments from the server when the component starts and lists them by name
 * in a select bound to SelectedAttachmentId. When the download icon is clicked, it downloads the
 * selected attachment. The file is fetched through the authorized HttpClient, encoded as Base64
 * and handed to a browser function that saves it under the attachment's name.
 */
using Jaldalia.Business.Models.BusinessModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Http;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;

namespace Jaldalia.Business.Global.RazorComponents.Documents;
public class DownloadList : ComponentBase
{
    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }

    private int SelectedAttachmentId { get; set; }
    /// <summary>
    /// Starts empty, so the first render, before the request completes, shows an empty select.
    /// </summary>
    private List<Attachment> documents = new List<Attachment>();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "download-document");

        builder.OpenElement(2, "select");
        builder.AddAttribute(3, "value", BindConverter.FormatValue(SelectedAttachmentId));
        // Parses the chosen option's value, which is an AttachmentId, into the selected id.
        builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { SelectedAttachmentId = value; }, SelectedAttachmentId));
        builder.SetUpdatesAttributeName("value");
        foreach (var document in documents)
        {
            builder.OpenElement(5, "option");
            builder.AddAttribute(6, "value", document.AttachmentId);
            builder.AddContent(7, document.Name);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(8, "span");
        // The icon acts as the download button; a click looks up the selected attachment and
        // starts its download.
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DownloadBlankDocument));
        builder.AddAttribute(10, "class", "material-icons-round");
        builder.AddContent(11, "file_download");
        builder.CloseElement();

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        documents = await _clientFactory.CreateClient(HttpClientNames.Authorized).GetFromJsonAsync<List<Attachment>>("/Claimant/ClaimantPortal/GetRequiredDocuments");
    }

    /// <summary>
    /// Reads the whole body into memory, then Base64-encodes it for the JS call. Every 3 bytes
    /// become 4 characters, so a 3 MB file crosses as about 4 MB of text. The content type is
    /// passed as the header object exactly as it came back.
    /// </summary>
    public async Task OnClickDownloadViaHttpClientButton(Attachment attachment)
    {
        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        var response = await http.GetAsync($"ClaimantPortal/DownloadFile/{attachment.AttachmentId}");

        var fileBytes = await response.Content.ReadAsByteArrayAsync();
        MediaTypeHeaderValue? contentType = response.Content.Headers.ContentType;
        await JSRuntime.InvokeVoidAsync("downloadFromByteArray", new
        {
            ByteArray = Convert.ToBase64String(fileBytes),
            FileName = attachment.Name,
            ContentType = contentType
        });
    }

    async Task DownloadBlankDocument()
    {
       // Matches on AttachmentId, the same value each option carries, so the full attachment with
       // its name reaches the download method.
       await OnClickDownloadViaHttpClientButton(documents.FirstOrDefault(f => f.AttachmentId == SelectedAttachmentId));
    }


}
