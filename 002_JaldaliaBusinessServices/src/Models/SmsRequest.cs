namespace Jaldalia.Business.Services.Models;
/// <summary>
/// Text message request; both Message and Body are carried, and From is optional.
/// </summary>
public class SmsRequest
{
    /// <summary>
    /// Gets or sets the sender (optional).
    /// </summary>
    public string? From { get; set; }

    public string? To { get; set; }

    public string? Message { get; set; }

    public string? Body { get; set; }
}
