/*
 * View model state for a displayed file: its bytes, name, content type and visibility.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IFtPdfViewerRenderer : IViewModel
{
	byte[] FileBytes { get; set; }
	string FileName { get; set; }
	string ContentType { get; set; }
	bool IsVisible { get; set; }

	void Clear();
}
