/*
 * Describes a replacement tag, its values, and nested child tags grouped by key, so tags form a
 * tree.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Jaldalia.Business.Services.Models;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// JSON serialization goes through ConcreteTypeConverter, given ReplacementTagData as its
    /// concrete type.
    /// </summary>
    [JsonConverter(typeof(ConcreteTypeConverter<IReplacementTag, ReplacementTagData>))]
    public interface IReplacementTag
    {
        string Tag { get; set; }

        ICollection<string> Values { get; set; }

        IDictionary<string, IReadOnlyCollection<IReplacementTag>> Children { get; set; }
    }
}
