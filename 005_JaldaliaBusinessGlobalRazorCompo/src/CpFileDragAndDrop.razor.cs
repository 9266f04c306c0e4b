/*
 * Uploads the files held in the component to an HTTP endpoint one at a time as multipart form
 * data, reporting each outcome to the parent through OnSuccess or OnError. Size and count limits
 * are read from file settings at initialization. A file over the size limit gets a notification
 * and is not sent. The endpoint comes from the Endpoint parameter or, while that is null, from
 * EndpointTask. Loading is set and the component re-rendered around each file so the markup can
 * reflect progress.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Telerik.Blazor.Components;
using System.Net.Http.Headers;
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Services.Helpers;
using Jaldalia.Business.Global.Client.ViewModels;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Models.ResponseModels;
using System.Text.Json;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.Configuration;

namespace Jaldalia.Business.Global.RazorComponents;

public partial class CpFileDragAndDrop<TResponse> where TResponse : IMessageResponse
{
    [Inject] private IFileSettingViewModel FileSettings { get; set; } = null!;
    [Inject] private ILogger<CpFileDragAndDrop<TResponse>> Logger { get; set; } = null!;
    [Inject] private IFtNotification NotificationComponent { get; set; } = null!;
    [Inject] private IMessageContainer MessageContainer { get; set; } = null!;
    [Inject] private IWebAssemblyHostEnvironment HostEnvironment { get; set; } = null!;
    [Inject] private IHttpClientFactory ClientFactory { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    [Parameter] public string? Endpoint { get; set; }
    [Parameter] public Func<Task<string>>? EndpointTask { get; set; }
    [Parameter] public bool IsSaveEnabled { get; set; } = true;
    [Parameter] public EventCallback<TResponse> OnSuccess { get; set; }
    [Parameter] public EventCallback<string> OnError { get; set; }
    /// <summary>
    /// The getter always returns a delegate over the live `_loadedFiles` count, and assignments
    /// through the setter are discarded.
    /// </summary>
    [Parameter] public Func<int> FileCount {
        get { return () => _loadedFiles.Count; }
        set { }
    }
    private List<Telerik.Blazor.Components.FileSelectFileInfo> _loadedFiles = new();
    private long _maxFileSize;
    private int _maxAllowedFiles;
    private bool Loading { get; set; }
    private FtUploadDocument? _refUploadDocument;

    protected override async Task OnInitializedAsync()
    {
        _maxFileSize = FileSettings.GetMaxFileSize();
        _maxAllowedFiles = FileSettings.GetMaxAllowedFiles();

        await base.OnInitializedAsync();
    }

    public async Task OnSaveFiles()
    {
        HttpClient http = ClientFactory.CreateClient(HttpClientNames.Authorized);

        // Each file runs in its own try block, so a failure on one file reports an error and the
        // loop moves on to the next.
        foreach (FileSelectFileInfo file in _loadedFiles)
        {
            Loading = true;
            StateHasChanged();
            try
            {
                // For example, with a 10485760-byte limit, a 12 MB file triggers the notification
                // and `continue`, and the finally block still resets Loading.
                if (file.Size > _maxFileSize)
                {
                    NotificationComponent?.Show(new()
                    {
                        Text = $"Unable to upload {file.Name} as it exceeds the maximum of {_maxFileSize.FormatBytes()}",
                        ThemeColor = "error"
                    });

                    continue;
                }
                var streamContent = new StreamContent(file.Stream);
                string mimetype = FileHelper.GetMimeType(file.Extension);
                streamContent.Headers.ContentType = MediaTypeHeaderValue.Parse(mimetype);
                // The form field name and file name are written with surrounding quotes, as they
                // appear in the Content-Disposition header.
                MultipartFormDataContent executeContent = new()
                {
                    { streamContent, "\"files\"", $"\"{file.Name}\""  },
                };
                // `??=` invokes EndpointTask only while Endpoint is null, and the result is stored
                // for the later files. If EndpointTask is also null, `Task.FromResult(Endpoint)`
                // yields null again.
                Endpoint ??= await (EndpointTask?.Invoke() ?? Task.FromResult(Endpoint));
                HttpResponseMessage httpResponseMessage = await http.PostAsync(Endpoint, executeContent);

                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    string content = await httpResponseMessage.Content.ReadAsStringAsync();
                    TResponse? messageResponse = JsonSerializer.Deserialize<TResponse>(content);

                    if (messageResponse != null)
                    {
                        // On success the upload document control is reset before the parent is
                        // notified with the deserialized response.
                        _refUploadDocument?.OnReset();
                        await OnSuccess.InvokeAsync(messageResponse);
                    }
                    else
                    {
                        // Both a null deserialization and a non-success status throw into the
                        // catch below, so the parent sees the same error message for either case.
                        throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                await OnError.InvokeAsync($"Error uploading {file.Name}! Please try again later.");
            }
            finally
            {
                Loading = false;
                StateHasChanged();
            }
        }
    }
}
