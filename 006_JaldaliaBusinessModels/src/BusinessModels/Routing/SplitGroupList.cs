/*
 * Ties a group policy number and an AlphaStart to AlphaEnd pair to a caseworker. ToString lists
 * all four fields joined by "|", with a null id shown as empty.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class SplitGroupList
    {
        public string GroupPolicyNumber { get; set; }
        public string AlphaStart { get; set; }
        public string AlphaEnd { get; set; }
        public int? CaseworkerId { get; set; }

        public override string ToString()
        {
            return "GroupPolicyNumber:" + GroupPolicyNumber
                + "|AlphaStart:" + AlphaStart
                + "|AlphaEnd:" + AlphaEnd
                + "|CaseworkerId:" + CaseworkerId.ToString();
        }
    }
}
