/*
 * Holds one payment recorded against a region: its ids, reference number, region key, amount,
 * method, status, and creation and payment dates.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Payment;

public class RegionPayment
{
    public int RegionPaymentId { get; set; }
    public int RegionId { get; set; }
    public int PaymentId { get; set; }
    public string ReferenceNumber { get; set; }
    public string RegionKey { get; set; }
    public DateTime CreatedDate { get; set; }
    public decimal Amount { get; set; }
    public string Method { get; set; }
    public DateTime PaymentDate { get; set; }
    public string Status { get; set; }
}
