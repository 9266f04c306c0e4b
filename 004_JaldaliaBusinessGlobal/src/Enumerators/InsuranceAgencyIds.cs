/*
 * Maps insurance agency names to integer ids as SmartEnum instances, so a stored id or name
 * becomes a typed value through FromValue or FromName. The 54 entries run from -1 to 62 but are
 * not consecutive. Besides 54 and 57, the ids 25, 26, 36, 37, 42, 43 and 44 have no entry, and
 * FromValue throws for any id not listed. Several names differ only by a suffix such as Corp, LW,
 * ADA or Canada, and each of those is its own id.
 */
using Ardalis.SmartEnum;

namespace Jaldalia.Business.Global.Enumerators;

public sealed class InsuranceAgencyIds : SmartEnum<InsuranceAgencyIds>
{
    /// <summary>
    /// Public, unlike the FieldType constructor, so other code can build an instance; such an
    /// instance is not one of the static fields, so List, FromName and FromValue never return it.
    /// </summary>
    public InsuranceAgencyIds(string name, int value) : base(name, value)
    {

    }

    #region values
    /// <summary>
    /// Value -1 lies below every agency id, so it cannot collide with one; FromValue(-1) returns
    /// this entry.
    /// </summary>
    public static readonly InsuranceAgencyIds All = new InsuranceAgencyIds("All", -1);
    public static readonly InsuranceAgencyIds Zenith = new InsuranceAgencyIds("Zenith", 1);
    public static readonly InsuranceAgencyIds Demo = new InsuranceAgencyIds("Demo", 2);
    public static readonly InsuranceAgencyIds Test = new InsuranceAgencyIds("Test", 3);
    public static readonly InsuranceAgencyIds ZalberixFinancialGroup = new InsuranceAgencyIds("ZalberixFinancialGroup", 4);
    public static readonly InsuranceAgencyIds Guardian = new InsuranceAgencyIds("Guardian", 5);
    public static readonly InsuranceAgencyIds DrataTia = new InsuranceAgencyIds("DrataTia", 6);
    public static readonly InsuranceAgencyIds Selrivio = new InsuranceAgencyIds("Selrivio", 7);
    public static readonly InsuranceAgencyIds Monument = new InsuranceAgencyIds("Monument", 8);
    public static readonly InsuranceAgencyIds Madison = new InsuranceAgencyIds("Madison", 9);
    public static readonly InsuranceAgencyIds SelnelioClinic = new InsuranceAgencyIds("SelnelioClinic", 10);
    public static readonly InsuranceAgencyIds Galbetia = new InsuranceAgencyIds("Galbetia", 11);
    /// <summary>
    /// A separate id from Guardian, which is 5; looking up either name never returns the other.
    /// </summary>
    public static readonly InsuranceAgencyIds GuardianCorp = new InsuranceAgencyIds("GuardianCorp", 12);
    public static readonly InsuranceAgencyIds EllaRex = new InsuranceAgencyIds("EllaRex", 13);
    public static readonly InsuranceAgencyIds CareerTransitions = new InsuranceAgencyIds("CareerTransitions", 14);
    public static readonly InsuranceAgencyIds Salt = new InsuranceAgencyIds("Salt", 15);
    public static readonly InsuranceAgencyIds SelrivioCorp = new InsuranceAgencyIds("SelrivioCorp", 16);
    public static readonly InsuranceAgencyIds PDA = new InsuranceAgencyIds("PDA", 17);
    public static readonly InsuranceAgencyIds Renvetro = new InsuranceAgencyIds("Renvetro", 18);
    public static readonly InsuranceAgencyIds Principal = new InsuranceAgencyIds("Principal", 19);
    /// <summary>
    /// Principal (19), PrincipalCorp (20) and PrincipalFinancialGroup (39) are three separate
    /// entries, so a name lookup needs the exact string.
    /// </summary>
    public static readonly InsuranceAgencyIds PrincipalCorp = new InsuranceAgencyIds("PrincipalCorp", 20);
    public static readonly InsuranceAgencyIds Reliance = new InsuranceAgencyIds("Reliance", 21);
    public static readonly InsuranceAgencyIds LifeWaiverDemo = new InsuranceAgencyIds("LifeWaiverDemo", 22);
    public static readonly InsuranceAgencyIds DEMOBratetec = new InsuranceAgencyIds("DEMOBratetec", 23);
    public static readonly InsuranceAgencyIds SyleRo = new InsuranceAgencyIds("SyleRo", 24);
    /// <summary>
    /// Ids 25 and 26 are skipped here, so FromValue(25) or FromValue(26) throws.
    /// </summary>
    public static readonly InsuranceAgencyIds GalriVio = new InsuranceAgencyIds("GalriVio", 27);
    public static readonly InsuranceAgencyIds IxdaNex = new InsuranceAgencyIds("IxdaNex", 28);
    public static readonly InsuranceAgencyIds Zalnodex = new InsuranceAgencyIds("Zalnodex", 29);
    public static readonly InsuranceAgencyIds VelnoNia = new InsuranceAgencyIds("VelnoNia", 30);
    public static readonly InsuranceAgencyIds Brilaren = new InsuranceAgencyIds("Brilaren", 31);
    public static readonly InsuranceAgencyIds DisabilityInsuranceSpecialists = new InsuranceAgencyIds("DisabilityInsuranceSpecialists", 32);
    public static readonly InsuranceAgencyIds CDS = new InsuranceAgencyIds("CDS", 33);
    public static readonly InsuranceAgencyIds SOLRODOR = new InsuranceAgencyIds("SOLRODOR", 34);
    public static readonly InsuranceAgencyIds DocumentMaster = new InsuranceAgencyIds("DocumentMaster", 35);
    /// <summary>
    /// Ids 36 and 37 have no entry.
    /// </summary>
    public static readonly InsuranceAgencyIds Amalgamated = new InsuranceAgencyIds("Amalgamated", 38);
    public static readonly InsuranceAgencyIds PrincipalFinancialGroup = new InsuranceAgencyIds("PrincipalFinancialGroup", 39);
    public static readonly InsuranceAgencyIds Ralroria = new InsuranceAgencyIds("Ralroria", 40);
    public static readonly InsuranceAgencyIds AlbeVio = new InsuranceAgencyIds("AlbeVio", 41);
    /// <summary>
    /// Ids 42 to 44 are skipped; this entry is apart from DrataTia, which has id 6.
    /// </summary>
    public static readonly InsuranceAgencyIds DrataTiaLW = new InsuranceAgencyIds("DrataTiaLW", 45);
    public static readonly InsuranceAgencyIds CNO = new InsuranceAgencyIds("CNO", 46);
    public static readonly InsuranceAgencyIds Calvovo = new InsuranceAgencyIds("Calvovo", 47);
    public static readonly InsuranceAgencyIds Group = new InsuranceAgencyIds("Group", 48);
    /// <summary>
    /// ElviVelADA takes 49, one below ElviVel at 50, though it is listed first.
    /// </summary>
    public static readonly InsuranceAgencyIds ElviVelADA = new InsuranceAgencyIds("ElviVelADA", 49);
    public static readonly InsuranceAgencyIds ElviVel = new InsuranceAgencyIds("ElviVel", 50);
    public static readonly InsuranceAgencyIds Protective = new InsuranceAgencyIds("Protective", 51);
    public static readonly InsuranceAgencyIds RenvaBex = new InsuranceAgencyIds("RenvaBex", 52);
    public static readonly InsuranceAgencyIds Torsarix = new InsuranceAgencyIds("Torsarix", 53);
    /// <summary>
    /// 54 has no entry. The same holds for 57 below, between Axis and belvoNix.
    /// </summary>
    public static readonly InsuranceAgencyIds Quatatia = new InsuranceAgencyIds("Quatatia", 55);
    public static readonly InsuranceAgencyIds Axis = new InsuranceAgencyIds("Axis", 56);
    /// <summary>
    /// The lower-case first letter is part of the name. FromName matches it exactly by default, so
    /// "BelvoNix" does not resolve.
    /// </summary>
    public static readonly InsuranceAgencyIds belvoNix = new InsuranceAgencyIds("belvoNix", 58);
    /// <summary>
    /// The upper-case letters are part of the name as well, so a name lookup must match this exact
    /// casing.
    /// </summary>
    public static readonly InsuranceAgencyIds RENRILIXLife = new InsuranceAgencyIds("RENRILIXLife", 59);
    /// <summary>
    /// RalroriaCanada is id 60, separate from Ralroria at 40.
    /// </summary>
    public static readonly InsuranceAgencyIds RalroriaCanada = new InsuranceAgencyIds("RalroriaCanada", 60);
    public static readonly InsuranceAgencyIds Training = new InsuranceAgencyIds("Training", 61);
    /// <summary>
    /// Highest id, 62; an unused id such as 63 keeps a new entry apart from every existing one.
    /// </summary>
    public static readonly InsuranceAgencyIds TheDalbetix = new InsuranceAgencyIds("TheDalbetix", 62);
    #endregion
}
