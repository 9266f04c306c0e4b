/*
 * Lists the view model's read messages under a fixed header. Each message shows its received date,
 * subject, body and an archive icon. Clicking the icon passes that message's id to the view
 * model's MarkAsArchived. When ReadMessages is null, only the header renders.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents;

public class ReadMessagesList : ComponentViewModelBase<AccountMessageViewModel>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "read-messages");
        __builder.AddAttribute(2, "b-7qbn3x0tmb");
        __builder.AddMarkupContent(3, "<p class=\"read-messages-header\" b-7qbn3x0tmb>Notifications Viewed</p>");
        // A null list is skipped, so the header and wrapper still render on their own.
        if (base.ViewModel.ReadMessages != null)
        {
            foreach (var message in base.ViewModel.ReadMessages)
            {
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "read-message-wrap");
                __builder.AddAttribute(6, "b-7qbn3x0tmb");
                __builder.OpenElement(7, "div");
                __builder.AddAttribute(8, "class", "date-wrap");
                __builder.AddAttribute(9, "b-7qbn3x0tmb");
                __builder.OpenElement(10, "span");
                __builder.AddAttribute(11, "class", "date");
                __builder.AddAttribute(12, "b-7qbn3x0tmb");
                __builder.AddContent(13, "Date Received: ");
                // ToShortDateString uses the current culture's short date pattern and omits the
                // time.
                __builder.AddContent(14, message.CreatedDate.ToShortDateString());
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(15, "\r\n                ");
                __builder.OpenElement(16, "div");
                __builder.AddAttribute(17, "class", "subject-wrap");
                __builder.AddAttribute(18, "b-7qbn3x0tmb");
                __builder.OpenElement(19, "span");
                __builder.AddAttribute(20, "class", "subject");
                __builder.AddAttribute(21, "b-7qbn3x0tmb");
                __builder.AddContent(22, message.Subject);
                __builder.CloseElement();
                __builder.AddMarkupContent(23, "\r\n                    ");
                __builder.OpenElement(24, "span");
                __builder.AddAttribute(25, "class", "message");
                __builder.AddAttribute(26, "b-7qbn3x0tmb");
                __builder.AddContent(27, message.Message);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.OpenElement(28, "span");
                __builder.AddAttribute(29, "class", "material-icons-round archive");
                __builder.AddAttribute(30, "title", "Archive");
                // A foreach variable is fresh on each iteration, so each icon's lambda archives
                // its own message.
                __builder.AddAttribute(31, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => MarkAsArchived(message.Id)));
                __builder.AddContent(32, "archive");
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        __builder.CloseElement();
    }


    /// <summary>
    /// Returns the view model's task so the event callback awaits it before re-rendering.
    /// </summary>
    private Task MarkAsArchived(int id)
    {
        return ViewModel.MarkAsArchived(id);
    }

    /// <summary>
    /// Takes no action when the view model changes.
    /// </summary>
    public override void OnViewModelChange()
    {
    }
}
