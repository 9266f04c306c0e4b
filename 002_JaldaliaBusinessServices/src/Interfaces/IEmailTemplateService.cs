using Jaldalia.Business.Services.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// Renders email and SMS templates and lists their fields and templates by carrier.
/// </summary>
public interface IEmailTemplateService : IJaldaliaService
{

    /// <summary>
    /// Renders the EmailTemplate replacing all the ReplacementTag with their associated values
    /// </summary>
    /// <remarks>
    /// Supports SmsTemplates
    /// </remarks>
    /// <param name="renderHtmlTemplateRequest">RenderEmailTemplateRequest contains ReplacementTags, EmailTemplateId/body, Login/PolicyHolder MailingInfo</param>
    /// <returns>ServiceResponse with the rendered HTML in the Message field of the ServiceResponse</returns>
    ServiceResponse RenderTemplate(RenderEmailTemplateRequest renderHtmlTemplateRequest);


    /// <summary>
    /// Renders the EmailTemplate replacing all the ReplacementTag with their associated values
    /// </summary>
    /// <remarks>
    /// Supports SmsTemplates
    /// </remarks>
    /// <param name="renderHtmlTemplateRequest">RenderEmailTemplateRequest contains ReplacementTags, EmailTemplateId/body, Login/PolicyHolder MailingInfo</param>
    /// <returns>ServiceResponse with the rendered HTML in the Message field of the ServiceResponse</returns>
    Task<ServiceResponse> RenderTemplateAsync(RenderEmailTemplateRequest renderHtmlTemplateRequest);


    /// <summary>
    /// Gets the ReplacementTag fields an EmailTemplate supports.
    /// </summary>
    /// <remarks>
    /// We key off this to save and retrieve data for the LetterTemplate
    /// </remarks>
    /// <param name="templateId">EmailTemplateId</param>
    /// <returns>ServiceResponse with Message containing List<ReplacementTag></returns>
    ServiceResponse<IEnumerable<string>> GetTemplateFields(int templateId);


    /// <summary>
    /// Gets the ReplacementTag fields an EmailTemplate supports.
    /// </summary>
    /// <remarks>
    /// We key off this to save and retrieve data for the LetterTemplate
    /// </remarks>
    /// <param name="templateId">EmailTemplateId</param>
    /// <returns>ServiceResponse with Data containing List<ReplacementTag></returns>
    Task<ServiceResponse<IEnumerable<string>>> GetTemplateFieldsAsync(int templateId);




    /// <summary>
    /// List available templates by Carrier.  Send P&C or Life to include their specific templates
    /// </summary>
    /// <param name="emailTemplateByCarrierRequest">EmailTemplateByCarrierRequest</param>
    /// <returns>ServiceResponse with Message containing List<ReplacementTag></returns>
    ServiceResponse<int> GetTemplateByCarrier(EmailTemplateByCarrierRequest emailTemplateByCarrierRequest);


    /// <summary>
    /// List available templates by Carrier.  Send P&C or Life to include their specific templates
    /// </summary>
    /// <param name="emailTemplateByCarrierMessage">EmailTemplateByCarrierRequest</param>
    /// <returns>ServiceResponse with Messages containing List<ReplacementTag></returns>
    Task<ServiceResponse<int>> GetTemplateByCarrierAsync(EmailTemplateByCarrierRequest emailTemplateByCarrierMessage);
}
