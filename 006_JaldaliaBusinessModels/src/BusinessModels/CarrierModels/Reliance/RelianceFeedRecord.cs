/*
 * One claim-feed row with insured, policy and claim fields, plus flags set during processing.
 * IsValid gates the row on its required fields. GetValidationString lists each field that fails
 * the same checks, one per line, so the two must be changed together. GetGenericErrorMessage gives
 * a one-line fallback naming the claim identifier, and IncidentNumber is cut from that identifier.
 */
using Jaldalia.Business.Utilities.Extensions;
using System.Text;

namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Reliance
{
    public class RelianceFeedRecord
    {
        public long Id { get; set; }
        public string ClaimIdentifier { get; set; }
        public string BenefitSpecialist { get; set; }
        public string StandaloneOrCoordinated { get; set; }
        public string StatusCode { get; set; }
        public string ClaimStatus { get; set; }
        public string InsuredFirstName { get; set; }
        public string InsuredLastName { get; set; }
        public string InsuredLocationAddress1 { get; set; }
        public string InsuredLocationAddress2 { get; set; }
        public string InsuredLocationCity { get; set; }
        public string InsuredLocationState { get; set; }
        public string InsuredLocationZip { get; set; }
        public string InsuredPhoneNum { get; set; }
        public string InsuredGenderSex { get; set; }
        public DateTime? InsuredBirthDate { get; set; }
        public DateTime? LossDate { get; set; }
        public string PolicyNumber { get; set; }
        public string CurrentReserve { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public string ClientName { get; set; }
        public string PrimaryDiagCode { get; set; }
        public string PrimaryDiagnosis { get; set; }
        public string InsuredSSN { get; set; }
        public string CompanyName { get; set; }
        public string PriorClaimNumb { get; set; }
        public DateTime? StatusEffectiveDate { get; set; }
        public DateTime? AnnualTaskDate { get; set; }
        public bool? InitialFile { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// ClaimExists, ClaimCreated and ClaimUpdated are plain flags that nothing in this class
        /// sets.
        /// </summary>
        public bool ClaimExists { get; set; }

        /// <summary>
        /// Keeps at most the first 15 characters. A 20-character identifier yields its first 15, an
        /// 8-character one comes back whole, and null stays null instead of throwing.
        /// </summary>
        public string? IncidentNumber => ClaimIdentifier?.Substring(0, Math.Min(ClaimIdentifier.Length, 15));

        public bool ClaimCreated { get; set; }
        public bool ClaimUpdated { get; set; }

        /// <summary>
        /// Every listed text field must pass HasContent and both listed dates must be present.
        /// AnnualTaskDate is required unless InitialFile is exactly false, so true or null without
        /// that date is invalid, while false without it is valid.
        /// </summary>
        public bool IsValid => ClaimIdentifier.HasContent() && StatusCode.HasContent() &&
                                ClaimStatus.HasContent() && InsuredFirstName.HasContent() &&
                                InsuredLastName.HasContent() && InsuredLocationAddress1.HasContent() &&
                                InsuredLocationCity.HasContent() && InsuredLocationState.HasContent() &&
                                InsuredLocationZip.HasContent() && InsuredBirthDate.HasValue &&
                                PolicyNumber.HasContent() && ReceivedDate.HasValue &&
                                ClientName.HasContent() && CompanyName.HasContent() &&
                                (InitialFile == false || AnnualTaskDate.HasValue) && InsuredSSN.HasContent();

        /// <summary>
        /// Falls back to Unknown only for a null identifier; an empty one leaves the message ending
        /// after the colon.
        /// </summary>
        public string GetGenericErrorMessage() => "The following Claim Identifier did not get processed: " + (ClaimIdentifier ?? "Unknown");

        /// <summary>
        /// Checks the same fields in the same order as IsValid and appends one line per failure.
        /// For identifier CLM1 missing only City and SSN, the text is "CLM1: " followed by the city
        /// line and then the SSN line; a valid row yields only "CLM1: ".
        /// </summary>
        public string GetValidationString()
        {
            // A null initial string gives an empty builder, so a missing identifier makes the
            // result begin with ": ".
            StringBuilder sb = new(ClaimIdentifier);
            sb.Append(": ");
            if (!ClaimIdentifier.HasContent())
            {
                sb.AppendLine("Claim Identifier  does not have a value!");
            }
            if (!StatusCode.HasContent())
            {
                sb.AppendLine("Status Code  does not have a value!");
            }
            if (!ClaimStatus.HasContent())
            {
                sb.AppendLine("Claim Status  does not have a value!");
            }
            if (!InsuredFirstName.HasContent())
            {
                sb.AppendLine("Insured First Name  does not have a value!");
            }
            if (!InsuredLastName.HasContent())
            {
                sb.AppendLine("Insured Last Name  does not have a value!");
            }
            if (!InsuredLocationAddress1.HasContent())
            {
                sb.AppendLine("Insured Location Address 1  does not have a value!");
            }
            if (!InsuredLocationCity.HasContent())
            {
                sb.AppendLine("Insured Location City  does not have a value!");
            }
            if (!InsuredLocationState.HasContent())
            {
                sb.AppendLine("Insured Location State  does not have a value!");
            }
            if (!InsuredLocationZip.HasContent())
            {
                sb.AppendLine("Insured Location Zip  does not have a value!");
            }
            if (!InsuredBirthDate.HasValue)
            {
                sb.AppendLine("Insured Birth Date  does not have a value!");
            }
            if (!PolicyNumber.HasContent())
            {
                sb.AppendLine("Policy Number  does not have a value!");
            }
            if (!ReceivedDate.HasValue)
            {
                sb.AppendLine("Received Date  does not have a value!");
            }
            if (!ClientName.HasContent())
            {
                sb.AppendLine("Client Name  does not have a value!");
            }
            if (!CompanyName.HasContent())
            {
                sb.AppendLine("Company Name  does not have a value!");
            }
            // Mirrors the InitialFile rule in IsValid: null does not count as false, so the date
            // is demanded.
            if (InitialFile != false && !AnnualTaskDate.HasValue)
            {
                sb.AppendLine("Annual Task Date  does not have a value!");
            }
            if (!InsuredSSN.HasContent())
            {
                sb.AppendLine("Insured SSN  does not have a value!");
            }
            return sb.ToString();
        }
    }
}
