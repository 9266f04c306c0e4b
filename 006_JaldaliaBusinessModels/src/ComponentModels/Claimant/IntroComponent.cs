/*
 * Carries the body text of an intro section.
 */
namespace Jaldalia.Business.Models.ComponentModels.Claimant
{
	public class IntroComponent
	{
		#region "Data Properties"

		public string Body { get; set; }

		#endregion
	}

}
