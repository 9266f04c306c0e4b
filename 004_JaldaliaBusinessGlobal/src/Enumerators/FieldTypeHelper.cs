/*
 * Tells whether a FieldType belongs to a fixed list of five types, as an extension method.
 */
using System.Linq;

namespace Jaldalia.Business.Global.Enumerators;

public static class FieldTypeHelper
{
    private static readonly FieldType[] MultiSelectFields =
    [
        FieldType.Radio,
        FieldType.DropDownList,
        FieldType.ClaimTierDropDown,
        FieldType.CustomDropDown,
        FieldType.SectionControlDropDown,
    ];

    /// <summary>
    /// MultiSelect itself returns false.
    /// </summary>
    public static bool IsMultiSelectField(this FieldType type) => MultiSelectFields.Contains(type);
}
