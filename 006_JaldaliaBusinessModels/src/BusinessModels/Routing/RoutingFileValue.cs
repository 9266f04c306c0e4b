/*
 * Stores one named value attached to a routing file by RoutingFileId, with an extra MetaValue
 * string and created and updated times.
 */
using System;

namespace Jaldalia.Business.Models.BusinessModels.Routing
{
    public class RoutingFileValue
    {
        public int RoutingFileId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string MetaValue { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
    }
}
