/*
 * Configures one kind of routing file: the agency, the optional carrier product and the action
 * code it applies to, plus its input, output and error folders and an optional minimum file age in
 * minutes. Enabled switches the type on or off, and both timestamps are required.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class RoutingFileType
    {
        public int RoutingFileTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string RoutingActionCode { get; set; }
        public int InsuranceAgencyId { get; set; }
        public int? CarrierProductId { get; set; }
        public string InputFolder { get; set; }
        public string OutputFolder { get; set; }
        public int? MinimumFileAgeInMinutes { get; set; }
        public string ErrorFolder { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
    }
}
