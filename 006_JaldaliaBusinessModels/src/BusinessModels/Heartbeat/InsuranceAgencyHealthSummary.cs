/*
 * Summary of one customer's agency health for a given week and year.
 */
namespace Jaldalia.Business.Models.BusinessModels.Heartbeat;

using Jaldalia.Business.Global.Extensions;

public class InsuranceAgencyHealthSummary
{

    #region Public Properties

    public int CustomerId { get; set; }
    public string InsuranceAgency { get; set; }
    public string CarrierProductName { get; set; }
    public int Week { get; set; }
    public int Year { get; set; }
    /// <summary>
    /// Each entry is a tuple of a date, a string and an integer; the list has no initializer, so it
    /// is null until assigned.
    /// </summary>
    public List<Tuple<DateTime, string, int>> DateSummaries { get; set; }

    #endregion

}
