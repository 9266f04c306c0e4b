using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

/// <summary>
/// Enumerates the roles a person can hold within a claim set as an Ardalis SmartEnum, with Unknown
/// at 0.
/// </summary>
public sealed class ClaimSetPersonTypes : SmartEnum<ClaimSetPersonTypes>
{
    public static readonly ClaimSetPersonTypes Unknown = new("Unknown", 0);
    public static readonly ClaimSetPersonTypes Insured = new("Insured", 1);
    public static readonly ClaimSetPersonTypes Dependent = new("Dependent", 2);
    public static readonly ClaimSetPersonTypes ReportedBy = new("ReportedBy", 3);
    public static readonly ClaimSetPersonTypes Contact = new("Contact", 4);

    /// <summary>
    /// The constructor is private, so these five static fields are the only instances.
    /// </summary>
    private ClaimSetPersonTypes(string name, int value)
        : base(name, value)
    {
    }
}
