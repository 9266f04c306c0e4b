/*
 * Ties an alpha string to a region and a caseworker. ToString joins the fields as Name:value pairs
 * split by "|", and a null id shows as empty.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
public class AlphaRegion
    {
        public int? RegionId { get; set; }
        public int? CaseworkerId { get; set; }
        public string Alpha { get; set; }

        public override string ToString()
        {
            return "RegionId:" + RegionId.ToString()
                + "|CaseworkerId:" + CaseworkerId.ToString()
                + "|Alpha:" + Alpha;
        }
    }
}
