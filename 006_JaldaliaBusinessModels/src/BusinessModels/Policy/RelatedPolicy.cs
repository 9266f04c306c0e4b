/*
 * Holds a policy's id, name, link and tooltip text.
 */
namespace Jaldalia.Business.Models.BusinessModels.Policy;

public class RelatedPolicy
{
    public int PolicyId { get; set; }
    public string PolicyName { get; set; }
    public string PolicyLink { get; set; }
    public string PolicyTooltip { get; set; }
}
