/*
 * Trackable pages, with a single member numbered 1.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum TrackPagesIds
    {
        ViewCLaimantDetails = 1
    }
}
