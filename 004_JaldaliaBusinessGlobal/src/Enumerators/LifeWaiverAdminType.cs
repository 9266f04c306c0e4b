namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Two admin roles at 1 and 2; the default value 0 is neither.
/// </summary>
public enum LifeWaiverAdminType
{
    QaTeamMember = 1,
    Trainee = 2
}
