/*
 * Carries a carrier id and a task id, with optional option and status ids.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class TaskAndOptionLookup
    {
        public int CarrierId { get; set; }
        public int LifeWaiverTaskId { get; set; }
        public int? LifeWaiverTaskOptionId { get; set; }
        public int? TaskStatusId { get; set; }
    }
}
