/*
 * Contract for one feed record: claim existed, created and updated flags, identifiers, feed
 * status, last process date, validity and error text.
 */
namespace Jaldalia.Business.Models.BusinessModels.CarrierModels;

public interface FeedRecord
{
    public long Id { get; set; }
    bool ClaimExists { get; set; }
    bool ClaimCreated { get; set; }
    bool ClaimUpdated { get; set; }
    string ClaimIdentifier { get; set; }

    string IncidentNumber { get; set; }

    string FeedStatus { get; set; }
    DateTime? LastProcessDate { get; set; }
    bool IsValid { get; }
    string GetValidationString();
    string GetGenericErrorMessage();
}
