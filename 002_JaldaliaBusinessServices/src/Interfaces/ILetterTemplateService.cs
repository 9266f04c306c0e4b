using Jaldalia.Business.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// Renders letter templates to PDF and lists the fields a template supports for a given cover
/// letter and layout.
/// </summary>
public interface ILetterTemplateService : IJaldaliaService
{

    /// <summary>
    /// Render a LetterTemplate.  This will increment the letterDocumentId
    /// </summary>
    /// <param name="templateCreatePdfRequest">RenderLetterTemplateRequest</param>
    /// <returns>ServiceResponse<byte[]> containing a PDF</returns>
    ServiceResponse<byte[]> RenderTemplate(RenderLetterTemplateRequest templateCreatePdfRequest);

    /// <summary>
    /// Render a LetterTemplate.  This will increment the letterDocumentId
    /// </summary>
    /// <param name="letterTemplateRequest">RenderLetterTemplateRequest</param>
    /// <returns>ServiceResponse<byte[]> containing a PDF</returns>
    Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderLetterTemplateRequest letterTemplateRequest);



    /// <summary>
    /// Gets the ReplacementTag fields a Letter Template supports.
    /// </summary>
    /// <remarks>
    /// We key off this to save and retrieve data for the Letter
    /// </remarks>
    /// <param name="lifeWaiverCoverLetterId">LifeWaiverCoverLetterId</param>
    /// <param name="lifeWaiverLetterLayoutId">LifeWaiverLetterLayoutId</param>
    /// <returns>ServiceResponse with Message containing List<ReplacementTag></returns>
    ServiceResponse<IEnumerable<string>> GetTemplateFields(int lifeWaiverCoverLetterId, int lifeWaiverLetterLayoutId);


    /// <summary>
    /// Gets the ReplacementTag fields a Letter Template supports.
    /// </summary>
    /// <remarks>
    /// We key off this to save and retrieve data for the Letter
    /// </remarks>
    /// <param name="lifeWaiverCoverLetterId">LifeWaiverCoverLetterId</param>
    /// <param name="lifeWaiverLetterLayoutId">LifeWaiverLetterLayoutId</param>
    /// <returns>ServiceResponse with Data containing List<ReplacementTag></returns>
    Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int lifeWaiverCoverLetterId, int lifeWaiverLetterLayoutId);

}
