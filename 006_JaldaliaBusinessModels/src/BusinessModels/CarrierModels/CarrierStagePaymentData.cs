/*
 * Holds one staged data point from a carrier payment record: the claim and transaction ids it
 * belongs to, plus a key, a name and a value. DateTimeAdded is always set, while DateTimeProcessed
 * is nullable and can stay empty.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.CarrierModels
{
    public class CarrierStagePaymentData
    {
        public Int64 Id { get; set; }

        public int StatusId { get; set; }

        public DateTime DateTimeAdded { get; set; }

        public DateTime? DateTimeProcessed { get; set; }

        public int InsuranceAgencyId { get; set; }

        public int? CarrierProductId { get; set; }

        public int PaymentRawDataId { get; set; }

        public string RecordType { get; set; }

        public string FastTrackClaimId { get; set; }

        public string CarrierClaimId { get; set; }

        public string PaymentTransactionId { get; set; }

        public int DataPointKey { get; set; }

        public string DataPointName { get; set; }

        /// <summary>
        /// The value is a string whatever the key, so callers convert it themselves.
        /// </summary>
        public string DataPointValue { get; set; }
    }
}
