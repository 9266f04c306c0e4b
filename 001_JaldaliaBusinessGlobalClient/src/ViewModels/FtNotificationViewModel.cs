using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class FtNotificationViewModel : IFtNotification, IViewModel
    {
        /// <summary>
        /// Subscribers must read Notification synchronously inside OnChange, because it is reset to
        /// null as soon as the invoke returns.
        /// </summary>
        public void Show(NotificationModel model)
        {
            Notification = model;

            OnChange?.Invoke();

            // Prevent the notification from being called in subsequent renders.
            // This allows multiple different components to render at the same time 
            // without showing the notification multiple times.
            Notification = null;
        }

        /// <summary>
        /// A null text is dropped silently; a null theme colour is passed through unchanged.
        /// </summary>
        public void Show(string text, string themeColor)
        {
            if (text is null)
                return;

            var model = new NotificationModel
            {
                Text = text,
                ThemeColor = themeColor
            };

            Show(model);
        }

        public NotificationModel Notification { get; set; }
        public Action OnChange { get; set; }
        public bool IsLoaded => true;
        public bool IsLoading => false;
    }
}
