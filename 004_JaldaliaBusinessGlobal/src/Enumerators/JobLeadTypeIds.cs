namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Two lead types numbered from 1; the default value 0 is unnamed.
/// </summary>
public enum JobLeadTypeIds
{
    FastTrack = 1,
    External = 2
}
