/*
 * Links a claimant to one OTJ training entry, tied to an experience through
 * ClaimantOnetExperienceId and onetsoc_code, with an active flag.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    
    public class ClaimantOTJTraining
    {
        public int ClaimantOTJTrainingId { get; set; }
        public int ClaimantId { get; set; }
        public int OTJTrainingId { get; set; }
        public bool IsActive { get; set; }
        public string onetsoc_code { get; set; }
        public int ClaimantOnetExperienceId { get; set; }
        public virtual Claimant Claimant { get; set; }
    }
}
