/*
 * Describes a routing file layout for one insurance agency and routing action code, with source,
 * name, description, an enabled flag, a creation time and an optional update time.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class RoutingFileLayout
    {
        public int InsuranceAgencyId { get; set; }
        public string RoutingActionCode { get; set; }
        public string Source { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? UpdatedDate { get; set; }
    }
}
