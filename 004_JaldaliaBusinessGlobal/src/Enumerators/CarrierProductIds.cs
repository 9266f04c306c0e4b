/*
 * Names the carrier products as an Ardalis SmartEnum and gives each one a fixed integer
 * identifier. The base class can resolve an identifier by its name or its value, so the numbers
 * here act as stable product keys wherever they are stored or compared.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

public sealed class CarrierProductIds : SmartEnum<CarrierProductIds>
{
    /// <summary>
    /// All is -1 and no member has the value 0. A zero therefore matches no entry here, unlike
    /// Applications and BusinessRegion, which each define a 0 member.
    /// </summary>
    public static readonly CarrierProductIds All = new("All", -1);
    public static readonly CarrierProductIds CareerServicesTools = new("CareerServicesTools", 1);
    public static readonly CarrierProductIds TransitionalServicesTools = new("TransitionalServicesTools", 2);
    public static readonly CarrierProductIds LifeWaiver = new("LifeWaiver", 3);
    public static readonly CarrierProductIds OccupationalMatchingTools = new("OccupationalMatchingTools", 4);
    public static readonly CarrierProductIds LongTermDisability = new("LongTermDisability", 5);
    public static readonly CarrierProductIds Pension = new("Pension", 6);
    public static readonly CarrierProductIds MonthlyAnnuityPremium = new("MonthlyAnnuityPremium", 7);
    public static readonly CarrierProductIds MemberAssignedLiving = new("MemberAssignedLiving", 8);
    public static readonly CarrierProductIds LifetimeSecurity = new("LifetimeSecurity", 9);
    public static readonly CarrierProductIds Annuity = new("Annuity", 10);
    public static readonly CarrierProductIds HousingAssistance = new("HousingAssistance", 11);
    public static readonly CarrierProductIds SpecialRetirement = new("SpecialRetirement", 12);
    public static readonly CarrierProductIds OptionalLongTermDisability = new("OptionalLongTermDisability", 13);
    public static readonly CarrierProductIds Imaging = new("Imaging", 14);
    public static readonly CarrierProductIds Validator = new("Validator", 15);
    public static readonly CarrierProductIds ExtendedClaims = new("ExtendedClaims", 16);
    public static readonly CarrierProductIds LifeAndAnnuity = new("LifeAndAnnuity", 17);
    public static readonly CarrierProductIds Settlement = new("Settlement", 18);
    /// <summary>
    /// The product values run from 1 to 19 without gaps, so this is the highest value in use.
    /// </summary>
    public static readonly CarrierProductIds LtdCore = new("LtdCore", 19);
    
    /// <summary>
    /// The constructor is public, so code outside this class can create values that are not among
    /// the static fields.
    /// </summary>
    public CarrierProductIds(string name, int value)
        : base(name, value)
    {
    }
}
