/*
 * Describes a group of region fields, checked by data annotations.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Jaldalia.Business.Models.BusinessModels.Region;
public class RegionFieldGroup
{
    public int Id { get; set; }
    [Required]
    public string Label { get; set; }
    public string Description { get; set; }
    public int? OrderNumber { get; set; }
    /// <summary>
    /// An int is never null, so it is the range check that rejects an unset 0 and shows the
    /// message.
    /// </summary>
    [Required]
    [Range(1,50, ErrorMessage = "Application is required")]
    public int ApplicationId { get; set; }
    public int InsuranceAgencyId { get; set; }
}
