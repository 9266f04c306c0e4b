using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.ResponseModels
{
    /// <summary>
    ///     Cotains workload report properties and results when requested.
    /// </summary>
    public class WorkloadReportDetailsResponse
    {
        /// <summary>
        ///     Indicates if the report is stored as enabled in the DB.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        ///     The ID of the request.
        /// </summary>
        public int WorkLoadReportId { get; set; }

        /// <summary>
        ///     If included, limit results to the given agent.
        /// </summary>
        public int? CaseworkerGroupId { get; set; }

        /// <summary>
        ///     The display title of the report.
        /// </summary>
        public string? Title { get; set; }

        /// <summary>
        ///     The display order of the report in the containing list.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        ///     If set, the user must be a member of the given group to view.
        /// </summary>
        public string? GroupName { get; set; }

        /// <summary>
        ///     Whether the report is required to appear on the dashboard.
        ///     Users cannot disable dashboard reports.
        /// </summary>
        public bool IsDashboardReport { get; set; }

        /// <summary>
        ///     Contains the results of the report, if run.
        /// </summary>
        [JsonIgnore]
        public WorkloadReportResult? Result { get; set; }

        /// <summary>
        ///     When true, indicates the report failed to run, and the results cannot be displayed.
        ///     Available only on the client.
        /// </summary>
        [JsonIgnore]
        public bool Error { get; set; }
    }
}
