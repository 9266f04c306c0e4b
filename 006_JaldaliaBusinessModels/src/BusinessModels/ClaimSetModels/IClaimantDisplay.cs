/*
 * Contract for showing a claimant: name parts, contact details, an AccountAddress with its id,
 * sync fields, dates and the claimant's coverages. Only ClaimantCarrierProductId is settable;
 * every other member is get-only.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

public interface IClaimantDisplay
{
    string Name { get; }
    string Email { get; }

    string LastSyncDateTime { get; }

    DateTime? FirstContactDate { get; }

    string ContactPhone { get; }

    int AddressId { get; }
    AccountAddress Address { get; }
    string ReadyToSync { get; }

    int PersonId { get; }

    int ClaimantId { get; }

    string FirstName { get; }
    string LastName { get; }

    int ClaimantCarrierProductId { get; set; }
    DateTime ClaimantAccountCreatedDateTime { get; }

    List<ClaimSetProductClaimantCoverage> ClaimSetProductClaimantCoverages { get; }
}
