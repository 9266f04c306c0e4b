/*
 * Names a table, with an optional date and a separate date string.
 */
namespace Jaldalia.Business.Models.BusinessModels.Kpi;

public class KpiTable
{
    public string TableName { get; set; }
    public DateTime? TableDate { get; set; }
    public string TableDateString { get; set; }
}
