/*
 * Strategy values are 1, 4 and 5; the numbers 2 and 3 have no name.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum SearchStrategyType
{
    GoogleSearchAppliance = 1,
    Lucene = 4,
    Indeed = 5
}
