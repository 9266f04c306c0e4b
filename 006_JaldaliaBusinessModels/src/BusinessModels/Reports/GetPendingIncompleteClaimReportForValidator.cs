/*
 * Holds one report row of task, claim and insured details. Most values are text, even the
 * scheduled and completed dates, while ReceivedDate and AssignedDate are non-nullable DateTime
 * values and ElapsedDays may be null.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Reports;

public class GetPendingIncompleteClaimReportForValidator
{
    public string TaskName { get; set; }

    public string ScheduledDate { get; set; }

    public string CompletedDate { get; set; }

    public string NeedAPS { get; set; }

    public string NeedEES { get; set; }

    public string NeedERS { get; set; }

    public string UserId { get; set; }

    public string GroupId { get; set; }

    public string ContractId { get; set; }

    public string Member { get; set; }

    public string ClaimId { get; set; }

    public string InsuredName { get; set; }

    public string DiagnosisCode { get; set; }

    public DateTime ReceivedDate { get; set; }

    public DateTime AssignedDate { get; set; }

    public int? ElapsedDays { get; set; }

    public string ClaimStatus { get; set; }

    public int ValidatorRecordId { get; set; }
}
