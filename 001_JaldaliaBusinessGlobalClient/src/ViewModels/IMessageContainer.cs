using Microsoft.AspNetCore.Components;

namespace Jaldalia.Business.Global.Client.ViewModels;

/// <summary>
///     Displays messages on a page. This can live in a central location in App.razor.
/// </summary>
public interface IMessageContainer
{
	/// <summary>
	/// onConfirmation is optional; it suits the Confirm message type.
	/// </summary>
	void ShowMessage(string message, ClientMessageType type, Func<Task>? onConfirmation = null);
	/// <summary>
	/// Takes raw markup, which is rendered without HTML encoding.
	/// </summary>
	void ShowMessage(MarkupString message, ClientMessageType type, Func<Task>? onConfirmation = null);
}
