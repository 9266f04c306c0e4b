/*
 * Single health measurement that sets an actual count beside an optional expected count and
 * deviation, with status classes and a date.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

using System.ComponentModel;

public class HealthDataPoint
{
    public int Id { get; set; }
    public string Label { get; set; }
    public string Description { get; set; }
    public int Actual { get; set; }
    /// <summary>
    /// Expected and Deviation are nullable, so a data point may carry no target at all.
    /// </summary>
    public int? Expected { get; set; }
    public double? Deviation { get; set; }

    [DisplayName("Status")]
    public string TechClass { get; set; }

    public string ServiceLevelClass { get; set; }

    [DisplayName("Date")]
    public DateTime DataPointDate { get; set; }
}
