/*
 * Display form of a quick-search hit. It copies a ClaimQuickSearchResultResponse field by field
 * and turns the birth date into text.
 */
namespace Jaldalia.Business.Models.ResponseModels
{
    public class ClaimQuickSearchResultDisplay
    {
        /// <summary>
        /// A null result throws NullReferenceException on the first copy.
        /// </summary>
        public ClaimQuickSearchResultDisplay(ClaimQuickSearchResultResponse result)
        {
            ClaimSetId = result.ClaimSetId;
            ProductType = result.ProductType;
            FTClaimNumber = result.FTClaimNumber;
            PolicyNumber = result.PolicyNumber;
            CarrierClaimNumber = result.CarrierClaimNumber;
            Name = result.Name;
            SSN = result.SSN;
            // Uses the current culture's short date pattern, so a 5 March 1980 birth date becomes
            // "3/5/1980" under en-US and "05/03/1980" under en-GB. A missing date becomes an empty
            // string, not null.
            DateOfBirth = result.DateOfBirth.HasValue ? result.DateOfBirth.Value.ToShortDateString() : string.Empty;
            Location = result.Location;
            BeneficiaryName = result.BeneficiaryName;
        }

        public int ClaimSetId { get; set; }

        public string? ProductType { get; set; }

        public string? FTClaimNumber { get; set; }

        public string? CarrierClaimNumber { get; set; }

        public string? PolicyNumber { get; set; }

        public string? Name { get; set; }

        public string? SSN { get; set; }

        public string? DateOfBirth { get; set; }

        public string? Location { get; set; }

        public string? BeneficiaryName { get; set; }
    }
}
