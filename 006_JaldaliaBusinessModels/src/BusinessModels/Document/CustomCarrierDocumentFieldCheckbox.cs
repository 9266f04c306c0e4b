namespace Jaldalia.Business.Models.BusinessModels.Document;

/// <summary>
/// A checkbox mark belonging to a carrier document field; FieldId is that field's
/// CustomCarrierDocumentFieldId.
/// </summary>
public class CustomCarrierDocumentFieldCheckbox
{
    public int CustomCarrierDocumentCheckboxId { get; set; }

    public int FieldId { get; set; }
}
