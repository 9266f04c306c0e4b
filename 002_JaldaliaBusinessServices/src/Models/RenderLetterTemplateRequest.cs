using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// Both ids are optional. TemplateFields defaults to an empty sequence so callers can enumerate it
/// without a null check.
/// </summary>
public class RenderLetterTemplateRequest
{
    /// <summary>
    /// Gets or sets the identifier of the life waiver cover letter to use when rendering a letter response.
    /// </summary>
    public int? LifeWaiverCoverLetterId { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the life waiver letter response, used to load and populate instances of <see cref="IFormLetterLayout"/> associated with this response.
    /// </summary>
    public int? LifeWaiverLetterLayoutId { get; set; }

    /// <summary>
    /// Gets or sets the flag, used to indicate whether or not this template is being rendered for preview purposes, or if the response is being rendered for the final time.
    /// </summary>
    public bool IsPreview { get; set; }

    /// <summary>
    /// Gets or sets the collection of user-provided field/value pairs when rendering a template manually.
    /// </summary>
    public IEnumerable<IFieldKeyValue> TemplateFields { get; set; } = Enumerable.Empty<IFieldKeyValue>();
}
