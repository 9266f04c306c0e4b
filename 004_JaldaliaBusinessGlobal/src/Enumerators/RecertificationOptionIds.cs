namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Recertification options run 1 to 8 without gaps; SupplementalAPS is 8, after its four specialty
/// variants at 4 to 7.
/// </summary>
public enum RecertificationOptionIds
{
    CDR = 1,
    NoResponse = 2,
    PTDMedRecert = 3,
    SupplementalAPSCardiology = 4,
    SupplementalAPSOrthopedicNeurology = 5,
    SupplementalAPSPsychologyPsychiatry = 6,
    SupplementalAPSVision = 7,
    SupplementalAPS = 8
}
