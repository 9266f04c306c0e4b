/*
 * Holds routing condition flags for the C, Six and Y10 teams and a few flags for all teams, and
 * renders them as one line of text. Only the three team eligibility flags are plain bools. The
 * others are nullable, so an unset condition can be told apart from false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Jaldalia.Business.Models.BusinessModels.Routing;

public class StdLtdRoutingCondition
{
    /// <summary>
    /// These three flags default to false, unlike the nullable ones below, which start as null.
    /// </summary>
    public bool IsCTeamEligible { get; set; }
    public bool IsY10TeamEligible { get; set; }
    public bool IsSixTeamEligible { get; set; }
    public bool? IsMasterListEligible { get; set; }
    public bool? IsGACServiceElgible { get; set; }
    public bool? IsCTeamPredisabilityEarning { get; set; }
    public bool? IsCTeamUsingOnetCode { get; set; }
    public bool? IsCTeamExceptionPoolCode81 { get; set; }
    public bool? IsCTeamMasterList { get; set; }
    public bool? IsCTeamException { get; set; }
    public bool? IsSixTeamDoNotAssignGroup { get; set; }
    public bool? IsSIXTeamDoNotAssignDiagnosis { get; set; }
    public bool? IsSIXTeamDoNotAssignDiagnosisException { get; set; }
    public bool? IsSixTeamAssignDiagnosis { get; set; }
    public bool? IsSixTeamRTWnotBlankLDWyear { get; set; }
    public bool? IsSixTeamARDnotBlankARDyear { get; set; }
    public bool? IsSixTeamRTWBlankARDBlankEligible { get; set; }
    public bool? IsY10TeamDoNotAssignGroup { get; set; }
    public bool? IsY10TeamDoNotAssignDiagnosis { get; set; }
    public bool? IsY10TeamAssignDiagnosis { get; set; }
    public bool? IsY10TeamRTWnotBlankLDWyear { get; set; }
    public bool? IsY10TeamARDnotBlankARDyear { get; set; }
    public bool? IsY10TeamRTWBlankARDBlankEligible { get; set; }
    public bool? IsYTeamEligible { get; set; }
    public bool? IsCTeamExceptionPregnancyDiagnosis { get; set; }
    public bool? IsSixTeamRcvdDtLastWDtDif12Months { get; set; }
    public bool? IsY10TeamRcvdDtLastWDtDif12Months { get; set; }

    /// <summary>
    /// Builds one string of label and value pairs, with a '|' before most labels. The pairs are
    /// grouped as C team flags, Six team flags and Y10 team flags, then the rest. A plain bool
    /// prints True or False, while a nullable flag with no value prints nothing after its label. A
    /// new instance therefore begins
    /// IsCTeamEligible:False|IsCTeamPredisabilityEarning:|IsCTeamUsingOnetCode:| and so on.
    /// </summary>
    public override string ToString()
    {
        // All 27 flags appear once, in an order that differs from the declarations. Nothing builds
        // this text from the properties themselves, so a flag added to the class needs its own
        // line here to show up in the output.
        return "IsCTeamEligible:" + IsCTeamEligible.ToString()
            + "|IsCTeamPredisabilityEarning:" + IsCTeamPredisabilityEarning.ToString()
            + "|IsCTeamUsingOnetCode:" + IsCTeamUsingOnetCode.ToString()
            + "|IsCTeamExceptionPoolCode81:" + IsCTeamExceptionPoolCode81.ToString()
            + "|IsCTeamMasterList:" + IsCTeamMasterList.ToString()
            + "IsCTeamException:" + IsCTeamException.ToString()
            + "IsCTeamExceptionPregnancyDiagnosis:" + IsCTeamExceptionPregnancyDiagnosis.ToString()

            + "|IsSixTeamEligible:" + IsSixTeamEligible.ToString()
            + "|IsSixTeamDoNotAssignGroup:" + IsSixTeamDoNotAssignGroup.ToString()
            + "|IsSIXTeamDoNotAssignDiagnosis:" + IsSIXTeamDoNotAssignDiagnosis.ToString()
            + "|IsSIXTeamDoNotAssignDiagnosisException:" + IsSIXTeamDoNotAssignDiagnosisException.ToString()
            + "|IsSixTeamAssignDiagnosis:" + IsSixTeamAssignDiagnosis.ToString()
            + "|IsSixTeamRTWnotBlankLDWyear:" + IsSixTeamRTWnotBlankLDWyear.ToString()
            + "|IsSixTeamARDnotBlankARDyear:" + IsSixTeamARDnotBlankARDyear.ToString()
            + "|IsSixTeamRTWBlankARDBlankEligible:" + IsSixTeamRTWBlankARDBlankEligible.ToString()
            + "|IsSixTeamRcvdDtLastWDtDif12Months:" + IsSixTeamRcvdDtLastWDtDif12Months.ToString()

            + "|IsY10TeamEligible:" + IsY10TeamEligible.ToString()
            + "|IsY10TeamDoNotAssignGroup" + IsY10TeamDoNotAssignGroup.ToString()
            + "|IsY10TeamDoNotAssignDiagnosis:" + IsY10TeamDoNotAssignDiagnosis.ToString()
            + "|IsY10TeamAssignDiagnosis:" + IsY10TeamAssignDiagnosis.ToString()
            + "|IsY10TeamRTWnotBlankLDWyear:" + IsY10TeamRTWnotBlankLDWyear.ToString()
            + "|IsY10TeamARDnotBlankARDyear:" + IsY10TeamARDnotBlankARDyear.ToString()
            + "|IsY10TeamRTWBlankARDBlankEligible:" + IsY10TeamRTWBlankARDBlankEligible.ToString()
            + "|IsY10TeamRcvdDtLastWDtDif12Months:" + IsY10TeamRcvdDtLastWDtDif12Months.ToString()

            + "|IsYTeamEligible:" + IsYTeamEligible.ToString()
            + "|IsMasterListEligible:" + IsMasterListEligible.ToString()
            + "|IsGACServiceElgible:" + IsGACServiceElgible.ToString();
    }

}
