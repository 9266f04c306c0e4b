/*
 * Copies one workload report response for display, taking its row count from the result or null
 * when there is no result.
 */
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class WorkLoadReportDetails : IWorkLoadReportDetails
{
    public WorkLoadReportDetails()
    {
    }

    public WorkLoadReportDetails(WorkloadReportDetailsResponse response)
    {
        Id = response.WorkLoadReportId;
        RowCount = response.Result?.RowCount;
        Title = response.Title;
        Position = response.Position;
        Enabled = response.Enabled;
        IsDashboardReport = response.IsDashboardReport;
        Error = response.Error;
    }

    public int Id { get; set; }
    public int? RowCount { get; set; }
    public int Position { get; set; }
    public string Title { get; set; }
    public bool Enabled { get; set; }
    public bool IsDashboardReport { get; set; }
    /// <summary>
    /// Getter only, so Error can be set just by the constructor that copies a response.
    /// </summary>
    public bool Error { get; }
}
