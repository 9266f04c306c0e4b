/*
 * Shows Telerik notifications from either a model or from text plus a theme color.
 */
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IFtNotification
{
	void Show(NotificationModel model);

	void Show(string text, string themeColor);
}
