/*
 * Payment breakdown for a coverage: optional gross and net amounts, plus reduction, deduction and
 * addition lists that start empty, so callers can add to them without null checks.
 */
namespace Jaldalia.Business.Models.ResponseModels.Caseworker;

using System.Collections.Generic;

public class ExaminerCoveragePaymentResponse
{
    public decimal? FullAmount { get; set; }

    public decimal? NetResult { get; set; }

    public List<PaymentAdjustment> Reductions { get; set; } = new List<PaymentAdjustment>();

    public List<PaymentAdjustment> Deductions { get; set; } = new List<PaymentAdjustment>();

    public List<PaymentAdjustment> Additions { get; set; } = new List<PaymentAdjustment>();
}

/// <summary>
/// One named adjustment with a type id and an optional amount.
/// </summary>
public class PaymentAdjustment
{
    public int Id { get; set; }

    public string Name { get; set; }

    public decimal? Value { get; set; }

    public int PaymentAdjustmentTypeId { get; set; }
}
