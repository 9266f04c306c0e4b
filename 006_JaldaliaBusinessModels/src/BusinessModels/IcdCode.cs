namespace Jaldalia.Business.Models.BusinessModels
{
	/// <summary>
	/// An ICD-10 code shown with its display text and description.
	/// </summary>
	public class IcdCode
	{
		/// <summary>
		/// Gets the unique IcdCode identifier
		/// </summary>
		public int IcdCodeId { get; set; }

		/// <summary>
		/// Gets the value of the ICD-10 code
		/// </summary>
		public string CodeForDisplay { get; set; }

		/// <summary>
		/// Gets the description for the ICD-10 code
		/// </summary>
		public string Description { get; set; }
	}
}
