/*
 * Drives a document viewer's state. Render marks the viewer busy and visible, awaits a byte source
 * supplied by the caller, then stores the result. Clear empties the file and hides the viewer.
 * Both methods raise OnChange, so a subscriber sees the loading state first and then the final
 * state.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Utilities;
using System.Threading.Tasks;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class FtPdfViewerViewModel(ILogger<FtPdfViewerViewModel> logger) : IFtPdfViewer, IFtPdfViewerRenderer
    {
        public Action OnChange { get; set; }

        public bool IsLoaded { get; internal set; }
        public bool IsLoading { get; internal set; }
        public byte[] FileBytes { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public bool IsVisible { get; set; }

        public async Task Render(Func<Task<byte[]>> getBytesAsync, string fileName, string contentType = "application/pdf")
        {
            using var timer = new LoggingTimer<FtPdfViewerViewModel>(logger, LogLevel.Debug);

            IsLoading = true;
            IsVisible = true;
            FileName = fileName;
            ContentType = contentType;

            // Raised before the await so the view can show the loading state while the bytes are
            // fetched.
            OnChange?.Invoke();

            // If the delegate throws, the state is still reset and OnChange raised before the
            // exception propagates.
            byte[] bytes = null;
            try
            {
                bytes = await getBytesAsync.Invoke();
            }
            finally
            {
                FileBytes = bytes;

                IsLoading = false;
                // A null result from the delegate leaves IsLoaded and IsVisible false, so the
                // viewer hides instead of showing an empty document.
                IsLoaded = FileBytes is not null;
                IsVisible = IsLoaded;

                OnChange?.Invoke();
            }
        }

        public void Clear()
        {
            IsLoaded = false;
            IsVisible = false;

            FileBytes = null;
            FileName = null;
            ContentType = null;

            OnChange?.Invoke();
        }
    }
}
