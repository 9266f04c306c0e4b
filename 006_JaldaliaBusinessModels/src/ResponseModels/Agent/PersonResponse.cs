/*
 * Contact details for a person: first and last name, two phone numbers, and a postal address
 * reused from the account model.
 */
namespace Jaldalia.Business.Models.ResponseModels.Agent;

using Jaldalia.Business.Models.BusinessModels.Account;

public class PersonResponse
{
    public string FirstName { get; set; }

    public string LastName { get; set; }

    public AccountAddress Address { get; set; }

    public string ContactPhone { get; set; }

    public string MobileNumber { get; set; }
}
