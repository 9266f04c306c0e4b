/*
 * Disposable view model that lists workload reports in three groups, saves changed reports
 * returning a bool, and fetches one report's result by id.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public interface IReportsViewModel : IDisposable, IViewModel
{
	IEnumerable<IWorkLoadReportDetails> EnabledReports { get; }
	IEnumerable<IWorkLoadReportDetails> DashboardReports { get; }
	IEnumerable<IWorkLoadReportDetails> WorkLoadReports { get; }
	Task<bool> SaveWorkloadReportChanges(IEnumerable<IWorkLoadReportDetails> reports);
	Task<Models.ResponseModels.WorkloadReportResult> GetReportResult(int reportId);
}
