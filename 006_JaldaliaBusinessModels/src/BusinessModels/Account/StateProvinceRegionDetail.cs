/*
 * State, province or region row tied to a country by CountryId, with full name and postal
 * abbreviation.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account;

public class StateProvinceRegionDetail
{
    public int Id { get; set; }
    public int CountryId { get; set; }
    public string FullName { get; set; }
    public string PostalAbbreviation { get; set; }
}
