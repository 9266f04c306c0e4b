namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Dalbetix
{
    /// <summary>
    /// Raw Dalbetix case data as a type/value pair, tied to a tracking id.
    /// </summary>
    public class DalbetixRawCaseRecord
    {
        public int Id { get; set; }
        public string CaseId { get; set; }
        /// <summary>
        /// Read-only alias for CaseId.
        /// </summary>
        public string CaseIdNumber => CaseId;

        public string Type { get; set; }
        public string Value { get; set; }
        public int TrackingId { get; set; }
    }
}
