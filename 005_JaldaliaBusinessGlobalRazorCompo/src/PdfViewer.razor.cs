/*
 * Shows a PDF in a fixed-size window whose title, visibility, loading indicator and document bytes
 * all come from the view model. Closing the window clears the view model and re-renders. A
 * download is named from the view model's file name. When the view model reports a change and
 * bytes are present, the captured viewer is rebound so it shows the new document. Both component
 * references are filled in by reference capture during rendering, so they are null until the first
 * render has run.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents;

public class PdfViewer : ComponentViewModelBase<IFtPdfViewerRenderer>
{
    /// <summary>
    /// Set by the reference capture while rendering; OnViewModelChange reads it and tolerates null
    /// before the first render.
    /// </summary>
    private TelerikPdfViewer _pdfViewer;
    private CpWindow _pdfModal;


    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.CpWindow>(0);
        __builder.AddComponentParameter(1, "Height", (object) "820px");
        __builder.AddComponentParameter(2, "Width", (object) "1250px");
        __builder.AddComponentParameter(3, "CanMinimize", (object) false);
        // Closing the window runs ClearCanvas, which empties the view model and then forces this
        // component to re-render.
        __builder.AddComponentParameter(4, "OnCloseClick", (object) Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>((object) this, new Action(ClearCanvas)));
        __builder.AddComponentParameter(5, "WindowTitle", (object) base.ViewModel.FileName);
        __builder.AddComponentParameter(6, "Visible", (object) base.ViewModel.IsVisible);
        __builder.AddComponentParameter(7, "CssClass", (object) "no-padding");
        __builder.AddAttribute(8, "ChildContent", (RenderFragment) ((__builder2) =>
        {
            // The loader is added alongside the viewer, not instead of it, so the viewer stays in
            // the tree and its reference stays captured while loading.
            if (((IViewModel) base.ViewModel).IsLoading)
            {
                __builder2.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.Loader>(9);
                __builder2.CloseComponent();
            }
            __builder2.OpenElement(10, "span");
            __builder2.AddAttribute(11, "class", "no-font-shadow");
            __builder2.AddAttribute(12, "b-97cpfd4jvg");
            __builder2.OpenComponent<global::Telerik.Blazor.Components.TelerikPdfViewer>(13);
            __builder2.AddComponentParameter(14, "Width", (object) "100%");
            __builder2.AddComponentParameter(15, "Height", (object) "100%");
            __builder2.AddComponentParameter(16, "Data", (object) base.ViewModel.FileBytes);
            // With no bytes, the viewer is still rendered but gets the "hidden" class. Once bytes
            // arrive, the Class parameter becomes null.
            __builder2.AddComponentParameter(17, "Class", (object) (base.ViewModel.FileBytes == null ? "hidden" : null));
            __builder2.AddComponentParameter(18, "OnDownload", (object) Microsoft.AspNetCore.Components.EventCallback.Factory.Create<PdfViewerDownloadEventArgs>((object) this, new Action<PdfViewerDownloadEventArgs>(OnDownload)));
            __builder2.AddAttribute(19, "ChildContent", (RenderFragment) ((__builder3) =>
            {
                // Toolbar order is search, spacer, zoom, spacer, download, so the spacers push
                // zoom to the middle and download to the end.
                __builder3.OpenComponent<global::Telerik.Blazor.Components.PdfViewerToolBar>(20);
                __builder3.AddAttribute(21, "ChildContent", (RenderFragment) ((__builder4) =>
                {
                    __builder4.OpenComponent<global::Telerik.Blazor.Components.PdfViewerToolBarSearchTool>(22);
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(23, "\r\n                ");
                    __builder4.OpenComponent<global::Telerik.Blazor.Components.PdfViewerToolBarSpacer>(24);
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(25, "\r\n                ");
                    __builder4.OpenComponent<global::Telerik.Blazor.Components.PdfViewerToolBarZoomTool>(26);
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(27, "\r\n                ");
                    __builder4.OpenComponent<global::Telerik.Blazor.Components.PdfViewerToolBarSpacer>(28);
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(29, "\r\n                ");
                    __builder4.OpenComponent<global::Telerik.Blazor.Components.PdfViewerToolBarDownloadTool>(30);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.AddComponentReferenceCapture(31, (__value) => _pdfViewer = (TelerikPdfViewer) __value);
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.AddComponentReferenceCapture(32, (__value) => _pdfModal = (CpWindow) __value);
        __builder.CloseComponent();
    }

    private void ClearCanvas()
    {
        base.ViewModel.Clear();
        StateHasChanged();
    }

    /// <summary>
    /// Renames the downloaded file to the view model name without its extension; "report.pdf"
    /// becomes "report". Path.GetFileNameWithoutExtension also drops any directory part, so
    /// "docs/report.pdf" also gives "report".
    /// </summary>
    private void OnDownload(PdfViewerDownloadEventArgs obj)
    {
        obj.FileName = Path.GetFileNameWithoutExtension(base.ViewModel.FileName);
    }


    /// <summary>
    /// Only when bytes exist is the viewer rebound. The null-conditional skips the call if no
    /// render has captured the viewer yet.
    /// </summary>
    public override void OnViewModelChange()
    {
        if (base.ViewModel.FileBytes != null)
        {
            _pdfViewer?.Rebind();
        }
    }
}
