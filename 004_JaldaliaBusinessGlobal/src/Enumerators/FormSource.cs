namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// There are no explicit values, so the first member is 0, Web is 1 and System is 2. The first member is
    /// also the default.
    /// </summary>
    public enum FormSource
    {
        Kofax,
        Web,
        System
    }
}
