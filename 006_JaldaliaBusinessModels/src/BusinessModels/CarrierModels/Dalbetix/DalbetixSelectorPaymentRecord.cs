/*
 * Holds a record type, tracking id, status id and an added-time floor, mirroring fields of
 * DalbetixRawPaymentRecord.
 */
namespace Jaldalia.Business.Models.BusinessModels.CarrierModels.Dalbetix
{
    public class DalbetixSelectorPaymentRecord
    {
        public string RecordType { get; set; }
        public int? TrackingId { get; set; }
        public int? StatusId { get; set; }
        public DateTime? DateTimeAddedFloor { get; set; }
    }
}
