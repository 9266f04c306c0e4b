/*
 * Makes a property required only while another property of the same object holds a given value.
 * IsValid finds that property by reflection and compares its value with Equals. Only on a match
 * does it apply a RequiredAttribute check to the decorated value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.PageModels.Examiner
{
    public class RequiredIfAttribute : ValidationAttribute
    {
        public string DependentProperty { get; set; }
        public object TargetValue { get; set; }
        private readonly RequiredAttribute _innerAttribute = new RequiredAttribute();
        public RequiredIfAttribute(string dependentProperty, object targetValue)
        {
            DependentProperty = dependentProperty;
            TargetValue = targetValue;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // GetProperty searches public properties of the runtime type, inherited ones included;
            // a misspelled name falls to the else branch.
            var property = validationContext.ObjectType.GetProperty(DependentProperty);
            if (property != null)
                {
                var testValue = property.GetValue(validationContext.ObjectInstance);
                // A null dependent value never matches, so the field stays optional.
                if (testValue != null)
                {
                    // Equals on boxed values needs the same type: a string target compares
                    // ordinally and case-sensitively, and an int target never matches a long.
                    if (testValue.Equals(TargetValue))
                    {
                        // RequiredAttribute rejects null and strings that are empty or whitespace.
                        if (!_innerAttribute.IsValid(value))
                        {
                            string name = validationContext.DisplayName;
                            string err = ErrorMessage ?? string.Empty;
                            // With no ErrorMessage set, the text is built from DisplayName, e.g.
                            // "LastPremiumPaidDate is required."
                            if (err.Length < 1)
                                err = name + " is required.";
                            // Passing MemberName attaches the error to the decorated field.
                            return new ValidationResult(err, new[] { validationContext.MemberName });
                        }
                    }
                }

                return ValidationResult.Success;
            }
            else
            {
                // Reports a bad DependentProperty name: FormatErrorMessage fills it into
                // ErrorMessage, or into the default "The field {0} is invalid." text.
                return new ValidationResult(FormatErrorMessage(DependentProperty));
            }
        }

    }
}
