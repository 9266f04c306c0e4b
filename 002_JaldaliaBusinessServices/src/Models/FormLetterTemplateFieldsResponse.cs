using System.Collections.Generic;
using Jaldalia.Business.Services.Interfaces;

namespace Jaldalia.Business.Services.Models;

/// <summary>
/// Fields available to a form letter, split into top-level tags and per-section layouts.
/// </summary>
public class FormLetterTemplateFieldsResponse
{
    public IReadOnlyCollection<IReplacementTag> RootFields { get; set; }
    public IReadOnlyList<IFormLetterLayout> Sections { get; set; }
}

/// <summary>
/// Reads a JSON value of an interface type as TConcrete, since System.Text.Json cannot create an
/// interface; writes the value as its own type.
/// </summary>
internal sealed class ConcreteTypeConverter<TInterface, TConcrete> : System.Text.Json.Serialization.JsonConverter<TInterface>
    where TConcrete : TInterface
{
    public override TInterface? Read(ref System.Text.Json.Utf8JsonReader reader, Type typeToConvert, System.Text.Json.JsonSerializerOptions options)
        => System.Text.Json.JsonSerializer.Deserialize<TConcrete>(ref reader, options);

    public override void Write(System.Text.Json.Utf8JsonWriter writer, TInterface value, System.Text.Json.JsonSerializerOptions options)
        => System.Text.Json.JsonSerializer.Serialize(writer, value, value!.GetType(), options);
}

/// <summary>The replacement tag a deserialized response holds.</summary>
internal sealed class ReplacementTagData : IReplacementTag
{
    public string Tag { get; set; } = "";
    public ICollection<string> Values { get; set; } = new List<string>();
    public IDictionary<string, IReadOnlyCollection<IReplacementTag>> Children { get; set; } = new Dictionary<string, IReadOnlyCollection<IReplacementTag>>();
}

/// <summary>The form letter section a deserialized response holds.</summary>
internal sealed class FormLetterLayoutData : IFormLetterLayout
{
    public int Id { get; set; }
    public string Label { get; set; } = "";
    public int SortOrder { get; set; }
    public bool Required { get; set; }
    public IReadOnlyCollection<IReplacementTag> Fields { get; set; } = new List<IReplacementTag>();
}
