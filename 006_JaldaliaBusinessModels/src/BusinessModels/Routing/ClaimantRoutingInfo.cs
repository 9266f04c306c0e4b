/*
 * Gathers one claimant's data for routing: earnings, claim and work dates, group and policy,
 * diagnosis and ICD code ids, the occupation prefix, pool code and situs state.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class ClaimantRoutingInfo
    {
        public int ClaimantId { get; set; }
        public decimal? PredisabilityEarnings { get; set; }
        public string LastName { get; set; }
        public string GroupId { get; set; }
        public string PolicyNumber { get; set; }
        public DateTime? ClaimDateReceived { get; set; }
        public DateTime? ReturnToWorkDate { get; set; }
        public DateTime? AnticipatedReturnDate { get; set; }
        public DateTime? DateLastWorked { get; set; }
        public string DiagnosisCode { get; set; }
        public int? PrimaryICD9CodeId { get; set; }
        public int? PrimaryICD10CodeId { get; set; }
        public string PrimaryICD9Code { get; set; }
        public string PrimaryICD10Code { get; set; }
        public string DotCodePrefix { get; set; }
        public string PoolCode { get; set; }
        public string GroupName { get; set; }
        public string SitusState { get; set; }

        /// <summary>
        /// Emits Key:value pairs joined by "|". Null nullable values become empty text, and dates
        /// use the current culture's default format. LastName, GroupName and SitusState are left
        /// out. A claimant with id 7 and nothing else set gives
        /// "ClaimantId:7|GroupId:|PolicyNumber:|PredisabilityEarnings:|…" with every later key
        /// empty.
        /// </summary>
        public override string ToString()
        {
            return "ClaimantId:" + ClaimantId.ToString()
                + "|GroupId:" + GroupId
                + "|PolicyNumber:" + PolicyNumber
                + "|PredisabilityEarnings:" + PredisabilityEarnings.ToString()
                + "|ClaimDateReceived:" + ClaimDateReceived.ToString()
                + "|ReturnToWorkDate:" + ReturnToWorkDate.ToString()
                + "|AnticipatedReturnDate:" + AnticipatedReturnDate.ToString()
                + "|DateLastWorked:" + DateLastWorked.ToString()
                + "|DiagnosisCode:" + DiagnosisCode
                + "|PrimaryICD9CodeId:" + PrimaryICD9CodeId.ToString()
                + "|PrimaryICD10CodeId:" + PrimaryICD10CodeId.ToString()
                + "|PrimaryICD9Code:" + PrimaryICD9Code
                + "|PrimaryICD10Code:" + PrimaryICD10Code
                + "|DotCodePrefix:" + DotCodePrefix
                + "|PoolCode:" + PoolCode;
        }
    }
}
