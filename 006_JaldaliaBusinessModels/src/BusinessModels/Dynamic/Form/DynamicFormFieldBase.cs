/*
 * Field definition data: identity and names, display text and styling, and constraints such as
 * Required, a criteria id and an optional low/high range with unit ids. DynamicFormField builds
 * its runtime state on top of it.
 */
namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicFormFieldBase : IDynamicFormComponent
    {
        public DynamicFormFieldBase()
        {
        }

        public int DynamicFormFieldId { get; set; }

        public string? DocumentFieldName { get; set; }

        public string? KofaxFieldName { get; set; }

        public int DynamicFormPartialId { get; set; }

        public string? Name { get; set; }

        public string? Label { get; set; }

        public string? ToolTip { get; set; }

        public string? CssClass { get; set; }

        public string? TagExtension { get; set; }

        public bool Required { get; set; }

        /// <summary>
        /// A non-null value places the field into a criteria sub-group when its
        /// DynamicFormFieldGroup is in criteria mode.
        /// </summary>
        public int? CriteriaId { get; set; }

        public double? LowValue { get; set; }

        public double? HighValue { get; set; }

        public int? ValueUnitId { get; set; }

        public int? RangeUnitId { get; set; }

        public string? ReferencedDynamicForms { get; set; }
    }
}
