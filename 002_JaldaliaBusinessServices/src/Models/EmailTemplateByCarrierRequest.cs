/*
 * Criteria for looking up an email template; each field stays null when unset.
 */
namespace Jaldalia.Business.Services.Models;
public class EmailTemplateByCarrierRequest
{
    public int? InsuranceAgencyId { get; set; }
    public int? CarrierProductId { get; set; }
    public string? Lookup { get; set; }
    public int? LegalEntityId { get; set; }
}
