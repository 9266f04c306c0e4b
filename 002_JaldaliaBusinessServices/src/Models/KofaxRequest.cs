/*
 * Carries four integer ids, each defaulting to zero rather than null when unset.
 */
namespace Jaldalia.Business.Services.Models;
public class KofaxRequest
{
    public int ApplicationId { get; set; } = 0;
    public int ClaimantId { get; set; } = 0;
    public int ClaimantLifeWaiverTaskTrackingId { get; set; } = 0;
    public int DocumentKeyId { get; set; } = 0;
}
