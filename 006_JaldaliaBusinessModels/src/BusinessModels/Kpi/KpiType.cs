/*
 * Pairs a KPI name with its numeric type id.
 */
namespace Jaldalia.Business.Models.BusinessModels.Kpi;

public class KpiType
{
    public string KpiName { get; set; }
    public int KpiTypeId { get; set; }
}
