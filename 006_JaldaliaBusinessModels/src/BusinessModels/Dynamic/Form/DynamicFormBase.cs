/*
 * Identifiers shared by the form model: the form id, the owning agency, the carrier product, the
 * document type, an optional classification id and a name.
 */
namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicFormBase : IDynamicFormComponent
    {
        public DynamicFormBase()
        {
        }

        public int DynamicFormId { get; set; }

        public int InsuranceAgencyId { get; set; }

        public int CarrierProductId { get; set; }

        public int DocumentTypeId { get; set; }

        public int? KofaxFormClassificationId { get; set; }

        public string? Name { get; set; }
    }
}
