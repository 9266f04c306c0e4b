/*
 * Holds the single message a message container shows. ShowMessage records the text, type, CSS
 * short name and an optional confirmation callback, makes the message visible and raises OnChange.
 * Confirm runs that callback, and Close runs OnClose and then hides the message.
 */
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Examiner;


namespace Jaldalia.Business.Global.Client.ViewModels;

public class MessageContainerViewModel(ILogger<MessageContainerViewModel> logger) : IMessageContainer, IViewModel
{
    private readonly ILogger _logger = logger;
    private Func<Task>? _onConfirmation;

    public Task Confirm()
    {
        // With no callback stored, confirming just completes.
        return _onConfirmation?.Invoke() ?? Task.CompletedTask;
    }

    public void ShowMessage(string message, ClientMessageType type, Func<Task>? onConfirmation = null)
    {
        // Plain strings are HTML-encoded before being wrapped as MarkupString, so any HTML in the
        // text is shown as text.
        ShowMessage((MarkupString)System.Net.WebUtility.HtmlEncode(message), type, onConfirmation);
    }

    public void ShowMessage(MarkupString message, ClientMessageType type, Func<Task>? onConfirmation = null)
    {
        // Each call replaces the callback from the previous message.
        _onConfirmation = onConfirmation;
        Type = type;

        MessageClass = type.ToShortName();

        Visible = true;

        // A type outside these three cases leaves Message unchanged from the previous call.
        switch (type)
        {
            case ClientMessageType.Info:
                Message = message;
                break;
            case ClientMessageType.Alert:
                Message = message;
                break;
            case ClientMessageType.Error:
                // An error with empty text gets a default message.
                if (!message.Value.HasContent()) message = (MarkupString)"An unknown error has occurred.";
                Message = message;
                break;
        }

        NotifyStateChanged();
    }

    public ClientMessageType Type { get; set; }

    public MarkupString Message { get; private set; }
    public string MessageClass { get; private set; } = null!;

    public Func<Task>? Show { get; set; }

    public void Close()
    {
        // OnClose fires once and is then cleared, so a later message needs its handler set again.
        OnClose?.Invoke();
        OnClose = null;

        Visible = false;

        NotifyStateChanged();
    }

    private void NotifyStateChanged()
    {
        OnChange?.Invoke();
    }

    public Action? OnClose { get; set; }

    public Action? OnChange { get; set; }
    public bool IsLoaded => true;
    public bool IsLoading => false;

    public bool Visible { get; set; }
}
