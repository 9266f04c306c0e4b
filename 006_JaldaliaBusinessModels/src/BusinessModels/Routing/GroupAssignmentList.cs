/*
 * Ties a group policy number to a caseworker; ToString gives "GroupPolicyNumber:x|CaseworkerId:y",
 * with a null id shown as empty.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class GroupAssignmentList
    {
        public string GroupPolicyNumber { get; set; }
        public int? CaseworkerId { get; set; }

        public override string ToString()
        {
            return "GroupPolicyNumber:" + GroupPolicyNumber
                + "|CaseworkerId:" + CaseworkerId.ToString();
        }
    }
}
