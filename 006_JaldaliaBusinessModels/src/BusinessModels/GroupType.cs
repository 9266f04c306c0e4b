/*
 * Pairs a group type ID with its description.
 */
namespace Jaldalia.Business.Models.BusinessModels {
    public class GroupType {
        public int GroupTypeId { get; set; }
        public string GroupTypeDescription { get; set; }
    }
}
