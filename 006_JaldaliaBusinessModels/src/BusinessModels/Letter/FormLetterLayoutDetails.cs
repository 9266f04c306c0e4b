namespace Jaldalia.Business.Models.BusinessModels.Letter;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Global.Enumerators;

/// <summary>
///     Form Letter Layout Details
/// </summary>
public class FormLetterLayoutDetails
{
    /// <summary>
    ///     Required Storage
    /// </summary>
    private bool _required;

    /// <summary>
    ///     Gets or sets the responses.
    /// </summary>
    [JsonIgnore]
    private Dictionary<int, Tuple<bool, string>> Responses { get; set; } = new();

    /// <summary>
    /// Fields starts out empty rather than null, so validation can run before anything is assigned.
    /// </summary>
    public FormLetterLayoutDetails()
    {
        Fields = new List<FormLetterInputField>();
    }

    /// <summary>
    ///     Gets or sets the identifier.
    /// </summary>
    /// 
    /// <value>
    ///     The identifier.
    /// </value>
    public int Id { get; set; }

    /// <summary>
    ///     Gets or sets the label.
    /// </summary>
    /// 
    /// <value>
    ///     The label.
    /// </value>
    public string Label { get; set; }

    /// <summary>
    ///     Gets or sets the fields.
    /// </summary>
    public List<FormLetterInputField> Fields { get; set; }

    /// <summary>
    ///     Gets or sets the is selected.
    /// </summary>
    /// <value>
    ///     The is selected.
    /// </value>
    public bool IsSelected { get; set; }

    /// <summary>
    ///     Gets or sets the required.
    /// </summary>
    public bool Required
    {
        get => _required;
        // A required section is forced selected; clearing Required later leaves IsSelected set.
        set
        {
            _required = value;
            if (_required) IsSelected = true;
        }
    }

    /// <summary>
    ///     Alls the fields have values.
    /// </summary>
    /// 
    /// <returns>
    ///     <c>true</c> if all fields have values; otherwise, <c>false</c>.
    /// </returns>
    public bool AllFieldsHaveValues()
    {
        return Fields.All(a => a.IsValid());
    }

    /// <summary>
    ///     Determines whether this instance is valid.
    /// </summary>
    /// 
    /// <returns>
    ///     <c>true</c> if this instance is valid; otherwise, <c>false</c>.
    /// </returns>
    public bool IsValid()
    {
        // A required section must be selected to be valid.
        if (Required)
        {
            if (!IsSelected) return false;

            // A required section made only of checkboxes also needs at least one box ticked; an
            // empty Fields list passes All and then fails Any.
            if (Fields.All(f => f.FieldTypeId == (int)FieldType.CheckBox))
                return Fields.Any(v => v.BoolValue.GetValueOrDefault()) && AllFieldsHaveValues();
        }

        // An unselected optional section is always valid; a selected one needs every field valid.
        return (!IsSelected || (IsSelected && AllFieldsHaveValues()));
    }

    /// <summary>
    ///     Gets the processed responses
    /// </summary>
    /// 
    /// <returns>
    ///     A Dictionary&lt;int, Tuple&lt;bool, string&gt;&gt;
    /// </returns>
    public Dictionary<int, Tuple<bool, string>> GetResponses()
    {
        // Later fields overwrite earlier ones that share a replacement id, unlike GetRequest which
        // throws on duplicates.
        var responses = new Dictionary<int, Tuple<bool, string>>();

        if (Fields != null)
        {
            foreach (FormLetterInputField letterInputField in Fields.Where(a => a != null))
            {
                foreach (var response in letterInputField.GetRequest())
                {
                    responses[response.Key] = response.Value;
                }
            }
        }

        return responses;
    }
}
