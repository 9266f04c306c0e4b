/*
 * Carries two Required email fields, one for recovering a username and one for recovering a
 * password.
 */
using System.ComponentModel.DataAnnotations;

namespace Jaldalia.Business.Models.BusinessModels
{
	public class Forgot
	{
		#region Public Properties
		[Required]
		public string EmailForUsername { get; set; }

		[Required]
		public string EmailForPassword { get; set; }
		#endregion Public Properties
	}

}
