/*
 * Task definition for a carrier product, with the next task's id, an order id, a category, default
 * status and expiration settings, and flags for admin holds, manual letters, certified mail,
 * auto-completion, expiration extension and cadence start.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

public class InsuranceAgencyLifeWaiverTask
{
    public int LifeWaiverTaskId { get; set; }
    public string TaskName { get; set; }
    public int CarrierProductId { get; set; }
    public int NextTaskId { get; set; }
    public int StatusOnExpiration { get; set; }
    public int OrderId { get; set; }
    public bool IsAdminHold { get; set; }
    public bool IsLifeWaiverAdminTask { get; set; }
    public int LifeWaiverTaskCategoryId { get; set; }
    public bool AllowForManualLetterTask { get; set; }
    public bool CertifiedMail { get; set; }
    public bool DoNotAutoComplete { get; set; }
    public int DefaultTaskStatusId { get; set; }
    public int DefaultExpirationId { get; set; }
    public int DefaultExpirationDays { get; set; }
    public bool InsuranceAgencyLifeWaiverTaskExtendExpiration { get; set; }
    public bool IsCadenceStarter { get; set; }
}
