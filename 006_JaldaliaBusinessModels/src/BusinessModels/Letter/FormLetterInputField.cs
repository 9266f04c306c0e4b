namespace Jaldalia.Business.Models.BusinessModels.Letter;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using Global.Enumerators;
using Global.Extensions;
using ResponseModels;
using Utilities.Extensions;
using Services.Interfaces;
using ComponentModels;

/// <summary>
///     Input Field Class.
/// </summary>
public class FormLetterInputField : FormLetterInputFieldBase, IDisposable
{
    /// <summary>
    ///     Decimal Storage
    /// </summary>
    private decimal? _decValue;

    /// <summary>
    ///     Integer Storage
    /// </summary>
    private int? _intValue;

    /// <summary>
    ///     String Storage
    /// </summary>
    private string _strValue;

    /// <summary>
    ///     Date Storage
    /// </summary>
    private DateTime? _dateValue;

    /// <summary>
    ///     Bool Storage
    /// </summary>
    private bool? _boolValue;

    /// <summary>
    /// Each entry in Values becomes one radio option; null when Values is null.
    /// </summary>
    public IEnumerable<ILabelValue>? RadioValues => Values?.Select(s => new RadioValue(s));

    /// <summary>
    ///     Drop Down Items.
    /// </summary>
    [JsonIgnore]
    public List<DropDownItem> Items { get; set; } = new();

    /// <summary>
    /// Raised by repeater child fields so a change inside a repeater row reaches the owning field's
    /// listeners.
    /// </summary>
    [JsonIgnore]
    public Action ChildValueChangedAction { get; set; }

    /// <summary>
    /// Raised after any typed value or drop-down item changes, together with
    /// ChildValueChangedAction.
    /// </summary>
    [JsonIgnore]
    public Action ValueChangedAction { get; set; }

    /// <summary>
    ///     Gets or sets the repeater values.
    /// </summary>
    /// 
    /// <value>
    ///     The repeater values.
    /// </value>
    [JsonIgnore]
    public List<FormLetterInputField[]> RepeaterValues { get; set; } = new();

    /// <summary>
    ///     Gets or sets the decimal value.
    /// </summary>
    [JsonIgnore]
    public decimal? DecValue
    {
        get => _decValue;
        // Every typed setter goes through Set, so assigning even the same value still raises the
        // change actions.
        set => Set(ref _decValue, value);
    }


    /// <summary>
    ///     Gets or sets the int value.
    /// </summary>
    [JsonIgnore]
    public int? IntValue
    {
        get => _intValue;
        set => Set(ref _intValue, value);
    }


    /// <summary>
    ///     Gets or sets the string value.
    /// </summary>
    [JsonIgnore]
    public string StrValue
    {
        get => _strValue;
        set => Set(ref _strValue, value);
    }

    /// <summary>
    ///     Gets or sets the datetime value.
    /// </summary>
    [JsonIgnore]
    public DateTime? DateValue
    {
        get => _dateValue;
        set => Set(ref _dateValue, value);
    }

    /// <summary>
    ///     Gets or sets the is child selected.
    /// </summary>
    [JsonIgnore]
    public bool IsChildSelected { get; set; }

    /// <summary>
    ///     Gets or sets the bool value
    /// </summary>
    [JsonIgnore]
    public bool? BoolValue
    {
        get => _boolValue;
        set => Set(ref _boolValue, value);
    }


    /// <summary>
    ///     Gets or sets the sort order.
    /// </summary>
    /// 
    /// <value>
    ///     The sort order.
    /// </value>
    public int SortOrder { get; set; }

    /// <summary>
    ///     Determines whether this instance is valid.
    /// </summary>
    /// 
    /// <returns>
    ///     <c>true</c> if this instance is valid; otherwise, <c>false</c>.
    /// </returns>
    public bool IsValid()
    {
        // Valid means the current value has content and, when that value keys a list in Children,
        // every child field is valid too.
        var value = GetValue();
        if (!value.HasContent()) return false;

        // A value with no entry in Children counts as valid without further checks.
        return Children.TryGetValue(value, out var child)
            ? child.All(a => a.IsValid())
            : true;
    }

    /// <summary>
    ///     Gets the request for this instance.
    /// </summary>
    /// 
    /// <returns>
    ///     A Dictionary&lt;int, Tuple&lt;bool, string&gt;&gt;
    /// </returns>
    public Dictionary<int, Tuple<bool, string>> GetRequest()
    {
        var request = new Dictionary<int, Tuple<bool, string>>();
        var value = GetValue();
        // Child requests are added first; Dictionary.Add throws if two children, or a child and
        // this field, share a TemplateReplacementId.
        if (IsChildSelected)
        {
            foreach (var req in Children.SelectMany(x => x.Value).SelectMany(a => a.GetRequest()).ToList())
            {
                request.Add(req.Key, req.Value);
            }
        }

        // The flag marks whether the replacement has a non-empty value, so an empty field is still
        // sent with false.
        var hasValue = !string.IsNullOrEmpty(value);

        request.Add(TemplateReplacementId, new Tuple<bool, string>(hasValue, value));
        return request;
    }

    /// <summary>
    ///     Loads the items.
    /// </summary>
    public void LoadItems()
    {
        // Items are built only once; later changes to Values are not picked up while Items has
        // entries.
        if (Items.Any()) return;
        if (Values?.Any() == true)
            Items.AddRange(Values.Select(a =>
            {
                var item = new DropDownItem { Id = a, Value = a };
                // Selecting an item raises this field's change actions, and Dispose later unhooks
                // the same handler.
                item.ValueChangedAction += InvokeAction;
                return item;
            }));
    }

