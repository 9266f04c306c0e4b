/*
 * Two members whose names carry their own numeric values, 672 and 673.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum InsuranceAgencyLegalEntityIXNEZOCodes
{
    _672 = 672,
    _673 = 673
}
