using System.Collections.Generic;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// Converts HTML to PDF and renders manual letter templates, scoped by agency and login account.
/// Contract for the templating calls; every request carries the agency and login account ids as
/// headers, except HTML conversion, which sends none.
/// </summary>
public interface IManualLetterTemplateService : IJaldaliaService
{
    /// <summary>
    /// Convert String Content to a PDF. (used from Render)
    /// </summary>
    /// <param name="htmlContent">Contents of HTML File</param>
    /// <returns>ServiceResponse with byte Array</returns>
    Task<ServiceResponse<byte[]>> ConvertToPdfAsync(string htmlContent);

    /// <summary>
    /// Render a ManualTemplate.  This will have template types that contain extra information in the Misc field
    /// - Request a record from SP Exec [uspGetLifeWaiverLetter_SEL_ById] @LifeWaiverLetterId = 'x' to see the Fields
    /// - Request a record from SP Exec [uspGetLifeWaiverLetterTemplate_SEL_ById] @LifeWaiverLetterTemplateId = 'x' to see the Fields
    /// </summary>
    /// <param name="letterTemplateRequest">RenderManualLetterTemplateRequest</param>
    /// <param name="insuranceAgencyId">AgencyId of sender</param>
    /// <param name="loginAccountId">LoginAccountId of sender</param>
    /// <returns>ServiceResponse<byte[]> containing a PDF</returns>
    Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderManualLetterTemplateRequest letterTemplateRequest, int insuranceAgencyId, int loginAccountId);
    /// <summary>
    /// Gets the ReplacementTag fields a Manual Letter Template supports.
    /// </summary>
    /// <remarks>
    /// We key off this to save and retrieve data for the ManualTemplate
    /// </remarks>
    /// <param name="lifeWaiverLetterId">LifeWaiverLetterId</param>
    /// <param name="lifeWaiverLetterTemplateId">LifeWaiverLetterTemplateId</param>
    /// <param name="miscellaneousOverride">MiscellaneousOverride</param>
    /// <param name="insuranceAgencyId">AgencyId of sender</param>
    /// <param name="loginAccountId">LoginAccountId of sender</param>
    Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int? lifeWaiverLetterId, int? lifeWaiverLetterTemplateId, string miscellaneousOverride, int insuranceAgencyId, int loginAccountId);
}
