/*
 * Renders a file whose bytes come from an async callback; the content type defaults to
 * application/pdf.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IFtPdfViewer
{
	Task Render(Func<Task<byte[]>> getBytesAsync, string fileName, string contentType = "application/pdf");
}
