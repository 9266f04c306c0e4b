/*
 * Lists the kinds of value a field can hold as SmartEnum instances numbered 0 to 10 with no gaps.
 * The private constructor keeps the set to the eleven static fields declared here, and each name
 * string matches its field identifier.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Types of values stored in the FormFieldType table
/// </summary>
public sealed class FieldValueType : SmartEnum<FieldValueType>
{
    private FieldValueType(string name, int value) : base(name, value)
    {

    }
    public static readonly FieldValueType String = new FieldValueType("String", 0);
    public static readonly FieldValueType Character = new FieldValueType("Character", 1);
    public static readonly FieldValueType Boolean = new FieldValueType("Boolean", 2);
    public static readonly FieldValueType Integer = new FieldValueType("Integer", 3);
    public static readonly FieldValueType Long = new FieldValueType("Long", 4);
    public static readonly FieldValueType Float = new FieldValueType("Float", 5);
    public static readonly FieldValueType Double = new FieldValueType("Double", 6);
    public static readonly FieldValueType Decimal = new FieldValueType("Decimal", 7);
    public static readonly FieldValueType Date = new FieldValueType("Date", 8);
    public static readonly FieldValueType DateTime = new FieldValueType("DateTime", 9);
    /// <summary>
    /// FieldType also has an Address entry, with value 28; the two are separate types, so one
    /// cannot stand in for the other.
    /// </summary>
    public static readonly FieldValueType Address = new FieldValueType("Address", 10);
}
