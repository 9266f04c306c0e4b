/*
 * High is 1 and Low 3, so sorting ascending by value puts High first.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum Priority
{
    High = 1,
    Normal = 2,
    Low = 3
}
