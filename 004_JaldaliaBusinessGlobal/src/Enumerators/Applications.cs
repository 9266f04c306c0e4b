/*
 * Defines the fixed set of application identifiers as an Ardalis SmartEnum. Each entry carries a
 * name and an integer value, and the base class lets code find an entry by either one.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

public sealed class Applications : SmartEnum<Applications>
{
    /// <summary>
    /// All uses -1 and Unknown uses 0, which keeps both apart from the applications themselves,
    /// numbered 1 through 12.
    /// </summary>
    public static readonly Applications All = new("All", -1);
    public static readonly Applications Unknown = new("Unknown", 0);
    public static readonly Applications Caseworker = new("Caseworker", 1);
    public static readonly Applications Claimant = new("Claimant", 2);
    public static readonly Applications Community = new("Community", 3);
    public static readonly Applications Customer = new("Customer", 4);
    public static readonly Applications Form = new("Form", 5);
    public static readonly Applications InsuranceAdmin = new("InsuranceAdmin", 6);
    public static readonly Applications Validator = new("Validator", 7);
    public static readonly Applications Cronus = new("Cronus", 8);
    public static readonly Applications Heartbeat = new("Heartbeat", 9);
    public static readonly Applications AdministrationPortal = new("AdministrationPortal", 10);
    public static readonly Applications Employer = new("Employer", 11);
    public static readonly Applications Examiner = new("Examiner", 12);

    /// <summary>
    /// The constructor is public, so code elsewhere can create instances beyond the static fields
    /// listed here.
    /// </summary>
    public Applications(string name, int value)
        : base(name, value)
    {
    }
}
