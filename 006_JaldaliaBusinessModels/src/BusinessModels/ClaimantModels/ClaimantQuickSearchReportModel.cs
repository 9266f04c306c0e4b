/*
 * Holds one quick search report entry: a link and its name, with integer claim, policy and
 * incident numbers.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantQuickSearchReportModel
    {
        public string LinkName { get; set; }
        public int claimId { get; set; }
        public int PolicyNumber { get; set; }
        public string Link { get; set; }
        public int IncidentNumber { get; set; }
    }
}
