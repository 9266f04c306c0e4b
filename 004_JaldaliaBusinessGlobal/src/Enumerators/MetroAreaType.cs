/*
 * Metro is 0, so a default metro area type reads as Metro.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum MetroAreaType
{
    Metro = 0,
    MetroHeader = 1,
    Division = 2
}
