/*
 * Describes one workload report entry: its title, the stored procedure name it carries, its row,
 * position and result type, and the optional group it belongs to.
 */
namespace Jaldalia.Business.Models.BusinessModels.CaseworkerModels
{
    public class CaseworkerWorkloadReport
    {
        public bool Enabled { get; set; }
        public int WorkLoadReportId { get; set; }
        public int? CaseworkerGroupId { get; set; }
        public string Title { get; set; }
        public string StoredProcName { get; set; }
        public int ReportRow { get; set; }
        public int Position { get; set; }
        public int ResultType { get; set; }
        public bool DashBoardReport { get; set; }
        public string GroupName { get; set; } //Not from a table
    }
}
