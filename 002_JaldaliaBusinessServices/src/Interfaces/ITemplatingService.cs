/*
 * Groups the letter, email, manual letter, form letter, document stamping and conversion services.
 */
using System;

namespace Jaldalia.Business.Services.Interfaces;

public interface ITemplatingService
{
    ILetterTemplateService Letter { get; }
    IEmailTemplateService Email { get; }
    IManualLetterTemplateService ManualLetter { get; }
    IFormLetterTemplateService FormLetter { get; }
    IDocumentService Document { get; }
    IConvertService Convert { get; }

}
