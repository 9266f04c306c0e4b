/*
 * Describes a group office by id and name, with its routing team id, a nullable regional flag and
 * lookup text.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class GroupOffice
    {
        public int GroupOfficeId { get; set; }
        public string GroupOfficeName { get; set; }
        public int RoutingTeamId { get; set; }
        public bool? IsRegionalOffice { get; set; }
        public string LookUp { get; set; }
    }
}
