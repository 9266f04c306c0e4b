/*
 * Defines a page model for an examiner's employee lookup, plus a validation attribute that fails
 * any value that is not a non-empty list. The constructor fills each dropdown and radio option
 * list with fixed strings, so every new instance starts with the same choices. Data-annotation
 * validation passes only when the claim subject, SSN, birth date, last work date and date of loss
 * are all set.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Models.PageModels.Examiner
{

    /// <summary>
    /// Checks if a list contains at least one element, otherwise fails validation.
    /// </summary>
    public class ListHasElements : ValidationAttribute
    {
        /// <summary>
        /// Passes only for a non-null IList whose Count is above zero, so an array or
        /// List&lt;string&gt; of one item passes. Null, an empty list, or a non-list value such as
        /// a plain string fails.
        /// </summary>
        public override bool IsValid(object value)
        {
            if (value is System.Collections.IList list)
            {
                return list.Count > 0;
            }
            return false;
        }
    }

    public class EmployeeSearch
    {
        /// <summary>
        /// Each call builds new list instances, so changing one model's options never changes
        /// another's. Properties not set here keep their defaults: DependentList stays null, Today
        /// is DateTime.MinValue and the bools are false.
        /// </summary>
        public EmployeeSearch()
        {
            ClaimIsForList = new List<string> { "Insured", "Dependent" };
            MaritalStatusList = new List<string>
            {
                "Married", "Divorced", "Single", "Widowed", "Partnered", "Unknown"
            };
            GenderList = new List<string> { "Male", "Female", "Unknown" };
            RadioYesNoList = new List<string> { "Yes", "No" };
            SuffixList = new List<string> { "Jr.", "Sr.", "II", "III", "IV" };
            // Both product types share CarrierProductId 17 and differ only by Id (1 and 2) and
            // Label.
            CarrierProductTypes = new List<CarrierProductType>()
            {
                new() { Id = 1, CarrierProductId = 17, Label = "Life" },
                new() { Id = 2, CarrierProductId = 17, Label = "Accidental Death and Dismemberment" },
            };
            DependentBenefitTypeList = new List<string> { "Flat Amount", "Percentage Amount" };
            OccupationTypeList = new List<string>
                { "Full Time", "Part Time", "Union" };
            ReasonForAbsentAtWorkList = new List<string>
                { "Illness", "FMLA", "Retirement", "Other" };
            SalaryOptionList = new List<string> { "Hourly", "Salary" };
            PhoneType = new List<string> { "Mobile", "Home" };
            RelationShipList = new List<string> { "Spouse", "Child" };
            SalaryModeList = new List<string> { "Annual", "W2" };
            LifeClaimTypes = new List<string> { "Death", "Living Benefit Option" };
            ADDClaimTypes = new List<string> { "Death", "Dismemberment" };
        }

        public List<string> SalaryModeList { get; set; }
        public List<string> DependentBenefitTypeList { get; set; }
        public List<string> RelationShipList { get; set; }
        public List<string> PhoneType { get; set; }
        public List<string> SuffixList { get; set; }
        public List<DependentDetail> DependentList { get; set; }
        public List<string> SalaryOptionList { get; set; }
        public List<string> ReasonForAbsentAtWorkList { get; set; }
        public List<string> OccupationTypeList { get; set; }
        public DateTime Today { get; set; }
        public List<CarrierProductType> CarrierProductTypes { get; set; }
        public List<string> RadioYesNoList { get; set; }
        public List<string> GenderList { get; set; }
        public List<string> MaritalStatusList { get; set; }
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings. ClaimIsForList offers the same
        /// two choices.
        /// </summary>
        [Required]
        public string WhoClaimIsFor { get; set; } // Dependent, Insured
        public List<string> ClaimIsForList { get; set; }
        public List<string> LifeClaimTypes { get; set; }
        public List<string> ADDClaimTypes { get; set; }
        [Required]
        public string Ssn { get; set; }
        /// <summary>
        /// On a nullable date, Required fails only for null; any date, even DateTime.MinValue,
        /// passes.
        /// </summary>
        [Required]
        public DateTime? DateOfBirth { get; set; }
        [Required]
        public DateTime? EmpLastWorkDate { get; set; }
        public string IfEmployeeActivelyatWork { get; set; }
        public bool ApprovedforLbo { get; set; }
        public bool ApprovedforPw { get; set; }
        public bool ApprovedforLtd { get; set; }
        public bool AppliedforConversion { get; set; }
        public bool AppliedforPortability { get; set; }
        public string DependentBenefitType { get; set; }
        /// <summary>
        /// DateOfLoss is still validated, but JsonIgnore makes System.Text.Json skip it when
        /// reading and when writing JSON, so a JSON body never sets it and serialized output leaves
        /// it out.
        /// </summary>
        [Required][JsonIgnore]
        public DateTime? DateOfLoss { get; set; }
    }
}
