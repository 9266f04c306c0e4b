namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels;

/// <summary>
/// Reference data for coverage types, as referenced by claimant coverages, scoped to one agency,
/// carrier product and product type; IsActive marks whether it is in use.
/// </summary>
public class ClaimantCoverageType
{
    public int Id { get; set; }

    /// <summary>
    ///     ClaimantCoverage.CarrierExternalCoverageTypeId points to the type of coverage
    ///     i.e. "Primary" or "Contigent" for Life Waiver, and this table has that reference data
    /// </summary>
    public int? CarrierExternalCoverageTypeId { get; set; }

    public bool VisibleToClaimant { get; set; }

    /// <summary>
    ///     Value supplied in the carrier data.
    ///     In the API, there is a way to clean up the values further for display.
    /// </summary>
    public string CoverageName { get; set; }

    public int? SortOrder { get; set; }

    /// <summary>
    ///     Is this a valid coverage type for Life Waiver Claims
    ///     For Life Waiver, this may be "Primary" or "Contigent"
    ///     For Life Waiver, select coverage types of "Primary" or "Contigent" are supported, only these are displayed on UI
    ///     CarrierExternalCoverageTypeId is used to map the display name of the coverage type
    /// </summary>
    public bool? IsValidForLifeWaiver { get; set; }

    /// <summary>
    ///     Some displayed text, not defined in any database tables
    ///     Along with (CoverageName), generates Coverage drop down text for claim set product coverages
    /// </summary>
    public string DisplayText { get; set; }

    #region Agency scope

    public int ClaimantCoverageTypeId { get; set; }
    public bool IsActive { get; set; }
    public int InsuranceAgencyId { get; set; }
    public int CarrierProductId { get; set; }
    public int ProductTypeId { get; set; }

    #endregion
}
