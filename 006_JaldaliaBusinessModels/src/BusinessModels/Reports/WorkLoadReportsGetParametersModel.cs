/*
 * Describes one parameter of a workload report: its name, its value as text, the name of its data
 * type, an optional size and an active flag.
 */
namespace Jaldalia.Business.Models.BusinessModels.Reports;

public class WorkLoadReportsGetParametersModel
{
    public int WorkLoadReportParameterId { get; set; }
    public int WorkLoadReportId { get; set; }
    public string ParameterName { get; set; }
    public string ParameterValue { get; set; }
    public string DataType { get; set; }
    public int? Size { get; set; }
    public bool IsActive { get; set; }
}
