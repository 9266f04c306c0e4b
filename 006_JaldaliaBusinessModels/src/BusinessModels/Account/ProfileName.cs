/*
 * Edit model for first and last name alone; both are required and capped at 40 characters, with no
 * IsDisabled bypass as in Profile.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.Account;

public class ProfileName
{
    [Required(ErrorMessage = "First Name is required")]
    [StringLength(40, ErrorMessage = "First Name is required")]
    public string? FirstName { get; set; }

    [Required(ErrorMessage = "Last Name is required")]
    [StringLength(40, ErrorMessage = "Last Name is required")]
    public string? LastName { get; set; }
}
