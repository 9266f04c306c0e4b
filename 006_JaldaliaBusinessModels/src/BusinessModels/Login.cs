/*
 * Carries a username and password, both Required for validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels
{
	public class Login
	{
		#region Public Properties
		
		[Required]
		public string Username { get; set; }
		
		[Required]
		public string Password { get; set; }
		
		#endregion Public Properties
	}

}
