/*
 * Caches workload report responses from ReportService and exposes three ordered views over them:
 * all reports, enabled ones, and enabled dashboard ones. Construction starts the load without
 * waiting. After a successful load, a loop refreshes the counts of enabled reports every hour
 * until Dispose cancels it. Saving copies the submitted settings onto the cached responses and
 * sends the whole array back.
 */
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ReportsViewModel : IReportsViewModel, IDisposable
{
    private readonly ILogger<ReportsViewModel> _logger;
    private readonly ReportService _service;
    private readonly CancellationTokenSource _cancellationTokenSource;
    private WorkloadReportDetailsResponse[]? _workloadReports;

    public ReportsViewModel(ILogger<ReportsViewModel> logger, ReportService service)
    {
        _logger = logger;
        _service = service;
        _cancellationTokenSource = new CancellationTokenSource();
        InitializeAsync(_cancellationTokenSource.Token);
    }

    public Action? OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    /// <summary>
    /// Returns null when the reports have not loaded or when no report has this id.
    /// </summary>
    private WorkloadReportDetailsResponse? this[int reportId] => _workloadReports?.FirstOrDefault(f => f.WorkLoadReportId == reportId);

    public async Task<bool> SaveWorkloadReportChanges(IEnumerable<IWorkLoadReportDetails> reports)
    {
        foreach (var report in reports)
        {
            var indexReport = this[report.Id];
            // This is true only when a report goes from disabled to enabled. Such a report gets
            // its count at once instead of waiting up to an hour for the loop.
            var updatedEnabled = report.Enabled && !indexReport.Enabled;
            indexReport.Enabled = report.Enabled;
            indexReport.Position = report.Position;
            indexReport.IsDashboardReport = report.IsDashboardReport;

            if (updatedEnabled)
            {
                indexReport.Result = await _service.GetWorkloadReportCount(indexReport.WorkLoadReportId);
            }
        }

        // The whole cached array is sent, including reports that were not submitted.
        var success = await _service.UpdateWorkloadReports(_workloadReports);

        if (success)
        {
            SetWorkloadReports();
        }

        return success;
    }

    public IEnumerable<IWorkLoadReportDetails>? EnabledReports { get; private set; }
    public IEnumerable<IWorkLoadReportDetails>? DashboardReports { get; private set; }
    public IEnumerable<IWorkLoadReportDetails>? WorkLoadReports { get; private set; }

    public async Task<WorkloadReportResult?> GetReportResult(int reportId)
    {
        // An unknown id skips the request, still resets the loading state, and returns null.
        IsLoading = true;
        OnChange?.Invoke();
        var report = this[reportId];
        if (report != null)
        {
            report.Result = await _service.RunWorkloadReport(report.WorkLoadReportId);
        }

        SetWorkloadReports();
        IsLoading = false;
        OnChange?.Invoke();
        return report?.Result;
    }

    private void SetWorkloadReports()
    {
        // These are deferred queries, so each enumeration builds fresh WorkLoadReportDetails from
        // the current responses. Editing the objects returned does not change the cache.
        WorkLoadReports = _workloadReports?.OrderBy(o => o.Position).Select(s => new WorkLoadReportDetails(s));
        EnabledReports = _workloadReports?.Where(w => w.Enabled).Select(s => new WorkLoadReportDetails(s)).OrderBy(o => o.Position);
        // Because this builds on EnabledReports, a disabled dashboard report never appears.
        DashboardReports = EnabledReports?.Where(w => w.IsDashboardReport);
    }

    private async Task InitializeAsync(CancellationToken cancellationToken)
    {
        try
        {
            var reports = await _service.GetWorkloadReports();
            _workloadReports = reports as WorkloadReportDetailsResponse[] ?? reports?.ToArray();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error fetching user workload reports.");
        }

        SetWorkloadReports();

        // Without reports the refresh loop never starts and IsLoaded stays false.
        if (_workloadReports == null)
        {
            _logger.LogError("Unable to retrieve user workload reports.");
            return;
        }

        OnChange?.Invoke();
        await StartUpdateTimerAsync(cancellationToken);
    }

    private async Task StartUpdateTimerAsync(CancellationToken cancellationToken)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            IsLoading = true;
            OnChange?.Invoke();
            try
            {
                // Counts are requested concurrently. Each task catches its own error and flags
                // only its report, so one failure does not stop the rest.
                await Task.WhenAll(_workloadReports.Where(w => w.Enabled).Select(async report =>
                {
                    try
                    {
                        report.Result = await _service.GetWorkloadReportCount(report.WorkLoadReportId);
                        OnChange?.Invoke();
                    }
                    catch (Exception e)
                    {
                        report.Error = true;
                        _logger.LogError(e, "Error running report {WorkLoadReportId}.", report.WorkLoadReportId);
                    }
                }).ToList());
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error updating workload report counts");
            }

            IsLoading = false;
            IsLoaded = true;
            OnChange?.Invoke();
            // Dispose cancels this wait, which throws TaskCanceledException and ends the loop.
            await Task.Delay(TimeSpan.FromMinutes(60), cancellationToken);
        }
    }

    public void Dispose()
    {
        _cancellationTokenSource.Cancel();
        _cancellationTokenSource.Dispose();
    }
}
