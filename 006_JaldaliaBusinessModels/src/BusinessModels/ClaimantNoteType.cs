/*
 * Defines a claimant note category with a name and an active flag. Its carrier product ID is
 * nullable, so a type need not be tied to one product.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
	/// <summary>
	/// Summary description for ClaimantNoteType.
	/// </summary>
	public class ClaimantNoteType
	{
		#region Data Members

		public int ClaimantNoteTypeId { get; set; }
		public string TypeName { get; set; }
		public bool IsActive { get; set; }
		public int? CarrierProductId { get; set; }

		#endregion

		#region Constructors

		public ClaimantNoteType()
		{
			#region Implementation

			#endregion
		}

		#endregion
	}
}
