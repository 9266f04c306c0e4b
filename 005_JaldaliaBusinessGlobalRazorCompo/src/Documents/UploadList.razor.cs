/*
 * Loads the required attachments through the authorized HttpClient at start-up. It renders them by
 * name in a select next to an upload button, under a heading. The select is not bound to any
 * field, and its options carry no value attribute, so each option's value is its text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Models.BusinessModels;
using System.Net.Http;
using System.Net.Http.Json;

namespace Jaldalia.Business.Global.RazorComponents.Documents;
public class UploadList : ComponentBase
{
    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }
    /// <summary>
    /// Starts empty, so the first render, before the request returns, shows a select with no
    /// options.
    /// </summary>
    private List<Attachment> documents = new List<Attachment>();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<h4 class=\"component-header\">Upload Document(s)</h4>");

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "upload-list");

        builder.OpenElement(3, "select");
        foreach (var document in documents)
        {
            builder.OpenElement(4, "option");
            builder.AddContent(5, document.Name);
            builder.CloseElement();
        }
        builder.CloseElement();

        // Rendered as static markup, so this button has no Blazor event handler attached by this
        // component.
        builder.AddMarkupContent(6, "<button id=\"upload-doc\" type=\"button\"><span class=\"material-icons-round\">upload</span></button>");

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        documents = await _clientFactory.CreateClient(HttpClientNames.Authorized).GetFromJsonAsync<List<Attachment>>("ClaimantPortal/GetRequiredDocuments");
    }
}
