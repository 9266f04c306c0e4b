/*
 * Implements IReplacementTag as a tag name, a set of values and a map from keys to read-only child
 * tag collections. Every constructor starts Children empty, and Values is a HashSet, so a repeated
 * value is kept only once.
 */
namespace Jaldalia.Business.Models.BusinessModels

{
    public class ReplacementTag : Jaldalia.Business.Services.Interfaces.IReplacementTag
    {
        public ReplacementTag(string tag)
        {
            Tag = tag;
            Values = new HashSet<string>();
            Children = new Dictionary<string, IReadOnlyCollection<Services.Interfaces.IReplacementTag>>();
        }
        public ReplacementTag(string tag, string value)
        {
            Tag = tag;
            // A null value is stored as one null entry, because HashSet allows null.
            Values = new HashSet<string>() { value };
            Children = new Dictionary<string, IReadOnlyCollection<Services.Interfaces.IReplacementTag>>();
        }

        public ReplacementTag(string tag, IEnumerable<string> values)
        {
            Tag = tag;
            // A null sequence makes the HashSet constructor throw.
            Values = new HashSet<string>(values);
            Children = new Dictionary<string, IReadOnlyCollection<Services.Interfaces.IReplacementTag>>();
        }

        public string Tag { get; set; }
        public ICollection<string> Values { get; set; }

        public IDictionary<string, IReadOnlyCollection<Services.Interfaces.IReplacementTag>> Children { get; set; }
    }
}
