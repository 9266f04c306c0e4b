/*
 * Values rise with payments per year, but Quarterly is 3 and Monthly 4, not 4 and 12.
 */
using System.Diagnostics.CodeAnalysis;

namespace Jaldalia.Business.Global.Enumerators;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public enum PremiumModes
{
    Annual = 1,
    SemiAnnual = 2,
    Quarterly = 3,
    Monthly = 4
}
