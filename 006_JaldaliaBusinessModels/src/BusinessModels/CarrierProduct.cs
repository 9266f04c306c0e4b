/*
 * Pairs a carrier product ID with its display name.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
    public class CarrierProduct
    {
        public string CarrierProductName { get; set; }
        public int CarrierProductId { get; set; }
    }

}
