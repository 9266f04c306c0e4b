/*
 * Ties an OnetCode and DotCode pair, with a description, to a routing team id under its own group
 * id.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class OccupationRoutingTeam
    {
        public int OccupationRoutingGroupId { get; set; }
        public int RoutingTeamId { get; set; }
        public string Description { get; set; }
        public string OnetCode { get; set; }
        public string DotCode { get; set; }

    }
}
