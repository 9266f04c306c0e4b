/*
 * Full-time and part-time at 1 and 2; the default value 0 is neither.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum PlacementTypes
{
    FullTime = 1,
    PartTime = 2
}
