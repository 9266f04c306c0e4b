/*
 * Carries a referral form's state as flat fields whose camelCase names, such as claimId and
 * poaRadioButton3, are kept exactly as written. Each checkbox and radio option is its own bool, so
 * the five poaRadioButton options are five independent flags and the type itself allows several to
 * be true at once. claimId, claimName and submittedBy are declared non-nullable, though nothing
 * here assigns them. Every other string is nullable.
 */
namespace Jaldalia.Business.Models.PostModels
{
    public class ReferralSubmission
    {
        public string claimId { get; set; }

        public string claimName { get; set; }

        public string? relatedClaimId1 { get; set; }

        public string? relatedClaimId2 { get; set; }

        public string? relatedClaimId3 { get; set; }

        public string? relatedClaimId4 { get; set; }

        public bool mbaCheckbox1 { get; set; }

        public bool mbaCheckbox2 { get; set; }

        public bool mbaCheckbox3 { get; set; }

        public bool verifyPaidChecbox1 { get; set; }

        public bool verifyPaidChecbox2 { get; set; }

        public bool verifyPaidChecbox3 { get; set; }

        /// <summary>
        /// letterDate and submittedDate are strings rather than DateTime, so this model does no
        /// parsing or range check, and their format is whatever the sender supplies.
        /// </summary>
        public string? letterDate { get; set; }

        public bool verifyPaidChecbox4 { get; set; }

        public bool offsetReviewedChecbox1 { get; set; }

        public bool offsetReviewedChecbox2 { get; set; }

        public bool offsetReviewedChecbox3 { get; set; }

        public bool anyOccCheckbox { get; set; }

        public bool ixsavexCheckbox1 { get; set; }

        public bool ixsavexCheckbox2 { get; set; }

        public bool poaRadioButton1 { get; set; }

        public bool poaRadioButton2 { get; set; }

        public bool poaRadioButton3 { get; set; }

        public bool poaRadioButton4 { get; set; }

        public bool poaRadioButton5 { get; set; }

        public bool poaCheckbox1 { get; set; }

        public bool poaCheckbox2 { get; set; }

        public bool attoryneyChecbox1 { get; set; }

        public bool attoryneyChecbox2 { get; set; }

        public string? analystName { get; set; }

        public string? analystEmail { get; set; }

        public bool claimUXCheckbox { get; set; }

        public string submittedBy { get; set; }

        public string? submittedDate { get; set; }

        public string? docFileName { get; set; }
        public string? successMsg { get; set; }
        public string? errorMsg { get; set; }

        public string? contentForm { get; set; }
    }
}
