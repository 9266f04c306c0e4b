/*
 * Holds one labelled product type with a lookup string, tied to an insurance agency and a carrier
 * product by their IDs.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels {
    public class CarrierProductType
    {
        public int Id { get; set; }
        public int InsuranceAgencyId { get; set; }
        public int CarrierProductId { get; set; }
        public string Label { get; set; }
        public string LookUp { get; set; }
    }
}
