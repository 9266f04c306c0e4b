/*
 * Adds an optional checked flag, an optional legal entity id, a form type and a label to the base
 * document tracking default record.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

using FastTrack.Seriate.Database.Primary.Tables.Document;

public class InsuranceAgencyDocumentTrackingDefault : InsuranceAgencyDocumentTrackingDefaultBase
{
    public bool? IsChecked { get; set; }

    public int? LegalEntityId { get; set; }

    public string FormType { get; set; }

    public string Label { get; set; }
}
