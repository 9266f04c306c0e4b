/*
 * Priorities ascend with value, Low 1 to Urgent 4; Priority runs the other way.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum MessagePriority
{
    Low = 1,
    Medium = 2,
    High = 3,
    Urgent = 4
}
