/*
 * Draws an upload icon button over a hidden file input and uploads each picked file as multipart
 * form data to the Endpoint parameter. Clicking the button asks a JS function to click the input
 * whose id is this instance's _uid, which opens the browser's picker. Size and count limits are
 * read once from the file settings at initialization. After a pick, the upload work runs in a
 * one-shot timer callback. The callback checks the file count, skips oversize files, posts each
 * remaining file on its own and reports each result as a notification.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using System.Net.Http.Headers;
using System.Net.Http;
using Jaldalia.Business.Global.Client;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Documents;
public class UploadButton : ComponentBase
{

    [Inject]
    private IFileSettingViewModel FileSettings { get; set; }

    [Inject]
    private IFtNotification NotificationComponent { get; set; }

    [Inject]
    private IJSRuntime js { get; set; }

    [Inject]
    private IMessageContainer _messageContainer { get; set; }

    [Parameter]
    public string Endpoint { get; set; }

    [Parameter]
    public string Label { get; set; }

    /// <summary>
    /// Awaited after every successful file rather than once per pick, so three good files call it
    /// three times.
    /// </summary>
    [Parameter]
    public Func<Task> OnSuccess { get; set; }


    [Inject]
    private IWebAssemblyHostEnvironment HostEnvironment { get; set; }

    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }

    private long _maxFileSize;
    private int _maxAllowedFiles;
    /// <summary>
    /// Format n gives 32 hex digits without hyphens, so each instance's hidden input gets its own
    /// id for clickElement to find.
    /// </summary>
    private string _uid = Guid.NewGuid().ToString("n");

    private string _spinClass = "";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<IconButton>(0);
        builder.AddAttribute(1, "OnClick", EventCallback.Factory.Create(this, Click));
        builder.AddAttribute(2, "OnMouseUp", EventCallback.Factory.Create(this, RemoveSpin));
        builder.AddAttribute(3, "Class", _spinClass);
        builder.AddAttribute(4, "Icon", "upload_file");
        builder.AddAttribute(5, "ToolTip", "Upload Document");
        if (Label.HasContent())
        {
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(labelBuilder => labelBuilder.AddContent(7, Label)));
        }
        builder.CloseComponent();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "hidden");
        builder.OpenComponent<InputFile>(10);
        builder.AddAttribute(11, "id", _uid);
        builder.AddAttribute(12, "class", "custom-file-input");
        builder.AddAttribute(13, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, LoadFiles));
        // Limits what the browser picker offers; the upload code below does not check extensions
        // again.
        builder.AddAttribute(14, "accept", ".pdf,.jpg,.jpeg,.png,.tiff,.tif");
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // Read once here; every later call to LoadFiles uses these values.
        _maxFileSize = FileSettings.GetMaxFileSize();
        _maxAllowedFiles = FileSettings.GetMaxAllowedFiles();
        await base.OnInitializedAsync();
    }

    private async Task Click()
    {
        await js.InvokeAsync<object>("clickElement", _uid);
    }

    /// <summary>
    /// Holds the files of the latest pick. It is cleared at the start of each batch, and it also
    /// receives oversize files, because they are added before the size check.
    /// </summary>
    private List<IBrowserFile> _loadedFiles = new();

    /// <summary>
    /// Kept in a field so the timer stays reachable until its single callback has run.
    /// </summary>
    Timer _timer;
    private void RemoveSpin()
    {
        _spinClass = "";
    }

    private void LoadFiles(InputFileChangeEventArgs eventArgs)
    {

        NotificationComponent?.Show(new NotificationModel
        {
            Text = "Beginning upload, please wait...",
            ThemeColor = "info",
            CloseAfter = 3000
        });

        // Fires once after 1 ms and never again, because the period is infinite. LoadFiles returns
        // right after the info notice, and the uploads run in the callback, which receives
        // eventArgs as its state.
        _timer = new Timer(async obj =>
        {
            if (obj is not InputFileChangeEventArgs eventArgs) return;

            _loadedFiles.Clear();

            var http = _clientFactory.CreateClient(HttpClientNames.Authorized);
            // Takes at most _maxAllowedFiles files. GetMultipleFiles throws if the user picked
            // more, and that case is reported before any file uploads.
            IReadOnlyList<IBrowserFile> files;
            try
            {
                files = eventArgs.GetMultipleFiles(_maxAllowedFiles);
            }
            catch (InvalidOperationException)
            {
                NotificationComponent?.Show(new NotificationModel
                {
                    Text = $"Unable to upload more than {_maxAllowedFiles} files at once",
                    ThemeColor = "error"
                });
                return;
            }
            foreach (var file in files)
            {
                try
                {
                    _loadedFiles.Add(file);

                    // Example: with a 10 MB limit, a 12 MB file gets an error notice and is
                    // skipped, and the loop moves on to the next file.
                    if (file.Size > _maxFileSize)
                    {
                        NotificationComponent?.Show(new NotificationModel
                        {
                            Text = $"Unable to upload {file.Name} as it exceeds the maximum of {_maxFileSize.FormatBytes()}",
                            ThemeColor = "error"
                        });
                        continue;
                    }

                    // The same limit is passed to OpenReadStream, which throws if reading would go
                    // past it; that exception lands in the catch below.
                    var fileContent = new StreamContent(file.OpenReadStream(_maxFileSize)
                    );

                    fileContent.Headers.ContentType =
                        MediaTypeHeaderValue.Parse(file.ContentType);

                    // Each request carries a single file under the form field name files, with
                    // both the field name and the file name quoted.
                    var content = new MultipartFormDataContent
                    {
                        { fileContent, "\"files\"", $"\"{file.Name}\"" }
                    };

                    IApiResponse<UploadDocumentResponse> response = null;


                    response = await http.PostFileToApiAsync<MultipartFormDataContent, UploadDocumentResponse>(Endpoint, content);


                    // The response's Message is shown in both outcomes; only the theme color
                    // differs.
                    if (response.Successful)
                    {
                        NotificationComponent?.Show(new NotificationModel
                        {
                            Text = response.Message,
                            ThemeColor = "success"
                        });
                        if (OnSuccess != null)
                            await OnSuccess();
                    }
                    else
                    {
                        NotificationComponent?.Show(new NotificationModel
                        {
                            Text = response.Message,
                            ThemeColor = "error"
                        });
                    }
                }
                catch (Exception)
                {
                    // A failure for one file, anywhere from opening the stream to the post, is
                    // shown as a message, and the loop continues with the next file.
                    _messageContainer.ShowMessage($"Error uploading {file.Name}! Please try again later.", ClientMessageType.Error);
                }
            }
        }, eventArgs, TimeSpan.FromMilliseconds(1), Timeout.InfiniteTimeSpan);
    }

}
