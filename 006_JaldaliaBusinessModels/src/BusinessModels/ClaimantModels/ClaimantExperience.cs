/*
 * Holds one work experience entry for a claimant: employer, job title, order, an active flag and
 * the codes onetsoc_code, DotCode and NocCode, with a reference back to Claimant.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantExperience
    {
        
        public int ClaimantOnetExperienceId { get; set; }
        public int ClaimantId { get; set; }
        public string CompanyName { get; set; }
        public string onetsoc_code { get; set; }
        public int ExperienceId { get; set; }

        public bool IsActive { get; set; }
        public string JobTitle { get; set; }
        public int OrderNumber { get; set; }
        public string DotCode { get; set; }
        public string NocCode { get; set; }
        public virtual Claimant Claimant { get; set; }
    }
}
