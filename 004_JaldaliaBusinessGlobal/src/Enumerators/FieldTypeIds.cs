namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Stored field type codes run from 1 to 40 with no gaps, and each code selects one kind of
    /// input. A new type takes 41 so that stored field definitions keep their meaning. The value 0
    /// is unnamed.
    /// </summary>
    public enum FieldTypeIds
    {
        TextBox = 1,
        NumericTextBox = 2,
        DropDownList = 3,
        CustomerUserControl = 4,
        DatePicker = 5,
        MoneyTextBox = 6,
        ICD9Input = 7,
        EmployerInput = 8,
        MultiLineTextBox = 9,
        CustomField = 10,
        PreDisabilityOnet = 11,
        CarrierClaimStatus = 12,
        ClaimantContactInfo = 13,
        PlanCode = 14,
        PolicyNumber = 15,
        SSN = 16,
        CustomDropDown = 17,
        ICD10Input = 18,
        InsuranceAgencyGroupSearch = 19,
        Dummy = 20,
        InternalTextValue = 21,
        LWLetterCalcField = 22,
        SectionControlDropDown = 23,
        CustomStateField = 24,
        DateRangePicker = 25,
        ClaimTierDropDown = 26,
        BeneficiaryCustomControl = 27,
        Address = 28,
        Radio = 29,
        CheckBox = 30,
        YesNoRadio = 31,
        Jaltalia = 32,
        StringFormatRepeater = 33,
        MultiSelect = 34,
        TrackingItems = 35,
        Phone = 36,
        CustomCountryField = 37,
        Enclosures = 38,
        PasswordRegistration = 39,
        CoverageDropDown = 40

    }
}
