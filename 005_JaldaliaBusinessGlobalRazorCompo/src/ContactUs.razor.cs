/*
 * Backs a contact panel with one popup for calling and one for an email form, and posts the form's
 * subject and message as JSON through the HTTP client registered under the unauthorized name. The
 * toggle methods dereference the popup fields with `!`, so those fields must be set before either
 * toggle runs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Services.Models;
using System.Text.Json;

namespace Jaldalia.Business.Global.RazorComponents;
public partial class ContactUs : ComponentBase
{
    Popup? phonePop;
    Popup? mailPop;

    string Subject = "";
    string Message = "";
    string Email = "";

    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }

    void ToggleCallBox()
    {
        phonePop!.Pop();
    }

    void ToggleEmailForm()
    {
        mailPop!.Pop();
    }

    async void SendEmail()
    {
        // The client is resolved by name from the factory, so its base address and handlers come
        // from that named registration.
        var client = _clientFactory.CreateClient(HttpClientNames.Unauthorized);

        // Only Subject and Message go into the request.
        var emailObj = new EmailMessageRequest
        {
            Subject = Subject,
            Body = Message
        };
        
        string data = JsonSerializer.Serialize(emailObj);
        // StringContent built with a JSON media type so the body goes out as JSON.
        var content = new StringContent(data, System.Text.Encoding.UTF8, "application/json");
        // The relative path is resolved against the client's base address, and the response is not
        // read.
        await client.PostAsync("Email/SendMail", content);

    }

    public async Task SendTextAsync()
    {
    }
}
