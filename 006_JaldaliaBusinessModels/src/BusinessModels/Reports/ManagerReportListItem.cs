/*
 * Lists a report by display name, procedure name, the encoded form of that name and a tooltip.
 */
namespace Jaldalia.Business.Models.BusinessModels.Reports
{
    public class ManagerReportListItem
    {
        public string ReportName { get; set; }

        public string ProcedureName { get; set; }

        public string ProcedureNameEncoded { get; set; }

        public string ToolTip { get; set; }
    }
}
