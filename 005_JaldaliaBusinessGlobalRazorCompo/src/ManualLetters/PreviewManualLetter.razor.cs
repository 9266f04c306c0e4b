/*
 * Shows a PDF preview of a ManualLetter. On initialization it posts the letter as JSON to the
 * server's render endpoint through the authorized HTTP client and loads the returned bytes into a
 * Telerik PDF viewer with search, zoom and download tools. Until bytes arrive the viewer is hidden
 * by a CSS class and a Loader is shown. A failed response raises an error notification and leaves
 * the loader in place.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.ManualLetters;

public class PreviewManualLetter : ComponentBase
{
    /// <summary>
    /// Stays null until a successful render response arrives; both the viewer's hidden class and
    /// the loader depend on it.
    /// </summary>
    private byte[] _file;

    public PreviewManualLetter()
    {
    }

    [Parameter, EditorRequired] public ManualLetter Letter { get; set; }

    [Inject] private IFtNotification NotificationComponent { get; set; }
    [Inject] private IHttpClientFactory _clientFactory { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "letter-preview-wrap");
        builder.AddAttribute(2, "b-fxvyhu9h1k");
        builder.OpenComponent<TelerikPdfViewer>(3);
        builder.AddComponentParameter(4, "Width", "100%");
        builder.AddComponentParameter(5, "Height", "calc(100vh - 400px)");
        builder.AddComponentParameter(6, "Data", _file);
        // The viewer stays in the tree while no file is loaded and is only hidden by class.
        builder.AddComponentParameter(7, "Class", _file == null ? "hidden" : null);
        builder.AddComponentParameter(8, "OnDownload",
            EventCallback.Factory.Create<PdfViewerDownloadEventArgs>(this, SetFileName));
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(viewerBuilder =>
        {
            viewerBuilder.OpenComponent<PdfViewerToolBar>(10);
            viewerBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(toolBarBuilder =>
            {
                toolBarBuilder.OpenComponent<PdfViewerToolBarSearchTool>(12);
                toolBarBuilder.CloseComponent();
                toolBarBuilder.AddMarkupContent(13, "\r\n            ");
                toolBarBuilder.OpenComponent<PdfViewerToolBarSpacer>(14);
                toolBarBuilder.CloseComponent();
                toolBarBuilder.AddMarkupContent(15, "\r\n            ");
                toolBarBuilder.OpenComponent<PdfViewerToolBarZoomTool>(16);
                toolBarBuilder.CloseComponent();
                toolBarBuilder.AddMarkupContent(17, "\r\n            ");
                toolBarBuilder.OpenComponent<PdfViewerToolBarSpacer>(18);
                toolBarBuilder.CloseComponent();
                toolBarBuilder.AddMarkupContent(19, "\r\n            ");
                toolBarBuilder.OpenComponent<PdfViewerToolBarDownloadTool>(20);
                toolBarBuilder.CloseComponent();
            }));
            viewerBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // Nothing sets _file after a failed request, so in that case the loader stays visible.
        if (_file == null)
        {
            builder.OpenComponent<Loader>(21);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // The letter is posted only once, at initialization, so later changes to the Letter
        // parameter do not produce a new preview.
        var httpResponseMessage = await _clientFactory.CreateClient(HttpClientNames.Authorized)
            .PostAsJsonAsync("/Examiner/ManualLetter/Render", Letter);

        if (!httpResponseMessage.IsSuccessStatusCode)
        {
            NotificationComponent?.Show("An error occurred while fetching your document. Please try again later.",
                "error");
            // Returning leaves _file null and skips base initialization.
            return;
        }

        _file = await httpResponseMessage.Content.ReadAsByteArrayAsync();
        StateHasChanged();
        await base.OnInitializedAsync();
    }

    private void SetFileName(PdfViewerDownloadEventArgs obj)
    {
        // GetFileNameWithoutExtension strips the extension, so the download name is set to
        // "ManualLetterPreview".
        obj.FileName = Path.GetFileNameWithoutExtension("ManualLetterPreview.pdf");
    }
}
