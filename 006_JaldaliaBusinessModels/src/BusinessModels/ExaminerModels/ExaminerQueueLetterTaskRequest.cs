/*
 * Request linking a letter and a task with recipient person ids and agency document tracking
 * defaults. Both lists start empty, not null.
 */
using System.ComponentModel.DataAnnotations;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

namespace Jaldalia.Business.Models.BusinessModels.ExaminerModels
{
    public class ExaminerQueueLetterTaskRequest
    {
        public int LifeWaiverLetterId { get; set; }
        public int LifeWaiverTaskId { get; set; }

        public List<int> RecipientPersonIds { get; set; } = [];
        
        public List<InsuranceAgencyDocumentTrackingDefault> TrackingItems { get; set; } = [];
    }

}
