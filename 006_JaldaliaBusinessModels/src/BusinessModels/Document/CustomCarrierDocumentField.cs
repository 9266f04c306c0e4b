namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A place on a carrier document where a document field value is stamped. FieldId and CriteriaId
/// name the value; Page and the locations place it.
/// </summary>
public class CustomCarrierDocumentField
{
    public int CustomCarrierDocumentFieldId { get; set; }

    /// <summary>
    /// The CustomCarrierDocumentId of the owning document.
    /// </summary>
    public int DocumentId { get; set; }

    public int? FieldId { get; set; }

    public int? CriteriaId { get; set; }

    public string? ValueIdentifier { get; set; }

    public int Page { get; set; }

    public double XLocation { get; set; }

    public double YLocation { get; set; }

    public bool Enabled { get; set; }

    /// <summary>
    /// May be null as returned by the server.
    /// </summary>
    public List<CustomCarrierDocumentFieldCheckbox>? Checkboxes { get; set; }
}
