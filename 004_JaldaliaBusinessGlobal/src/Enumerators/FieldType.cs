/*
 * Defines the closed set of form field kinds as SmartEnum instances, each pairing a name with an
 * integer value. The forty values run from 0 to 39 with no gaps, and each name string matches its
 * field identifier, so a stored name or number resolves through FromName or FromValue. SmartEnum
 * finds its instances by reading the static fields, so adding a kind means adding one field here.
 * FieldTypeHelper then groups some of these kinds.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Field type enumerator
/// </summary>
public sealed class FieldType : SmartEnum<FieldType>
{
    /// <summary>
    /// Private, so the static fields below are the only instances; no other code can create a
    /// FieldType with a new name or value.
    /// </summary>
    private FieldType(string name, int value) : base(name, value)
    {
    }
    /// <summary>
    /// Value 0 belongs to SelectOne, so a FromValue lookup of 0 resolves here rather than throwing.
    /// </summary>
    public static readonly FieldType SelectOne = new("SelectOne", 0);
    public static readonly FieldType TextBox = new("TextBox", 1);
    public static readonly FieldType NumericTextBox = new("NumericTextBox", 2);
    /// <summary>
    /// One of the five types FieldTypeHelper reports as multi-select, together with Radio,
    /// ClaimTierDropDown, CustomDropDown and SectionControlDropDown.
    /// </summary>
    public static readonly FieldType DropDownList = new("DropDownList", 3);
    public static readonly FieldType CustomerUserControl = new("CustomerUserControl", 4);
    public static readonly FieldType DatePicker = new("DatePicker", 5);
    public static readonly FieldType MoneyTextBox = new("MoneyTextBox", 6);
    public static readonly FieldType ICD9Input = new("ICD9Input", 7);
    public static readonly FieldType EmployerInput = new("EmployerInput", 8);
    public static readonly FieldType MultiLineTextBox = new("MultiLineTextBox", 9);
    public static readonly FieldType CustomField = new("CustomField", 10);
    public static readonly FieldType PreDisabilityOnet = new("PreDisabilityOnet", 11);
    public static readonly FieldType CarrierClaimStatus = new("CarrierClaimStatus", 12);
    public static readonly FieldType ClaimantContactInfo = new("ClaimantContactInfo", 13);
    public static readonly FieldType PlanCode = new("PlanCode", 14);
    public static readonly FieldType PolicyNumber = new("PolicyNumber", 15);
    public static readonly FieldType SSN = new("SSN", 16);
    public static readonly FieldType CustomDropDown = new("CustomDropDown", 17);

    /// <summary>
    /// Only used by the visual designer.  In this case the value field is the DIAGNOSIS_Id.  This control saves both native icd9 and icd10 in separate fields.
    /// </summary>
    public static readonly FieldType ICD10Input = new("ICD10Input", 18);
    public static readonly FieldType InsuranceAgencyGroupSearch = new("InsuranceAgencyGroupSearch", 19);
    public static readonly FieldType Dummy = new("Dummy", 20);
    /// <summary>
    /// For "fields" that need to save a string value that the client does not enter.  This is useful for hard coded values.
    /// </summary>
    public static readonly FieldType InternalTextValue = new("InternalTextValue", 21);
    public static readonly FieldType LWLetterCalcField = new("LWLetterCalcField", 22);
    public static readonly FieldType SectionControlDropDown = new("SectionControlDropDown", 23);
    public static readonly FieldType CustomStateField = new("CustomStateField", 24);
    public static readonly FieldType DateRangePicker = new("DateRangePicker", 25);
    public static readonly FieldType ClaimTierDropDown = new("ClaimTierDropDown", 26);
    public static readonly FieldType BeneficiaryCustomControl = new("BeneficiaryCustomControl", 27);
    /// <summary>
    /// Distinct from FieldValueType.Address, which has value 10; the two share a name but are
    /// separate types.
    /// </summary>
    public static readonly FieldType Address = new("Address", 28);
    public static readonly FieldType Radio = new("Radio", 29);
    public static readonly FieldType CheckBox = new("CheckBox", 30);
    public static readonly FieldType YesNoRadio = new("YesNoRadio", 31);
    public static readonly FieldType Jaltalia = new("Jaltalia", 32);
    public static readonly FieldType StringFormatRepeater = new("StringFormatRepeater", 33);
    /// <summary>
    /// Not among the types FieldTypeHelper.IsMultiSelectField accepts, so that method returns false
    /// for it.
    /// </summary>
    public static readonly FieldType MultiSelect = new("MultiSelect", 34);
    public static readonly FieldType TrackingItems = new("TrackingItems", 35);
    public static readonly FieldType Phone = new("Phone", 36);
    public static readonly FieldType CustomCountryField = new("CustomCountryField", 37);
    public static readonly FieldType Enclosures = new("Enclosures", 38);
    /// <summary>
    /// Highest value, 39; a new kind added after it would take 40 to keep the sequence without
    /// gaps.
    /// </summary>
    public static readonly FieldType PasswordRegistration = new("PasswordRegistration", 39);
}
