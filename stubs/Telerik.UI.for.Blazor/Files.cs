// Part of a stand-in for Telerik UI for Blazor: the file picker and the PDF viewer.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components;

/// <summary>
/// Lets the user choose files and hands them to OnSelect, each with its content in Stream; files whose extension
/// is not in AllowedExtensions or that exceed MaxFileSize bytes are marked and get no content.
/// </summary>
public class TelerikFileSelect : ComponentBase
{
    private readonly List<FileSelectFileInfo> _files = [];

    [Parameter] public List<string>? AllowedExtensions { get; set; }
    [Parameter] public int MaxFileSize { get; set; }
    [Parameter] public EventCallback<FileSelectEventArgs> OnSelect { get; set; }
    [Parameter] public EventCallback<FileSelectEventArgs> OnRemove { get; set; }

    /// <summary>Empties the list of chosen files.</summary>
    public void ClearFiles()
    {
        _files.Clear();
        InvokeAsync(StateHasChanged);
    }

    private async Task SelectAsync(InputFileChangeEventArgs e)
    {
        var chosen = new List<FileSelectFileInfo>();
        foreach (var file in e.GetMultipleFiles(int.MaxValue))
        {
            var info = new FileSelectFileInfo { Name = file.Name, Size = file.Size, Extension = Path.GetExtension(file.Name) };
            info.InvalidExtension = AllowedExtensions is { Count: > 0 } &&
                !AllowedExtensions.Any(a => string.Equals(a.TrimStart('.'), info.Extension.TrimStart('.'), StringComparison.OrdinalIgnoreCase));
            info.InvalidMaxFileSize = MaxFileSize > 0 && file.Size > MaxFileSize;
            if (!info.InvalidExtension && !info.InvalidMaxFileSize)
            {
                var content = new MemoryStream();
                await using (var stream = file.OpenReadStream(file.Size))
                    await stream.CopyToAsync(content);
                content.Position = 0;
                info.Stream = content;
            }
            chosen.Add(info);
        }
        _files.AddRange(chosen);
        await OnSelect.InvokeAsync(new FileSelectEventArgs { Files = chosen });
    }

    private async Task RemoveAsync(FileSelectFileInfo file)
    {
        _files.Remove(file);
        await OnRemove.InvokeAsync(new FileSelectEventArgs { Files = [file] });
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "k-upload");
        b.OpenComponent<InputFile>(2);
        b.AddComponentParameter(3, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, SelectAsync));
        b.AddComponentParameter(4, "multiple", true);
        b.AddComponentParameter(5, "accept", AllowedExtensions is { Count: > 0 } ? string.Join(",", AllowedExtensions) : null);
        b.CloseComponent();
        b.OpenElement(6, "ul");
        b.AddAttribute(7, "class", "k-upload-files");
        foreach (var file in _files)
        {
            var invalid = file.InvalidExtension ? "File type not allowed." : file.InvalidMaxFileSize ? "File too large." : null;
            b.OpenElement(8, "li");
            b.AddAttribute(9, "class", Ui.Css("k-file", invalid is null ? null : "k-file-invalid"));
            b.AddContent(10, $"{file.Name} ({file.Size / 1024.0:0.#} KB) {invalid}");
            b.OpenElement(11, "button");
            b.AddAttribute(12, "type", "button");
            b.AddAttribute(13, "class", "k-button");
            b.AddAttribute(14, "title", "Remove");
            b.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveAsync(file)));
            b.AddContent(16, "\u2715");
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }
}

/// <summary>Shows the PDF in Data with the browser's own viewer, under the toolbar in ChildContent.</summary>
public class TelerikPdfViewer : ComponentBase
{
    private decimal _zoom = 1;
    private decimal? _zoomSet;
    private int _version;
    private byte[]? _encoded;
    private string? _base64;

