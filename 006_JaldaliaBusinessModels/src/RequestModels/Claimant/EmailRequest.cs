/*
 * Requires an email, a subject and a message, each failing with its own prompt when null, empty or
 * whitespace. Email has no format check.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.RequestModels.Claimant
{
    public class EmailRequest
    {
        
        [Required(ErrorMessage = "Please enter email")]
        public string Email { get; set; }

        [Required(ErrorMessage = "Please enter subject")]
        public string Subject { get; set; }

        [Required(ErrorMessage = "Please enter message")]
        public string Message { get; set; }
    }
}
