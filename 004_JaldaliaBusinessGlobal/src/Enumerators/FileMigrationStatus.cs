namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Gives file migration states spaced values from 100 to 500; the members are not in numeric
    /// order, since 302 comes before 301.
    /// </summary>
    public enum FileMigrationStatus
    {
        Pending = 100,
        InProgress = 102,
        CopiedToDestination = 201,
        FileFoundInDestination = 302,
        MovedToDestination = 301,
        FileNotFound = 404,
        FileDeleted = 410,
        Error = 500
    }
}
