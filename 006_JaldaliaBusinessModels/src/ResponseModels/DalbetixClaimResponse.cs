/*
 * Holds claim, insured and event identifiers as strings, plus an HTTP status code and message, all
 * nullable.
 */
namespace Jaldalia.Business.Models.ResponseModels
{
    public class DalbetixClaimResponse
    {
        public string? FTClaimID { get; set; }

        public string? InsuredID { get; set; }

        public string? ClaimEventID { get; set; }

        public int? HttpStatusCode { get; set; }

        public string? HttpMessage { get; set; }
    }
}
