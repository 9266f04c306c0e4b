/*
 * Records a change made by one login account and role, and optionally made to another account and
 * role. It also holds a description and time, optional claim status and reason ids, a notified
 * flag and date, and a required change type id.
 */
namespace Jaldalia.Business.Models.BusinessModels

{
public class TrackChange
    {
        public int? CarrierProductId { get; set; }
        public int ChangingUserRoleId { get; set; }
        public int ChangingLoginAccountId { get; set; }
        public int? ChangedUserRoleId { get; set; }
        public int? ChangedLoginAccountId { get; set; }
        public string ChangeDescription { get; set; }
        public DateTime? ChangeDateTime { get; set; }
        public int? LifeWaiverClaimStatusId { get; set; }
        public int? LifeWaiverStatusReasonId { get; set; }
        public bool? Notified { get; set; }
        public DateTime? NotifiedDate { get; set; }
        public int TrackChangeTypeId { get; set; }
    }
}
