/*
 * Links a life waiver letter to a document tracking entry, either a task-level one or an agency
 * default, by nullable IDs, with an attached flag and a tracking name.
 */
namespace Jaldalia.Business.Models.BusinessModels {
	public class LifeWaiverLetterTaskDocumentTracking {
		#region "Data Members"

		public int LifeWaiverLetterTaskDocumentTrackingId { get; set; }
		public int LifeWaiverLetterId { get; set; }
		public int? TaskDocumentTrackingId { get; set; }
		public bool Attached { get; set; }
		public int? InsuranceAgencyDocumentTrackingDefaultId { get; set; }
		public string TrackingName { get; set; }

		#endregion

	}
}
