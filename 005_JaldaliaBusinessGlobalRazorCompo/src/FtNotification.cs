/*
 * Hosts a single Telerik notification pinned top-center and shows the view model's Notification
 * each time the view model signals a change. The component reference captured during rendering is
 * the handle OnViewModelChange uses. The inline style block moves the notification group 60px down
 * and enlarges its text to 20px.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;


namespace Jaldalia.Business.Global.RazorComponents;

public class FtNotification : ComponentViewModelBase<FtNotificationViewModel>
{
     [Inject]
    private ILogger<FtNotification> _logger { get; set; }

    private int _animationDuration = 1000;

    //This is how we get the notification on blazor, notice the notificationreference.
    private TelerikNotification NotificationReference { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikNotification>(0);
        builder.AddComponentParameter(1, "VerticalPosition", NotificationVerticalPosition.Top);
        builder.AddComponentParameter(2, "HorizontalPosition", NotificationHorizontalPosition.Center);
        builder.AddComponentParameter(3, "Class", "z-index-top telerik-notification-custom");
        builder.AddComponentParameter(4, "AnimationType", AnimationType.SlideRight);
        // AnimationDuration is in milliseconds, so the slide-in takes one second.
        builder.AddComponentParameter(5, "AnimationDuration", _animationDuration);
        builder.AddComponentReferenceCapture(6, reference => NotificationReference = (TelerikNotification)reference);
        builder.CloseComponent();
        builder.AddMarkupContent(7, "\r\n\r\n");
        builder.AddMarkupContent(8, "<style>\r\n    .k-notification-group {\r\n        margin-top: 60px;\r\n    }\r\n\r\n        .k-notification-group .k-notification-content {\r\n            font-size: 20px;\r\n        }\r\n</style>");
    }

    /// <summary>
    /// Whenever the viewmodel changes, we want to show a new notification
    /// </summary>
    public override void OnViewModelChange()
    {
        // The reference is set only after TelerikNotification has rendered, so a change that
        // arrives before then shows nothing.
        NotificationReference?.Show(ViewModel.Notification);
    }
}
