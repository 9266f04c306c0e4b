/*
 * Routing conditions run 1 to 23 without gaps; the names group by team prefix but the values do
 * not, since a Y team check and a C team exception come last.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum RoutingCondition
{
    IsCTeamEligible = 1,
    IsY10TeamEligible = 2,
    IsSixTeamEligible = 3,
    IsMasterListEligible = 4,
    IsGACServiceElgible = 5,
    IsCTeamPredisabilityEarning = 6,
    IsCTeamUsingOnetCode = 7,
    IsCTeamExceptionPoolCode81 = 8,
    IsCTeamMasterList = 9,
    IsSixTeamDoNotAssignGroup = 10,
    IsSIXTeamDoNotAssignDiagnosis = 11,
    IsSixTeamAssignDiagnosis = 12,
    IsSixTeamRTWnotBlankLDWyear = 13,
    IsSixTeamARDnotBlankARDyear = 14,
    IsSixTeamRTWBlankARDBlankEligible = 15,
    IsY10TeamDoNotAssignGroup = 16,
    IsY10TeamDoNotAssignDiagnosis = 17,
    IsY10TeamAssignDiagnosis = 18,
    IsY10TeamRTWnotBlankLDWyear = 19,
    IsY10TeamARDnotBlankARDyear = 20,
    IsY10TeamRTWBlankARDBlankEligible = 21,
    /// <summary>
    /// Values 22 and 23 break the team grouping; new conditions take 24 onward so that existing
    /// numbers keep their meaning.
    /// </summary>
    IsYTeamEligible = 22,
    IsCTeamExceptionPregnancyDiagnosis = 23
}
