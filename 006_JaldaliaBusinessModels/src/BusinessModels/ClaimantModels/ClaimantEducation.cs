/*
 * Links a claimant to one education record with its institution, order and an active flag, plus a
 * reference back to the Claimant.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantEducation
    {
        public int ClaimantOnetEducationId { get; set; }
        public int ClaimantId { get; set; }
        public string InstitutionName { get; set; }
        public int EducationId { get; set; }
        public int CIPId { get; set; }
        public bool IsActive { get; set; }
        public int OrderNumber { get; set; }
        public virtual Claimant Claimant { get; set; }
    }
}
