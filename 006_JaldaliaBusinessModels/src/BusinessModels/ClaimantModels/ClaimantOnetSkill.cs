/*
 * Links a claimant to one skill by a 64-bit commodity_code, with an active flag and a reference to
 * Claimant.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantOnetSkill
    {
        public int ClaimantOnetSkillId { get; set; }
        public int ClaimantId { get; set; }
        public Int64 commodity_code { get; set; }
        public bool IsActive { get; set; }
        public virtual Claimant Claimant { get; set; }
    }
}
