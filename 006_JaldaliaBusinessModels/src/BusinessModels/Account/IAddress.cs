/*
 * Contract for an address on display or edit screens: address lines, city, state, zip, a foreign
 * flag and country, plus get-only Completed and CountryInformation that implementers supply.
 */
namespace Jaldalia.Business.Models.BusinessModels.Account;

public interface IAddress // Display or Edit screen
{
    string Address1 { get; set; }
    string Address2 { get; set; }
    string Address3 { get; set; }
    string City { get; set; }
    string State { get; set; }
    string ZipCode { get; set; }
    bool IsForeign { get; set; }
    string Country { get; set; }
    string AddressPreview { get; set; }
    bool Completed { get; }
    CountryInformation CountryInformation { get; }
}
