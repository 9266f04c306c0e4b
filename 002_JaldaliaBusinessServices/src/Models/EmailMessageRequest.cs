namespace Jaldalia.Business.Services.Models;
/// <summary>
/// Recipient lists start empty, so callers can add to them without null checks.
/// </summary>
public class EmailMessageRequest
{
    /// <summary>
    /// Creates a new instance of the class.
    /// </summary>
    public EmailMessageRequest()
    {
        To = new List<EmailRecipient>();
        Cc = new List<EmailRecipient>();
        ReplyTo = new List<EmailRecipient>();
        Bcc = new List<EmailRecipient>();
    }

    /// <summary>
    /// Gets or sets the sender email address (optional).
    /// </summary>
    public string? From { get; set; }

    /// <summary>
    /// Gets/sets the name (typically a person or company) displayed as the message sender in place of the email address.
    /// </summary>
    public string? FromDisplayName { get; set; }

    public string? Subject { get; set; }

    public string? Body { get; set; }

    public bool IsHtml { get; set; }

    public List<EmailRecipient> To { get; set; }

    public List<EmailRecipient> ReplyTo { get; set; }

    public List<EmailRecipient> Cc { get; set; }

    public List<EmailRecipient> Bcc { get; set; }

    /// <summary>
    /// Null leaves the priority unset.
    /// </summary>
    public EmailPriority? Priority { get; set; }

    /// <summary>
    /// Gets/sets the account making the request.
    /// </summary>  
    public int SenderLoginAccountId { get; set; }

    /// <summary>
    /// Gets/sets the account of the recipient. This will be used to set the "RecipientReadTime" in Notification table (optional).
    /// </summary>
    public int? RecipientLoginAccountId { get; set; }

    /// <summary>
    /// Gets/sets the reference ID used to set the "NotificationDetail" object (optional).
    /// </summary>
    public int? ReferenceId { get; set; }

    /// <summary>
    /// Gets/sets the reference type ID used to set the "NotificationDetail" object (optional).
    /// </summary>
    public int? ReferenceTypeId { get; set; }
}
