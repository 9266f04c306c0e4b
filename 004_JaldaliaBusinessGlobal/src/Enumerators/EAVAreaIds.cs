namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps four EAV area scopes, from National to Radius, to the integers 1 through 4.
    /// </summary>
    public enum EAVAreaIds
    {
        National = 1,
        State = 2,
        County = 3,
        Radius = 4,
    }
}
