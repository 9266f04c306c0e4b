/*
 * Maps a state code to a region id and name. ToString renders
 * "StateCode:x|RegionId:y|RegionName:z" and leaves a null region id as empty text.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class StateRegionList
    {
        public string StateCode { get; set; }
        public int? RegionId { get; set; }
        public string RegionName { get; set; }
        public override string ToString()
        {
            return "StateCode:" + StateCode
                + "|RegionId:" +  RegionId.ToString()
                + "|RegionName:" + RegionName;
        }
    }
}
