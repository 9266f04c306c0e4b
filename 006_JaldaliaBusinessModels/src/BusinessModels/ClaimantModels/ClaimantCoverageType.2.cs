namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    /// <summary>
    /// Coverage kind scoped to one agency, carrier product and product type; IsActive marks whether
    /// it is in use.
    /// </summary>
    public class ClaimantCoverageType
    {
        public int ClaimantCoverageTypeId { get; set; }
        public string CoverageName { get; set; }
        public string DisplayText { get; set; }
        public bool IsActive { get; set; }
        public int InsuranceAgencyId { get; set; }
        public int CarrierProductId { get; set; }
        public int ProductTypeId { get; set; }
    }
}
