/*
 * Records one caseworker archive entry; every property is nullable, so any field, including both
 * ids, can be absent.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.CaseworkerModels
{
    public class CaseWorkerArchive
    {
        public int? CaseworkerId { get; set; }
        public int? ClaimantId { get; set; }
        public bool? Reactivated { get; set; }
        public DateTime? ReactivatedDate { get; set; }
        public DateTime? ArchiveDate { get; set; }
        public int? PreviousCaseWorkerId { get; set; }
    }
}
