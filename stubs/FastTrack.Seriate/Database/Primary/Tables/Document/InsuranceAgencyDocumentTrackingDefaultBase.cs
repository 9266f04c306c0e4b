// Stands in for the FastTrack.Seriate database library, which is not part of this tree.
namespace FastTrack.Seriate.Database.Primary.Tables.Document;

/// <summary>
/// Row of an agency's default document tracking items: a document asked for on a task or product.
/// </summary>
public class InsuranceAgencyDocumentTrackingDefaultBase
{
    public int InsuranceAgencyDocumentTrackingDefaultId { get; set; }

    public int DocumentTrackingTypeId { get; set; }

    public int? CustomCarrierDocumentId { get; set; }

    public string? Text { get; set; }

    public string? ShortText { get; set; }

    public int DisplayOrder { get; set; }
}
