using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// FormLetterId is required and LifeWaiverLetterLayoutId is optional. Misc keeps concurrent
/// previews of the same template from sharing a file name.
/// </summary>
public class RenderFormLetterTemplateRequest
{
    /// <summary>
    /// Gets or sets the identifier of the form letter template to use when rendering a form letter response.
    /// </summary>
    public int FormLetterId { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the form letter response, used to load and populate instances of <see cref="IFormLetterLayout"/> associated with this response.
    /// </summary>
    public int? LifeWaiverLetterLayoutId { get; set; }

    /// <summary>
    /// Gets or sets the flag, used to indicate whether or not this template is being rendered for preview purposes, or if the response is being rendered for the final time.
    /// </summary>
    public bool IsPreview { get; set; }

    /// <summary>
    /// Gets or sets the value used to generate a filename when previewing this template, to prevent issues with concurrency when other users are trying to preview responses based on the same template.
    /// </summary>
    public string? Misc { get; set; }

    /// <summary>
    /// Gets or sets the collection of user-provided field/value pairs when rendering a template manually.
    /// </summary>
    public IEnumerable<IFieldKeyValue> TemplateFields { get; set; } = Enumerable.Empty<IFieldKeyValue>();
}
