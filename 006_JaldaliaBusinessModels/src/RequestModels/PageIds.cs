namespace Jaldalia.Business.Models.RequestModels;

/// <summary>
/// Numbered ids; keep them in step with callers that store them.
/// </summary>
public enum PageIds
{
    ViewClaimantDetails = 1,

    // ReSharper disable once InconsistentNaming
    ClaimSet = 2
}
