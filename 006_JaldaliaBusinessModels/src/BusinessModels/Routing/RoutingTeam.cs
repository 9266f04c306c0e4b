/*
 * Names a routing team by id and description, together with its group type and caseworker ids.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class RoutingTeam
    {
        public int RoutingTeamId { get; set; }
        public string Description { get; set; }
        public int GroupTypeId { get; set; }
        public int CaseworkerId { get; set; }
    }
}
