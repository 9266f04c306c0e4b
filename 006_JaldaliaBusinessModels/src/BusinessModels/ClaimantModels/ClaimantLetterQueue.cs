/*
 * Describes one letter queue entry for a claimant, agency, carrier product and task, with a
 * process status and timestamps for its creation and its latest status change.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantLetterQueue
    {

        public long ClaimantLetterQueueId { get; set; }

        public int ClaimantId { get; set; }

        public int InsuranceAgencyId { get; set; }

        public int CarrierProductId { get; set; }

        public int LifeWaiverTaskId { get; set; }

        public string Miscellaneous { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public int ProcessStatusId { get; set; }

        public DateTime StatusUpdatedDateTime { get; set; }



    }
}
