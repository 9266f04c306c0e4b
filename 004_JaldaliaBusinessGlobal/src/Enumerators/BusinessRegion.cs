/*
 * Lists the business regions as an Ardalis SmartEnum. Each region name is paired with a fixed
 * integer, so a region can be stored as a number and resolved back by its name or its value.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

public sealed class BusinessRegion : SmartEnum<BusinessRegion>
{
    /// <summary>
    /// Mock sits at -1 and None at 0. The real regions run from 1 to 12 without gaps, in the order
    /// they are declared.
    /// </summary>
    public static readonly BusinessRegion Mock = new("Mock", -1);
    public static readonly BusinessRegion None = new("None", 0);
    public static readonly BusinessRegion Claimant = new("Claimant", 1);
    public static readonly BusinessRegion ClaimantCarrierProduct = new("ClaimantCarrierProduct", 2);
    public static readonly BusinessRegion ClaimSet = new("ClaimSet", 3);
    public static readonly BusinessRegion ClaimSetPerson = new("ClaimSetPerson", 4);
    public static readonly BusinessRegion ClaimSetProduct = new("ClaimSetProduct", 5);
    public static readonly BusinessRegion ClaimSetProductCoverage = new("ClaimSetProductCoverage", 6);
    public static readonly BusinessRegion LifeWaiverProduct = new("LifeWaiverProduct", 7);
    public static readonly BusinessRegion LtdProduct = new("LtdProduct", 8);
    public static readonly BusinessRegion ClaimSetProductClaimantProductCoverage = new("ClaimSetProductClaimantProductCoverage", 9);
    public static readonly BusinessRegion Note = new("Note", 10);
    public static readonly BusinessRegion ClaimSetProductClaimantProduct = new("ClaimSetProductClaimantProduct", 11);
    public static readonly BusinessRegion Organization = new("Organization", 12);

    /// <summary>
    /// The constructor is public, so instances other than these static fields can be created
    /// elsewhere.
    /// </summary>
    public BusinessRegion(string name, int value)
        : base(name, value)
    {
    }
}
