/*
 * Describes one section of a form letter, with its order, whether it is required, and its
 * replacement tags.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces;

/// <summary>
/// JSON serialization goes through ConcreteTypeConverter, given FormLetterLayoutData as its
/// concrete type.
/// </summary>
[JsonConverter(typeof(ConcreteTypeConverter<IFormLetterLayout, FormLetterLayoutData>))]
public interface IFormLetterLayout
{
    int Id { get; set; }
    string Label { get; set; }
    int SortOrder { get; set; }
    bool Required { get; set; }

    IReadOnlyCollection<IReplacementTag> Fields { get; set; }
}
