/*
 * One feed row carrying insured, policy, disability and recertification fields plus processing
 * flags, derived from FeedRecord. IsValid checks a fixed set of required fields, and
 * GetValidationString reports each of those that fails, in the same order. GetGenericErrorMessage
 * is the fallback text. IncidentNumber here is a plain settable value, not derived from the
 * identifier.
 */
using Jaldalia.Business.Utilities.Extensions;
using System.Text;

namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.RenvaBex
{
    /// <summary>
    /// One row of the RenvaBex claim feed. The claim identifier is the policy number.
    /// </summary>
    public class RenvaBexFeedRecord : FeedRecord
    {
        public long Id { get; set; }
        public bool ClaimExists { get; set; }
        public bool ClaimCreated { get; set; }
        public bool ClaimUpdated { get; set; }
        /// <summary>
        /// Stored on its own; nothing here computes it from ClaimIdentifier.
        /// </summary>
        public string IncidentNumber { get; set; }
        /// <summary>
        /// Alias of PolicyNumber: setting either changes both, so the two checks always agree, and
        /// a missing policy number produces two validation lines.
        /// </summary>
        public string ClaimIdentifier { get => PolicyNumber; set => PolicyNumber = value; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Read-only alias of DOB; anything that fills the row must write DOB.
        /// </summary>
        public DateTime? DateOfBirth { get => DOB; }
        public DateTime? DOB { get; set; }
        public string Gender { get; set; }
        public string EmployerGroupName { get; set; }
        public string IDCode { get; set; }
        public string PolicyNumber { get; set; }
        public DateTime? DateClaimReceived { get; set; }
        public string ClaimStatus { get; set; }
        public DateTime? NextRecertDate { get; set; }
        public string RecertType { get; set; }
        public string PermanentlyDisabled { get; set; }
        public DateTime? DateOfDisability { get; set; }
        public DateTime? BenefitBeginDate { get; set; }
        public DateTime? ChangeOfDisabilityDate { get; set; }
        public DateTime? WaiveToDate { get; set; }
        public DateTime? MaxBenefitDate { get; set; }
        public DateTime? LastProcessDate { get; set; }
        public string LifeWaiverPredisabilityOccupation { get; set; }
        public string PrimaryICD { get; set; }
        public string SecondaryICD { get; set; }
        /// <summary>
        /// Non-nullable, so it defaults to 0 and cannot express an absent amount.
        /// </summary>
        public decimal WaiverFaceAmount { get; set; }
        public string ReserveAmount { get; set; }
        public string BenefitSpecialist { get; set; }
        public string FeedStatus { get; set; }

        /// <summary>
        /// Only these fields are required; Address2, PhoneNumber, Gender and every date except DOB
        /// go unchecked. Because ClaimIdentifier is PolicyNumber, the last check repeats the first.
        /// </summary>
        public bool IsValid => ClaimIdentifier.HasContent() && ClaimStatus.HasContent() &&
                                FirstName.HasContent() && LastName.HasContent() &&
                                 Address1.HasContent() && City.HasContent() &&
                                 State.HasContent() && ZipCode.HasContent() &&
                                  DateOfBirth.HasValue && PolicyNumber.HasContent();

        public string GetValidationString()
        {
            // A null identifier gives an empty builder, so the text then starts with ": ". For
            // identifier P1 missing only City, the result is "P1: City  does not have a value!"
            // plus a line break.
            StringBuilder sb = new(ClaimIdentifier);
            sb.Append(": ");
            if (!ClaimIdentifier.HasContent())
            {
                sb.AppendLine("Claim Identifier  does not have a value!");
            }
            if (!ClaimStatus.HasContent())
            {
                sb.AppendLine("Claim Status  does not have a value!");
            }
            if (!FirstName.HasContent())
            {
                sb.AppendLine("First Name  does not have a value!");
            }
            if (!LastName.HasContent())
            {
                sb.AppendLine("Last Name  does not have a value!");
            }
            if (!Address1.HasContent())
            {
                sb.AppendLine("Address 1  does not have a value!");
            }
            if (!City.HasContent())
            {
                sb.AppendLine("City  does not have a value!");
            }
            if (!State.HasContent())
            {
                sb.AppendLine("State  does not have a value!");
            }
            if (!ZipCode.HasContent())
            {
                sb.AppendLine("Zip  does not have a value!");
            }
            if (!DateOfBirth.HasValue)
            {
                sb.AppendLine("Birth Date  does not have a value!");
            }
            if (!PolicyNumber.HasContent())
            {
                sb.AppendLine("Policy Number  does not have a value!");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Prints Unknown only when the policy number behind ClaimIdentifier is null.
        /// </summary>
        public string GetGenericErrorMessage() => "The following Claim Identifier did not get processed: " + (ClaimIdentifier ?? "Unknown");
    }
}
