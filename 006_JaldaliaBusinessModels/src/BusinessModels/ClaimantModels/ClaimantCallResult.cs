/*
 * A selectable call outcome with its description and an active flag.
 */
namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels;

public class ClaimantCallResult
{
    public int ClaimantCallResultId { get; set; }

    public string Description { get; set; } = null!;

    public bool IsActive { get; set; }
}
