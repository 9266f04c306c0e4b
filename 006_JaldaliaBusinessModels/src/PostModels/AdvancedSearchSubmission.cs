/*
 * Holds advanced-search criteria in which every property is nullable, so a caller may supply any
 * subset. The two dates mark the start and end of a date-of-death range.
 */
namespace Jaldalia.Business.Models.PostModels
{
    public class AdvancedSearchSubmission
    {
        public string? ClaimantFullName { get; set; }
        public string? InsuredFullName { get; set; }
        public string? InsuredSsn { get; set; }
        public DateTime? StartDateOfDeathRange { get; set; }
        public DateTime? EndDateOfDeathRange { get; set; }
        public string? ProductClaimNumber { get; set; }
        public string? ClaimStatus { get; set; }
    }
}
