namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Spaces employer roles at 1, 10, 100 and int.MaxValue, so Admin is numerically the highest.
    /// </summary>
    public enum EmployerRole
    {
        Admin = int.MaxValue, //2147483647,
        User = 10,
        Mentor = 1,
        EmployerLite = 100,
    }
}
