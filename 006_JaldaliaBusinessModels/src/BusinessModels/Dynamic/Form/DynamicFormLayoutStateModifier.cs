/*
 * Rules that pair a source layout and a source value with a target layout and a numbered state
 * modification. Field names for both ends are carried alongside the ids. The change-type enum goes
 * through JsonStringEnumConverter, and its last four members also carry Description and Display
 * names.
 */
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

/// <summary>
/// Serialized by name, so renaming a member breaks stored JSON. The state a rule applies to its
/// target is the numbered StateModification.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum DynamicFormChangeType
{
    /// <summary>
    /// None is 0, the value of an unset field. The later members follow as 1 onward in declaration
    /// order, though JSON carries the names.
    /// </summary>
    None,
    MakeVisible,
    MakeInvisible,
    MakeRequired,
    RemoveRequired,

    [Description("defaultValueSet")]
    [Display(Name = "DefaultValueSet")]
    DefaultValueSet,

    [Description("stateModifiersAdded")]
    [Display(Name = "StateModifiersAdded")]
    StateModifiersAdded,

    [Description("stateModifiersRemoved")]
    [Display(Name = "StateModifiersRemoved")]
    StateModifiersRemoved,

    [Description("toggleJustification")]
    [Display(Name = "ToggleJustification")]
    ToggleJustification
}

public class DynamicFormLayoutStateModifier : IDynamicFormComponent
{
    public int Id { get; set; }

    public int SourceDynamicFormLayoutId { get; set; }

    public string? SourceFieldValue { get; set; }

    public int TargetDynamicFormLayoutId { get; set; }

    public int TargetFieldStateModificationId { get; set; }

    /// <summary>
    /// Resolved against the StateModification enum, not DynamicFormChangeType. For an id with no
    /// member there, Enum.GetName returns null.
    /// </summary>
    public string TargetFieldStateModification => Enum.GetName(typeof(StateModification), TargetFieldStateModificationId)!;

    public string? SourceDynamicFormFieldName { get; set; }

    public string? SourceDocumentFieldName { get; set; }

    public string? SourceDynamicFormFieldKofaxFieldName { get; set; }

    public string? TargetDynamicFormFieldName { get; set; }

    public string? TargetDocumentFieldName { get; set; }

    public string? TargetDynamicFormFieldKofaxFieldName { get; set; }

    public int? DynamicFormId { get; set; }
}
