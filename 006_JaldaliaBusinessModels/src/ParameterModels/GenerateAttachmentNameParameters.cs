/*
 * Groups the values an attachment name is built from (product, task and agency identifiers,
 * claimant name parts, a classification label, a document status and a file extension) into one
 * parameter object. LifeWaiverTaskOptionId is the only nullable field.
 */
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.ParameterModels
{

    public class GenerateAttachmentNameParameters
    {
        public int CarrierProductId { get; set; }
        public int LifeWaiverTaskId { get; set; }
        public int? LifeWaiverTaskOptionId { get; set; }
        public string KofaxClassificationLabel { get; set; }
        public string ClaimantFirstName { get; set; }
        public string ClaimantLastName { get; set; }
        public KofaxDocumentStatus DocumentStatus { get; set; }
        public string FileExtension { get; set; }
        public int InsuranceAgencyId { get; set; }
    }
}
