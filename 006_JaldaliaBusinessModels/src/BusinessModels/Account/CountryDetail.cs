/*
 * Country lookup row with a code, name, and Alpha2 and Alpha3 codes; the id may be null.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account;

public class CountryDetail
{
    public int? Id { get; set; }
    public string CountryCode { get; set; }
    public string CountryName { get; set; }
    public string Alpha2 { get; set; }
    public string Alpha3 { get; set; }
}
