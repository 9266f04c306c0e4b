using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.Client.Services;

/// <summary>
/// Workload report calls for the signed-in user on the authorized client. Report ids are
/// configuration ids and go into routes unencoded. Getters return null on failure.
/// </summary>
public class ReportService(
    IHttpClientFactory clientFactory,
    Task<ClientApplicationInformation> applicationTask)
        : BaseService(
            clientFactory,
            HttpClientNames.Authorized,
            applicationTask),
          IServiceMarker
{
    /// <summary>
    /// The user's report settings (enabled, position, dashboard flag), without results.
    /// </summary>
    public async Task<IEnumerable<WorkloadReportDetailsResponse>?> GetWorkloadReports()
    {
        var response = await Client.GetFromApiAsync<WorkloadReportDetailsResponse[]>("Report/Workload");

        return response.Successful ? response.Result : null;
    }

    /// <summary>
    /// Saves the settings of every report passed; results and error flags are not sent.
    /// </summary>
    public async Task<bool> UpdateWorkloadReports(IEnumerable<WorkloadReportDetailsResponse>? reports)
    {
        var response = await Client.PutToApiAsync("Report/Workload", reports);

        return response.Successful;
    }

    /// <summary>
    /// The light refresh used for counts; the server may leave the rows out.
    /// </summary>
    public async Task<WorkloadReportResult?> GetWorkloadReportCount(int workLoadReportId)
    {
        var response = await Client.GetFromApiAsync<WorkloadReportResult>($"Report/Workload/{workLoadReportId}/Count");

        return response.Successful ? response.Result : null;
    }

    /// <summary>
    /// Runs the report in full, with its columns and rows.
    /// </summary>
    public async Task<WorkloadReportResult?> RunWorkloadReport(int workLoadReportId)
    {
        var response = await Client.GetFromApiAsync<WorkloadReportResult>($"Report/Workload/{workLoadReportId}/Run");

        return response.Successful ? response.Result : null;
    }
}
