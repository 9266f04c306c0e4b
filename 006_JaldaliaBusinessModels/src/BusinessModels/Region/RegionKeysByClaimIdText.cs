/*
 * Carries claim set, person, product and coverage ids together with a coverage type's name, label
 * and active flag. Every member is nullable, so an absent value reads as null rather than 0 or
 * false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Jaldalia.Business.Models.BusinessModels.Region
{
    public class RegionKeysByClaimIdText
    {
        public int? ClaimSetId { get; set; }
        public int? ClaimantCarrierProductId { get; set; }
        public int? ClaimSetPersonId { get; set; }
        public int? ClaimSetProductId { get; set; }
        public int? ClaimSetProductClaimantProductCoverageId { get; set; }
        public bool? ClaimSetProductClaimantProductCoverageEnabled { get; set; }
        public int? ClaimSetProductCoverageId { get; set; }
        public int? ClaimantCoverageTypeId { get; set; }
        public string ClaimantCoverageTypeName { get; set; }
        public string ClaimantCoverageTypeLabel { get; set; }
        public bool? ClaimantCoverageTypeIsActive { get; set; }
    }
}
