/*
 * Describes a table report: the id of its target element, a title, a description, the table data,
 * and display properties whose constructor fills in defaults.
 */
using System.Collections.Generic;

namespace Jaldalia.Business.Models.BusinessModels.Reports
{
    public class TableReportModel
    {
        /// <summary>
        /// TableProperties starts non-null, so callers can set options on it directly.
        /// </summary>
        public TableReportModel()
        {
            TableProperties = new TableReportModelProperties(); 
        }

        public string TargetDivId { get; set; }
        public string ReportTitle { get; set; }
        public string ReportDescription { get; set; }
        /// <summary>
        /// Typed as object, so data of any shape can be passed.
        /// </summary>
        public object TableData { get; set; }
        public TableReportModelProperties TableProperties { get; set; }
    }

    public class TableReportModelProperties
    {
        /// <summary>
        /// The defaults give pages of 25 rows and turn column name auto-correction on. The override
        /// maps and the hidden column list start empty, for callers to fill by column name.
        /// </summary>
        public TableReportModelProperties()
        {
            PageLimit = 25;
            ColumnLabelOverrides = new Dictionary<string, string>();
            ColumnClassOverrides = new Dictionary<string, string>();
            ColumnValueOverrides = new Dictionary<string, string>();
            HiddenColumns = new List<string>();
            AutoCorrectColumnNames = true;
        }

        public int PageLimit { get; set; }
        public bool AutoCorrectColumnNames { get; set; }
        public Dictionary<string, string> ColumnLabelOverrides { get; set; }
        public Dictionary<string, string> ColumnClassOverrides { get; set; }
        public Dictionary<string, string> ColumnValueOverrides { get; set; }
        public List<string> HiddenColumns { get; set; }
    }
}
