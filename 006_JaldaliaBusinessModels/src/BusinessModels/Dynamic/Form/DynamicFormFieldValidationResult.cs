/*
 * Outcome of validating a field: a pass/fail flag and an optional message.
 */
namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicFormFieldValidationResult
    {
        public bool IsValid { get; set; }

        public string? Message { get; set; }
    }
}
