/*
 * Describes one tab: its ID, label, title and content, and whether it is shown.
 */
namespace Jaldalia.Business.Models.ComponentModels.Claimant
{
	public class TabComponent
	{
		#region "Data Properties"

		public string Id { get; set; }
		public string Label { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// Derived from Show alone: "active" when Show is true and an empty string otherwise. It
		/// has no setter.
		/// </summary>
		public string ActiveClass {
			get {
				if (Show) {return "active";}

				return string.Empty;
			}
		}
		public bool Show { get; set; }
		public string Content { get; set; }

		#endregion
	}

}
