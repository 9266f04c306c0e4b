/*
 * Plain record of an insured, a beneficiary, a reference number and a policy status, given both as
 * text and as an optional id.
 */
namespace Jaldalia.Business.Models.BusinessModels.Beneficiary
{
    public class BeneficiaryPolicy
    {
        public string InsuredName { get; set; }
        public string BeneficiaryName { get; set; }
        public string ReferenceNumber { get; set; }
        public string Status { get; set; }
        public int? StatusId { get; set; }
    }
}
