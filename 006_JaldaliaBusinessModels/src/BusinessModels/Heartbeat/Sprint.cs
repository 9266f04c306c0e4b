/*
 * Named sprint whose start, end and deployment dates are each optional.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

public class Sprint
{
    public int Id { get; set; }
    public string Name { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public DateTime? DeploymentDate { get; set; }
}