    /// <summary>
    ///     Gets the value.
    /// </summary>
    /// 
    /// <param name="index">
    ///     Zero-based index of the.
    /// </param>
    /// 
    /// <returns>
    ///     The value.
    /// </returns>
    public string GetValue(int? index = -1)
    {
        // FieldTypeId is parsed by its numeric text, so a number outside FieldTypeIds still parses
        // and falls to the default branch.
        var type = (FieldTypeIds)Enum.Parse(typeof(FieldTypeIds), $"{FieldTypeId}");

        string value = null;

        switch (type)
        {
            case FieldTypeIds.Decimal:
                value = DecValue?.ToString();
                break;
            case FieldTypeIds.Date:
                // Short date pattern of the current culture, so the text differs between cultures.
                value = DateValue?.ToString("d");
                break;
            case FieldTypeIds.Currency:
                // Currency format also follows the current culture, e.g. 1234.5 prints as
                // $1,234.50 under en-US.
                value = DecValue?.ToString("C");
                break;
            case FieldTypeIds.CheckBox:
                {
                    // A null BoolValue is read as unchecked, so a checkbox always yields "1" or
                    // "0" and never null.
                    value = BoolValue.GetValueOrDefault() ? "1" : "0";
                    break;
                }
            case FieldTypeIds.CheckBoxExpression:
                // Each "(...)" group in Expression is a format applied once per "|"-separated part
                // of StrValue and joined, e.g. Expression "Ages: ({0}, )" with StrValue "3|5"
                // gives "Ages: 3, 5, ".
                if (StrValue.HasContent())
                    value = Regex.Replace(Expression, @"\((.*?)\)", match => string.Join("", StrValue.Split('|').Select(s => string.Format(match.Groups[1].Value, s))));
                break;
            case FieldTypeIds.RadioExpression:
                if (StrValue.HasContent())
                    value = Regex.Replace(Expression, @"\((.*?)\)", match => string.Join("", StrValue.Split('|').Select(s => string.Format(match.Groups[1].Value, s))));
                break;
            case FieldTypeIds.Repeater:
                // With an index, a single row is formatted with no completeness check; an index
                // past the end throws.
                if (index > -1)
                    value = string.Format(StringFormatExpression, RepeaterValues[index.Value].Select(s => s.GetValue()).ToArray());
                else if (RepeaterValues.All(repeaterValue => repeaterValue.All(input => input.GetValue().HasContent())) && StringFormatExpression.HasContent())
                {
                    List<string> formattedRows = new();
                    foreach (FormLetterInputField[] row in RepeaterValues)
                    {
                        List<string> rowValues = row.Select(r => r.GetValue())
                            .ToList();

                        string formattedRow = string.Format(StringFormatExpression, rowValues.ToArray());
                        formattedRows.Add(formattedRow);
                    }

                    // Rows are joined with "|", the same separator the expression types split
                    // StrValue on.
                    value = string.Join("|", formattedRows);
                }

                break;
            case FieldTypeIds.RadioButton:
            case FieldTypeIds.DropDown:
                // Selected item ids are joined with commas, so no selection gives an empty string
                // rather than null.
                value = string.Join(',', Items.Where(w => w.IsSelected.GetValueOrDefault()).Select(s => s.Id));
                break;
            default:
                value = StrValue;
                break;
        }

        return value;
    }

    /// <summary>
    ///     Resets the values.
    /// </summary>
    public void ResetValues()
    {
        // Reset leaves non-null defaults, so a date field reads as filled with the current date
        // after a reset.
        DecValue = default(decimal);
        IntValue = 0;
        StrValue = string.Empty;
        DateValue = DateTime.Now;
        BoolValue = false;
        // A fresh list replaces the rows; handlers in old rows still point at this field.
        RepeaterValues = new();
    }

    /// <summary>
    ///     Sets.
    /// </summary>
    private void Set<T>(ref T value, T newValue)
    {
        value = newValue;
        // The store comes before the notify so listeners read the new value.
        InvokeAction();
    }

    private void InvokeAction()
    {
        ValueChangedAction?.Invoke();
        ChildValueChangedAction?.Invoke();
    }

    public void AddRepeaterValue()
    {
        // Every new row gets its own JSON copy of the ExpressionFields templates, so rows never
        // share field instances.
        var inputs = ExpressionFields.Select(s => s.JsonClone<FormLetterInputFieldBase, FormLetterInputField>()).ToArray();
        foreach (FormLetterInputField input in inputs)
        {
            input.ChildValueChangedAction = InvokeAction;
        }

        RepeaterValues.Add(inputs);
    }

    public void DeleteRepeaterValue(int index)
    {
        // Throws ArgumentOutOfRangeException when index is outside the rows.
        RepeaterValues.RemoveAt(index);
    }

    public void Dispose()
    {
        // Unhooks this field from every drop-down item so the items no longer keep it reachable.
        Items.ForEach(a =>
        {
            if (a?.ValueChangedAction != null) a.ValueChangedAction -= InvokeAction;
        });
        Items.Clear();
        // ChildValueChangedAction is not cleared here.
        ValueChangedAction = null;
    }
}
