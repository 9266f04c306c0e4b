using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Document;

/// <summary>
/// A filled-out dynamic form as sent for submission or stamping: the form and document it belongs
/// to and one DocumentValue per submitted field.
/// </summary>
public class DynamicDocument
{
    public int DynamicFormId { get; set; }

    public int DocumentTypeId { get; set; }

    public int? DocumentKeyId { get; set; }

    public int? KofaxFormClassificationId { get; set; }

    public int DocumentStatusId { get; set; }

    public bool IsActive { get; set; }

    public DateTime CreatedDate { get; set; }

    public List<DocumentValue> DocumentValues { get; set; } = [];

    /// <summary>
    /// Captured images of the form pages as data URLs.
    /// </summary>
    public List<string>? PngFile { get; set; }

    public string? Captcha { get; set; }
}
