/*
 * Holds one row under its own id, tying a group id and policy holder to a home team, a routing
 * team, a group type and a caseworker.
 */
namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class NoAssignmentGroupsRoutingGroup
    {
        public int NoAssignmentGroupsRoutingGroupId { get; set; }
        public string GroupId { get; set; }
        public string PolicyHolder { get; set; }
        public string HomeTeam { get; set; }
        public int RoutingTeamId { get; set; }
        public string Description { get; set; }
        public int GroupTypeId { get; set; }
        public int CaseworkerId { get; set; }
    }
}
