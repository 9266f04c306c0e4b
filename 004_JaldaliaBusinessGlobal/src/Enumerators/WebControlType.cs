/*
 * Kinds of web input control, numbered from 1 with gaps.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum WebControlType
    {
        TextBox = 1,
        Label = 2,
        DropDownList = 3,

        /// <summary>
        /// Value 4 is skipped, so DatePicker is 5 and MoneyTextBox continues at 6.
        /// </summary>
        DatePicker = 5,
        MoneyTextBox,
        ICD9Input,
        EmployerInput,
        MultiLineTextBox,
        CustomField,
        PreDisabilityOnet,
        CarrierClaimStatus,
        ClaimantContactInfo,
        PlanCode,
        PolicyNumber,
        SSN,
        CustomDropDown,
        ICD10Input,
        ClaimantIaGrpSrch,
        Dummy,
        /// <summary>
        /// Dummy lands at 20, so 21 is skipped; the explicit 22 fixes this value, and
        /// SectionControlDropDown follows at 23.
        /// </summary>
        LWLetterCalcBox = 22,
        SectionControlDropDown,
        CustomStateField,
        DateRangePicker
    }
}
