/*
 * Tracks one document expected for a claimant's life waiver task: its type and source IDs, when it
 * was created, returned, notified and received, and the state of its follow-up task. Each
 * returned, notified and follow-up flag has a matching nullable date. Nothing here keeps a flag
 * and its date in step, so callers must set both.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels {
	public class LifeWaiverTaskDocumentTracking {
		#region "Data Members"
		
		public int LifeWaiverTaskDocumentTrackingId { get; set; }
		public int DocumentTrackingTypeId { get; set; }
		public int ClaimantLifeWaiverTaskId { get; set; }
		public int? LifeWaiverTaskId { get; set; }
		public int? CustomCarrierDocumentId { get; set; }
		public DateTime CreatedDate { get; set; }
		public bool IsActive { get; set; }
		public bool Returned { get; set; }
		public DateTime? DateMarkedAsReturned { get; set; }
		public DateTime? DateUnmarkedAsReturned { get; set; }
		public string TrackingName { get; set; }
		public bool? Notified { get; set; }
		public DateTime? NotifiedDate { get; set; }
		public int? InsuranceagencyDocumentTrackingDefaultId { get; set; }
		public bool FollowUpTaskCreated { get; set; }
		public DateTime? FollowUpTaskCreatedDate { get; set; }
		public bool FollowUpTaskCompleted { get; set; }
		public DateTime? FollowUpTaskCompletedDate { get; set; }
		public bool? SendAsIncompleteDocument { get; set; }
		public DateTime? ReceivedDate { get; set; }
		#endregion

	}
}
