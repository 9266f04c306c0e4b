/*
 * Relation kinds numbered 1 to 3, with NotUsed as an explicit value.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum SourceRelation
{
    Direct = 1,
    Crosswalk = 2,
    NotUsed = 3
}
