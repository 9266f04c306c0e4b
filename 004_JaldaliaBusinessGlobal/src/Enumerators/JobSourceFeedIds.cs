namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Same numbers as JobFeedSourceIds, but value 1 is named FastTrack here.
/// </summary>
public enum JobSourceFeedIds
{
    FastTrack = 1,
    JobG8 = 2,
    Indeed = 3
}
