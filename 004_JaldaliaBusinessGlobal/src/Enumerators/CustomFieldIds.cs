namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Pins five custom field identifiers to the fixed integers 66 through 70.
    /// </summary>
    public enum CustomFieldIds
    {
        CustomField1 = 66,
        CustomField2 = 67,
        CustomField3 = 68,
        CustomField4 = 69,
        CustomField5 = 70,
    }
}
