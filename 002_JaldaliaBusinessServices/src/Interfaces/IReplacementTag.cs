using System.Collections.Generic;

namespace Jaldalia.Business.Services.Interfaces
{
    /// <summary>
    /// A replacement tag can have several values and nested child tag groups keyed by name, forming
    /// a tree.
    /// </summary>
    public interface IReplacementTag
    {
        string Tag { get; set; }

        ICollection<string> Values { get; set; }

        IDictionary<string, IReadOnlyCollection<IReplacementTag>> Children { get; set; }
    }
}
