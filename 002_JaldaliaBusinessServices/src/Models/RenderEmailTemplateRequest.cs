using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// A null TemplateId means no stored template is named; TemplateFields defaults to empty, never
/// null.
/// </summary>
public class RenderEmailTemplateRequest
{
    /// <summary>
    /// Gets or sets the identifier of the email template to use when rendering an email template response.
    /// </summary>
    public int? TemplateId { get; set; }

    /// <summary>
    /// Gets or sets the collection of user-provided field/value pairs when rendering a template manually.
    /// </summary>
    public IEnumerable<IFieldKeyValue> TemplateFields { get; set; } = Enumerable.Empty<IFieldKeyValue>();
}
