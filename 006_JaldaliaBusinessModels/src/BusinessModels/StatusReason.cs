/*
 * Describes a closure reason: its id and text, an optional default order, closure type and default
 * flag, and lookup text.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
public class StatusReason
    {
        public int ClosureReasonID { get; set; }
        public string Reason { get; set; }
        public int? DefaultOrderNumber { get; set; }
        public int? ClosureTypeId { get; set; }
        public bool? DefaultField { get; set; }
        public string LookUp { get; set; }
    }
}
