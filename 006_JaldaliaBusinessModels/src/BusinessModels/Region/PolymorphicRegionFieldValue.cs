/*
 * Stores a region field's value as one string and exposes it through typed properties. The field
 * type is kept as a FieldType, and JSON carries it only as its id. The type's name picks
 * FieldValueType, and that value type decides whether each typed setter writes, so the field type
 * must be set before typed values are assigned. Getters parse Value on each read, and the address
 * value lives in its own object.
 */
using System;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Utilities.Extensions;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Region;

public class PolymorphicRegionFieldValue
{
    /// <summary>
    /// YesNoRadio and CheckBox both map to Boolean, and any name not listed falls back to String.
    /// </summary>
    [JsonIgnore]
    public FieldValueType FieldValueType => FieldTypeName switch
    {
        "NumericTextBox" => FieldValueType.Integer,
        "MoneyTextBox" => FieldValueType.Decimal,
        "DateRangePicker" => FieldValueType.Date,
        "DatePicker" => FieldValueType.DateTime,
        "Address" => FieldValueType.Address,
        "YesNoRadio" => FieldValueType.Boolean,
        "CheckBox" => FieldValueType.Boolean,
        _ => FieldValueType.String,
    };

    [JsonIgnore]
    private FieldType _fieldType = FieldType.TextBox;
    public int FieldTypeId { get => _fieldType.Value; set => _fieldType = FieldType.FromValue(value); }
    [JsonIgnore]
    public string FieldTypeName { get => _fieldType.Name; set => _fieldType = FieldType.FromName(value); }
    public string Value { get; set; }
    /// <summary>
    /// Setters write only when FieldValueType.Name matches their type and otherwise leave Value
    /// unchanged. Assigning null to a matching type stores an empty string, since a null nullable
    /// prints as empty.
    /// </summary>
    public int? IntValue { get => Value?.ToNullableInt(null); set { Value = FieldValueType.Name == "Integer" ? value.ToString() : Value; } }
    public float? FloatValue { get => Value?.ToNullableFloat(null); set { Value = FieldValueType.Name == "Float" ? value.ToString() : Value; } }
    public double? DoubleValue { get => Value?.ToNullableDouble(null); set { Value = FieldValueType.Name == "Double" ? value.ToString() : Value; } }
    public decimal? DecimalValue { get => Value?.ToNullableDecimal(null); set { Value = FieldValueType.Name == "Decimal" ? value.ToString() : Value; } }
    public long? LongValue { get => Value?.ToNullableLong(null); set { Value = FieldValueType.Name == "Long" ? value.ToString() : Value; } }
    /// <summary>
    /// Stores true as "Yes", and stores both false and null as "No".
    /// </summary>
    public bool? BoolValue { get => Value?.ToNullableBool(); set { Value = FieldValueType.Name == "Boolean" ? (value == true ? "Yes" : "No") : Value; } }
    public DateTime? DateTimeValue
    {
        // Parses only for the Date or DateTime types, using current culture rules; a null or
        // unparsable Value gives null.
        get => FieldValueType.Name switch
        {
            "Date" or "DateTime" => DateTime.TryParse(Value, out var parsedValue) ? parsedValue : null,
            _ => null
        };
        // Date is written in the culture's short date pattern and DateTime in its general
        // long-time pattern; a null value clears Value.
        set => Value = FieldValueType.Name switch
        {
            "Date" => value?.ToString("d"),
            "DateTime" => value?.ToString("G"),
            _ => Value
        };
    }

    /// <summary>
    /// Created on first read, so the getter never returns null.
    /// </summary>
    public RegionAddressField RegionAddressValue { get => _regionAddressValue ?? (_regionAddressValue = new RegionAddressField()); set => _regionAddressValue = value; }
    private RegionAddressField _regionAddressValue;
}
