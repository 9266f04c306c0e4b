/*
 * Active is 1 and Inactive 2; the default value 0 is neither.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum SponsorshipStatus
{
    Active = 1,
    Inactive = 2
}
