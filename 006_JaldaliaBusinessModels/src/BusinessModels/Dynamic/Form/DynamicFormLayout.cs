/*
 * Placement of a field in a form: its section, an optional group, its order and whether it is
 * required, plus CSS class and validation message settings.
 */
namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicFormLayout : IDynamicFormComponent
    {
        public int Id { get; set; }

        public int DynamicFormId { get; set; }

        public int DynamicFormSectionId { get; set; }

        public int DynamicFormFieldId { get; set; }

        public bool Required { get; set; }

        public int? DynamicFormFieldGroupId { get; set; }

        public int Order { get; set; }

        public string? CssClass { get; set; }

        public string? ValidationMessage { get; set; }
    }
}
