/*
 * Configures one option of a life waiver task for an agency and carrier product. It holds the
 * option's name, lookup key, leading text and attachment prefix, its active and admin-hold flags,
 * and an optional default status, expiration setting and expiration days.
 */
namespace Jaldalia.Business.Models.BusinessModels {
	public class LifeWaiverTaskOption {
		public int LifeWaiverTaskOptionId { get; set; }
		public int InsuranceAgencyId { get; set; }
		public int LifeWaiverTaskId { get; set; }
		public string OptionName { get; set; }
		public string PrependingText { get; set; }
		public bool IsActive { get; set; }
		public int CarrierProductId { get; set; }
		public string OptionLookup { get; set; }
		public bool IsAdminHold { get; set; }
		public int? InsuranceAgencyTaskExpirationId { get; set; }
		public int? DefaultTaskOptionStatusId { get; set; }
		public int? DefaultExpirationDays { get; set; }
		public string AttachmentPrefix { get; set; }
	}
}
