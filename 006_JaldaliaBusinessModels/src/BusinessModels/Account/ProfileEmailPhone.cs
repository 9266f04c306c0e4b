/*
 * Smaller edit model for phones and email alone: each phone names the other in PhoneSelect, so one
 * must be filled, and the email is required, format-checked and capped at 40 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels.Account;

public class ProfileEmailPhone
{
    [PhoneSelect("MobileNumber")]
    public string PhoneNumber { get; set; }

    [PhoneSelect("PhoneNumber")]
    public string MobileNumber { get; set; }

    [Required(ErrorMessage = "Email Address is required")]
    [EmailAddress(ErrorMessage = "Not a valid Email Addess")]
    [StringLength(40, ErrorMessage = "Email Address is to long")]
    public string? EmailAddress { get; set; }
}
