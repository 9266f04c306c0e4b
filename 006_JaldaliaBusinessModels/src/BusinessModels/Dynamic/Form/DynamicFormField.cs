/*
 * Runtime field model built around one string Value. DateValue, DecimalValue and BooleanValue
 * parse and write that same string, so they are views over one stored value rather than separate
 * stores. IsValid combines Visible, Required and Validated with a format check for three partial
 * views. ShowValidationMessage also waits until IsModified has been set, so untouched fields show
 * no message.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicFormField : DynamicFormFieldBase
    {
        #region Constructor

        public DynamicFormField() : base()
        {
            // Both start non-null, so callers can add values or fill the address without null
            // checks.
            AddressValue = new AccountAddress();
            Values = [];
        }

        #endregion

        /// <summary>
        /// Defaults to shown. A hidden field always counts as valid.
        /// </summary>
        public bool Visible { get; set; } = true;

        public int DocumentFieldId { get; set; }

        public int? DynamicFormLayoutId { get; set; }

        public int? DynamicFormFieldGroupId { get; set; }

        public int DynamicFormSectionId { get; set; }

        public string? CssClassOverride { get; set; }

        public string? PartialView { get; set; }

        public string? CriteriaName { get; set; }

        public int Order { get; set; }

        public int? TypeId { get; set; }

        public bool Validated { get; set; }

        public bool TagExtensionByIdAdded { get; set; }

        [JsonIgnore]
        public bool IsValid => IsValidValue();

        /// <summary>
        /// Hidden fields pass. Required fields pass only once Validated is set. Optional fields are
        /// checked only for the _email, _ssn and _taxid views, and those pass when Value has no
        /// content or is validated. For example, an optional _email field holding "x" with
        /// Validated false is invalid.
        /// </summary>
        private bool IsValidValue()
        {
            if (!Visible)
            {
                return true;
            }

            if (Required)
            {
                return Validated;
            }

            return !("_email".Equals(PartialView) || "_ssn".Equals(PartialView) || "_taxid".Equals(PartialView))
                   || (!Value!.HasContent() || Validated);
        }

        [JsonIgnore]
        public bool IsMultiSelect
        {
            get
            {
                // Only the listed view names return true. Anything else, including a null
                // PartialView, is false.
                return PartialView switch
                {
                    "_radio" or "_combo-checkbox" or "_dropdown" or "_display-content" or "_autocomplete"
                        or "_html-snippet" or "_rawhtml" => true,
                    _ => false,
                };
            }
        }

        public List<DynamicFormFieldValue> Values { get; set; }

        public string? Value { get; set; }

        public AccountAddress AddressValue { get; set; }

        [JsonIgnore]
        public DateTime? DateValue
        {
            get
            {
                var success = DateTime.TryParse(Value ?? string.Empty, out DateTime date);

                return success ? date : null;
            }
            // Assigning null leaves Value unchanged rather than clearing it. A date is written
            // with the current culture's default format, which the getter's TryParse reads back
            // under the same culture.
            set { Value = (value.HasValue ? value.ToString() : Value); }
        }

        [JsonIgnore]
        public decimal? DecimalValue
        {
            get
            {
                var success = decimal.TryParse(Value ?? string.Empty, out decimal number);

                return success ? number : null;
            }
            // As with DateValue, assigning null does not clear Value.
            set { Value = (value.HasValue ? value.ToString() : Value); }
        }

        [JsonIgnore]
        public bool BooleanValue
        {
            get
            {
                var success = bool.TryParse(Value ?? string.Empty, out bool booleanResult);

                // Empty or unparseable text reads as false.
                return success ? booleanResult : false;
            }
            // Writes "True" or "False" only for _checkbox views. On any other view, the assignment
            // is ignored.
            set { Value = (PartialView == "_checkbox") ? value.ToString() : Value; }
        }

        [JsonIgnore]
        public bool ShowValidationMessage
        {
            // Stays false until IsModified is set, even for an invalid field.
            get { return (!IsValid && IsModified) && ((string.IsNullOrEmpty(Value)) || !Validated); }
        }

        [JsonIgnore]
        public bool IsModified { get; set; } = false;

        [JsonIgnore]
        public string? ErrorMessage { get; set; }

        public string? ValidationMessage { get; set; }

        public void AddValue(string? id = null)
        {
            // Each value gets the caller's id or a new hyphenated GUID string. Its other
            // properties keep their defaults.
            Values.Add(new DynamicFormFieldValue { Id = id ?? Guid.NewGuid().ToString("D") });
        }
    }
}
