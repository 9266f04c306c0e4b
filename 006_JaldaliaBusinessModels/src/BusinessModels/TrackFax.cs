/*
 * Logs a fax by file name and page count, with optional claimant, reference, task and originating
 * task ids.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
    public class TrackFax
    {
        public int? ClaimantId { get; set; }
        public int? ReferenceId { get; set; }
        public int? ClaimantLifeWaiverTaskId { get; set; }
        public string FileName { get; set; }
        public int? NumPages { get; set; }
        public int? OriginatingTaskId { get; set; }
    }
}
