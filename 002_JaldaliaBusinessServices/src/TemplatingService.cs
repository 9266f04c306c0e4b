/*
 * Groups six templating and conversion clients behind get-only properties, each constructed once
 * with the shared configuration when this facade is built.
 */
using Jaldalia.Business.Services.Interfaces;
using Jaldalia.Business.Services.TemplatingServices;

namespace Jaldalia.Business.Services
{
    public class TemplatingService : ITemplatingService
    {
        /// <summary>
        /// Several of these constructors read and validate the Templating endpoint, so a missing
        /// endpoint makes this constructor throw.
        /// </summary>
        public TemplatingService(IJaldaliaServiceConfiguration configuration)
        {
            Letter = new LetterTemplateService(configuration);
            Email = new EmailTemplateService(configuration);
            ManualLetter = new ManualLetterTemplateService(configuration);
            FormLetter = new FormLetterTemplateService(configuration);
            Document = new DocumentService(configuration);
            Convert = new ConvertService(configuration);
        }
        public ILetterTemplateService Letter { get; }
        public IEmailTemplateService Email { get; }
        public IManualLetterTemplateService ManualLetter { get; }
        public IFormLetterTemplateService FormLetter { get; }
        public IDocumentService Document { get; }
        public IConvertService Convert { get; }
    }
}
