/*
 * Five search sources at 1 to 5; the default value 0 names none.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum SearchSource
{
    GoogleMod = 1,
    GTJ = 2,
    RSS = 3,
    WebMD = 4,
    GoogleBase = 5
}
