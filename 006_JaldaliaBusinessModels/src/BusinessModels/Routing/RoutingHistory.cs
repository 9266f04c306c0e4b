/*
 * Logs one routing result for a claimant: when it was created, the input and audit text, and the
 * resulting caseworker, which may be null.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class RoutingHistory
    {
        public int RoutingHistoryId { get; set; }
        public int ClaimantId { get; set; }
        public DateTime DateCreated { get; set; }
        public string RoutingInput { get; set; }
        public string RoutingAudit { get; set; }
        public int? ResultCaseworkerId { get; set; }
    }
}
