/*
 * Joins a caseworker group, keyed by a long ID, with its group type ID and description.
 */
namespace Jaldalia.Business.Models.BusinessModels {
	public class CaseworkerGroupType {
		public long GroupId { get; set; }
		public string GroupName { get; set; }
		public int GroupTypeId { get; set; }
		public string GroupTypeDescription { get; set; }
	}
}
