using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

namespace Jaldalia.Business.Models.RequestModels.Examiner
{
    /// <summary>
    /// Queue Letter Task Request object
    /// </summary>
    public class ExaminerQueueLetterTaskRequest
    {
        /// <summary>
        /// Life Waiver Letter Id
        /// </summary>
        public int LifeWaiverLetterId { get; set; }
        /// <summary>
        /// Life Waiver Task Id
        /// </summary>
        public int LifeWaiverTaskId { get; set; }
        /// <summary>
        /// Tracking List
        /// </summary>
        public List<InsuranceAgencyDocumentTrackingDefault> TrackingItems { get; set; }
    }
}