    [Inject] private TelerikJs Js { get; set; } = default!;
    [Parameter] public byte[]? Data { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? Class { get; set; }
    /// <summary>1 is 100%.</summary>
    [Parameter] public decimal Zoom { get; set; } = 1;
    [Parameter] public EventCallback<PdfViewerDownloadEventArgs> OnDownload { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    internal decimal CurrentZoom => _zoom;

    /// <summary>Reads Data again and reloads the document.</summary>
    public void Rebind()
    {
        _version++;
        InvokeAsync(StateHasChanged);
    }

    protected override void OnParametersSet()
    {
        if (Zoom != _zoomSet)
            _zoom = (_zoomSet = Zoom).Value;
    }

    /// <summary>
    /// Toolbar zoom changes only this stub's own value and raises no ZoomChanged, so a parent bound
    /// to Zoom keeps its old number, unlike Telerik.
    /// </summary>
    internal void ZoomBy(decimal step)
    {
        _zoom = Math.Clamp(_zoom + step, 0.25m, 4m);
        StateHasChanged();
    }

    /// <summary>Raises OnDownload, then saves Data under the FileName it set, with ".pdf".</summary>
    internal async Task DownloadAsync()
    {
        if (Data is null)
            return;
        var args = new PdfViewerDownloadEventArgs { FileName = "Document" };
        await OnDownload.InvokeAsync(args);
        await Js.Save((args.FileName ?? "Document") + ".pdf", "application/pdf", Data);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (!ReferenceEquals(_encoded, Data))
            _base64 = (_encoded = Data) is null ? null : Convert.ToBase64String(Data!);
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-pdf-viewer", Class));
        b.AddAttribute(2, "style", Ui.Style(("display", "flex"), ("flex-direction", "column"), ("width", Width), ("height", Height)));
        Ui.Cascade(b, 3, this, ChildContent);
        if (_base64 is not null)
        {
            // The document is shown as a base64 data URL in an iframe, so the browser's own viewer
            // draws it and treats #zoom only as a hint; Telerik draws the pages itself with
            // PDF.js.
            b.OpenElement(7, "iframe");
            b.SetKey((_version, _zoom));
            b.AddAttribute(8, "title", "PDF document");
            b.AddAttribute(9, "src", $"data:application/pdf;base64,{_base64}#zoom={(int)(_zoom * 100)}");
            b.AddAttribute(10, "style", "flex:1;width:100%;min-height:300px;border:0");
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>The toolbar above a PDF viewer.</summary>
public class PdfViewerToolBar : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "k-toolbar");
        b.AddAttribute(2, "style", "display:flex;align-items:center;gap:4px");
        b.AddContent(3, ChildContent);
        b.CloseElement();
    }
}

/// <summary>Search is the browser viewer's own (Ctrl+F); this tool shows nothing.</summary>
public class PdfViewerToolBarSearchTool : ComponentBase
{
}

public class PdfViewerToolBarSpacer : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "k-spacer");
        b.AddAttribute(2, "style", "flex:1");
        b.CloseElement();
    }
}

/// <summary>Zoom out and in buttons with the current zoom.</summary>
public class PdfViewerToolBarZoomTool : ComponentBase
{
    [CascadingParameter] internal TelerikPdfViewer? Viewer { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        foreach (var (step, label) in new[] { (-0.25m, "\u2212"), (0m, null), (0.25m, "+") })
        {
            if (label is null)
            {
                b.AddContent(0, $"{(int)((Viewer?.CurrentZoom ?? 1) * 100)}%");
                continue;
            }
            b.OpenElement(1, "button");
            b.AddAttribute(2, "type", "button");
            b.AddAttribute(3, "class", "k-button");
            b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Viewer?.ZoomBy(step)));
            b.AddContent(5, label);
            b.CloseElement();
        }
    }
}

/// <summary>A button that downloads the viewer's PDF.</summary>
public class PdfViewerToolBarDownloadTool : ComponentBase
{
    [CascadingParameter] internal TelerikPdfViewer? Viewer { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "k-button");
        b.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Viewer?.DownloadAsync() ?? Task.CompletedTask));
        b.AddContent(4, "Download");
        b.CloseElement();
    }
}

/// <summary>A toolbar item showing its ChildContent.</summary>
public class PdfViewerToolBarCustomTool : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => b.AddContent(0, ChildContent);
}
