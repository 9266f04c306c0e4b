using System.Collections.Generic;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// Contract for the templating calls; every request carries the agency and login account ids as
/// headers, except HTML conversion, which sends none.
/// </summary>
public interface IManualLetterTemplateService : IJaldaliaService
{
    Task<ServiceResponse<byte[]>> ConvertToPdfAsync(string htmlContent);
    Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderManualLetterTemplateRequest letterTemplateRequest, int insuranceAgencyId, int loginAccountId);
    Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int? lifeWaiverLetterId, int? lifeWaiverLetterTemplateId, string miscellaneousOverride, int insuranceAgencyId, int loginAccountId);
}
