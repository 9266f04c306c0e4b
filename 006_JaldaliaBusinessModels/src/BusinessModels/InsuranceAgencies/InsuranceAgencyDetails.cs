/*
 * Branding and contact details for an agency, including ten ordered color slots that start out
 * holding default hex colors.
 */
namespace Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;

public class InsuranceAgencyDetails
{
    #region Constructors and Destructors

    public InsuranceAgencyDetails()
    {
        // Each ??= assigns only when its slot is null; inside the constructor every slot is still
        // null, so all ten get these defaults, and any value given in an object initializer is
        // applied afterwards and replaces them.
        Primary        ??= "#3775D0";
        Secondary      ??= "#0758AC";
        Tertiary       ??= "#E0F3FF";
        Quaternary     ??= "#D3222A";
        Quinary        ??= "#B20D15";
        Senary         ??= "#F5F5F5";
        Septenary      ??= "#FCFCFC";
        Octonary       ??= "#BDBDBD";
        Nonary         ??= "#FFFFFF";
        Denary         ??= "#333333";
    }

    #endregion

    public int? InsuranceAgencyID { get; set; }
    public string InsuranceAgency { get; set; }
    public string InsuranceAgencyLogo { get; set; }
    public string LogoPath { get; set; }
    public string EmployerName { get; set; }
    public string Primary { get; set; }
    public string Secondary { get; set; }
    public string Tertiary { get; set; }
    public string Quaternary { get; set; }
    public string Quinary { get; set; }
    public string Senary { get; set; }
    public string Septenary { get; set; }
    public string Octonary { get; set; }
    public string Nonary { get; set; }
    public string Denary { get; set; }
    public string HelpDeskPhone { get; set; }
    public string PrivacyPolicyStatement { get; set; }
    public string FaviconHref { get; set; }
    /// <summary>
    /// Logo is an alias: reading or writing it reads or writes InsuranceAgencyLogo, so both names
    /// always hold the same value.
    /// </summary>
    public string Logo { get => InsuranceAgencyLogo; set => InsuranceAgencyLogo = value; }
}
