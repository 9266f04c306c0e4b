/*
 * Severity rises with value: Green 1, Yellow 2, Red 3.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum Severity
{
    Green = 1,
    Yellow = 2,
    Red = 3
}
