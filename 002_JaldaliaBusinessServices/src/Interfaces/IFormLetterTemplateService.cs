#region

using System.Threading.Tasks;
using Jaldalia.Business.Services.Models;

#endregion

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// Renders form letters to PDF and lists the fields a form letter supports.
    /// </summary>
    public interface IFormLetterTemplateService : IJaldaliaService
    {
        /// <summary>
        /// Render a ManualTemplate.  This will have template types that contain extra information in the Misc field
        /// - Request a record from SP Exec [uspGetLifeWaiverLetter_SEL_ById] @LifeWaiverLetterId = 'x' to see the Fields
        /// - Request a record from SP Exec [uspGetLifeWaiverLetterTemplate_SEL_ById] @LifeWaiverLetterTemplateId = 'x' to see the Fields
        /// </summary>
        /// <param name="letterTemplateRequest">RenderFormLetterTemplateRequest</param>
        /// <returns>ServiceResponse<byte[]> containing a PDF</returns>
        Task<ServiceResponse<byte[]>> RenderTemplateAsync(RenderFormLetterTemplateRequest letterTemplateRequest);

        /// <summary>
        /// Gets the ReplacementTag fields a Manual Letter Template supports.
        /// </summary>
        /// <remarks>
        /// We key off this to save and retrieve data for the ManualTemplate
        /// </remarks>
        /// <param name="formLetterId">Form Letter Id.</param>
        Task<ServiceResponse<FormLetterTemplateFieldsResponse>> GetTemplateFieldsAsync(int formLetterId);
    }
}
