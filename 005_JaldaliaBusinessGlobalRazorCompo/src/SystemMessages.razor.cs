/*
 * Renders each system message from the view model as a block with a title and a body. The block's
 * CSS class is taken from the message priority. Nothing renders when the list is null.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents;

public class SystemMessages : ComponentViewModelBase<SystemMessagesViewModel>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (base.ViewModel.SystemMessages != null)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "system-messages-wrap");
            __builder.AddAttribute(2, "b-2deuhubhuz");
            foreach (var message in base.ViewModel.SystemMessages)
            {
                __builder.OpenElement(3, "div");
                // The priority's string form is lowercased into a class; a priority named High
                // yields "system-message high".
                __builder.AddAttribute(4, "class", "system-message " + message.MessagePriorityId.ToString().ToLower());
                __builder.AddAttribute(5, "b-2deuhubhuz");
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "title");
                __builder.AddAttribute(8, "b-2deuhubhuz");
                __builder.AddContent(9, message.Title);
                __builder.CloseElement();
                __builder.AddMarkupContent(10, "\r\n                ");
                __builder.OpenElement(11, "div");
                __builder.AddAttribute(12, "class", "message");
                __builder.AddAttribute(13, "b-2deuhubhuz");
                __builder.AddContent(14, message.Message);
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();
        }
    }


    /// <summary>
    /// Takes no action when the view model changes.
    /// </summary>
    public override void OnViewModelChange()
    {
    }
}
