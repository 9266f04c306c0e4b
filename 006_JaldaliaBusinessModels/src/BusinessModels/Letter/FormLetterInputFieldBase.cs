/*
 * Describes one input field of a form letter: its position, replacement key, label, tooltip,
 * expression, format string, allowed values and nested fields.
 */
using System;
using System.Collections.Generic;

namespace Jaldalia.Business.Models.BusinessModels.Letter;

public class FormLetterInputFieldBase
{
    public int Index { get; set; }
    public int TemplateReplacementId { get; set; }
    public int FieldTypeId { get; set; }    
    public string ReplacementKey { get; set; }
    public string Label { get; set; }
    public string ToolTip { get; set; }
    public string Expression { get; set; }
    public string StringFormatExpression { get; set; }
    public IEnumerable<string> Values { get; set; }
    /// <summary>
    /// Starts as an empty dictionary so children can be added at once, while Values and
    /// ExpressionFields stay null until they are assigned.
    /// </summary>
    public Dictionary<string, IEnumerable<FormLetterInputField>> Children { get; set; } = new Dictionary<string, IEnumerable<FormLetterInputField>>();
    public List<FormLetterInputFieldBase> ExpressionFields { get; set; }
}
