/*
 * Plain row shape for a raw payment line. Alongside the line it holds its processing status and
 * the added and processed times, plus the name, header value, record count and load date of its
 * source file.
 */
namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Dalbetix
{
    /// <summary>
    /// Raw Dalbetix payment line, plus the tracking file it came from.
    /// </summary>
    public class DalbetixRawPaymentRecord
    {
        public int Id { get; set; }
        public string RecordType { get; set; }
        public int? TrackingId { get; set; }
        public int? StatusId { get; set; }
        public DateTime? DateTimeAdded { get; set; }
        public DateTime? DateTimeProcessed { get; set; }
        public string RecordValue { get; set; }
        public string TrackFileName { get; set; }
        public string TrackFileHeaderValue { get; set; }
        public int? TrackFileRecordCount { get; set; }
        public DateTime? TrackFileDateLoaded { get; set; }
    }
}
