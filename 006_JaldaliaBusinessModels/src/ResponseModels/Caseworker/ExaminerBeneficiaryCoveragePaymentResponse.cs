/*
 * Payment breakdown for a beneficiary's coverage: the gross amount, deduction and addition lists
 * that start empty, an optional net result, and the claimant's percentage share.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Collections.Generic;

public class ExaminerBeneficiaryCoveragePaymentResponse
{
    public decimal FullAmount { get; set; }

    public decimal? NetResult { get; set; }

    public List<PaymentAdjustment> Deductions { get; set; } = new List<PaymentAdjustment>();

    public List<PaymentAdjustment> Additions { get; set; } = new List<PaymentAdjustment>();

    public decimal? ClaimantPercentage { get; set; }
}
