/*
 * Validation attribute that links two properties so at least one must have a value; each phone
 * property names the other as its dependent.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.Account;

public class PhoneSelectAttribute : ValidationAttribute
{
    public PhoneSelectAttribute(string dependentProperty)
    {
        DependentProperty = dependentProperty;
    }

    public string DependentProperty { get; set; }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Finds the named sibling property by reflection on the validated type; an unknown name
        // returns an error built from that name instead of throwing.
        var dependentProperty = validationContext.ObjectType.GetProperty(DependentProperty);
        if (dependentProperty == null)
            return new ValidationResult(FormatErrorMessage(DependentProperty));

        // Both values are compared as strings, so null and empty count alike: PhoneNumber empty
        // with MobileNumber "555" passes, but both empty fails.
        var dependentValue = dependentProperty.GetValue(validationContext.ObjectInstance, null)?.ToString();
        if (string.IsNullOrEmpty(dependentValue) && string.IsNullOrEmpty(value?.ToString()))
        {
            var message = string.IsNullOrEmpty(ErrorMessage)
                ? "Minimum Mobile and/or Phone number is required."
                : ErrorMessage;
            // The error is tied only to the member being validated, so with both phones empty each
            // field reports its own error.
            return new ValidationResult(message, new[] { validationContext.MemberName });
        }

        return ValidationResult.Success;
    }
}
