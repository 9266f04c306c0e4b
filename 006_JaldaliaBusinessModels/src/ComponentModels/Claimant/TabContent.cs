namespace Jaldalia.Business.Models.ComponentModels.Claimant
{
	/// <summary>
	/// Wrapper that carries a single free-text payload.
	/// </summary>
	public class TabContent
	{
		/// <summary>
		/// This will change depending on what items need to be sent
		/// </summary>
		public string Text { get; set; }
	}
}
