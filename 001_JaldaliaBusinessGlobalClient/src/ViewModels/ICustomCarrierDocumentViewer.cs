/*
 * Displays a carrier document, found by a lookup string, asynchronously.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface ICustomCarrierDocumentViewer
{
	Task DisplayCustomCarrierDocumentAsync(string lookup);
}
