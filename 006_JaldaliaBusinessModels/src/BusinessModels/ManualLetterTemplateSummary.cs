/*
 * Holds a letter template's id, name and type; Description joins them as "type - name", for
 * example "Notice - Final".
 */
namespace Jaldalia.Business.Models.BusinessModels
{
    public class ManualLetterTemplateSummary
    {
        public int TemplateId { get; set; }
        public string TemplateName { get; set; }

        public int LifeWaiverLetterTemplateTypeId { get; set; }

        public string TemplateType { get; set; }
        public string Description { get { return TemplateType + " - " + TemplateName; } }
    }
}
