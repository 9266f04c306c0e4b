using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// Request for RenderTemplateAsync. Ids that are null or zero and text that is null or empty are
/// not sent, and IsPreview is always sent.
/// </summary>
public class RenderManualLetterTemplateRequest : IManualLetterContent
{
    /// <summary>
    /// Gets or sets the identifier of the life waiver letter to use when rendering a manual letter response.
    /// </summary>
    public int? LifeWaiverLetterId { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the life waiver letter response, used to load and populate instances of <see cref="IFormLetterLayout"/> associated with this response.
    /// </summary>
    public int? LifeWaiverLetterTemplateId { get; set; }

    /// <summary>
    /// Gets or sets the sender address of the note
    /// </summary>
    public string? SenderAddress { get; set; }

    /// <summary>
    /// Gets or sets the recipient address of the note.
    /// </summary>
    public string? InsideAddress { get; set; }

    /// <summary>
    /// Gets or sets the reference text for the note.
    /// </summary>
    public string? Reference { get; set; }

    /// <summary>
    /// Gets or sets the salutation that starts the note.
    /// </summary>
    public string? Salutation { get; set; } 
    
    /// <summary>
    /// Gets or sets the starting body text for the note.
    /// </summary>
    public string? BodyTop { get; set; }

    /// <summary>
    /// Gets or sets the ending body text for the note.
    /// </summary>
    public string? BodyBottom { get; set; }

    /// <summary>
    /// Gets or sets the closing for the note.
    /// </summary>
    public string? Closing { get; set; }

    /// <summary>
    /// Gets or sets the flag, used to indicate whether or not this template is being rendered for preview purposes, or if the response is being rendered for the final time.
    /// </summary>
    public bool IsPreview { get; set; }
    /// <summary>
    /// Sent only when non-empty; the same value is passed as a query parameter when listing
    /// template fields.
    /// </summary>
    public string? MiscellaneousOverride { get; set; }

    /// <summary>
    /// Gets or sets the collection of user-provided field/value pairs when rendering a template manually.
    /// </summary>
    public IEnumerable<IFieldKeyValue> TemplateFields { get; set; } = Enumerable.Empty<IFieldKeyValue>();
}
