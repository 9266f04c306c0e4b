namespace Jaldalia.Business.Models.BusinessModels
{
	/// <summary>
	/// A person name split into parts. The full imported name is reachable only through the
	/// IFullPersonNameImport interface.
	/// </summary>
	public class FullPersonNameImport : IFullPersonNameImport, IFullPersonName
	{
		#region "Data Members"

		public string FirstName { get; set; }
		public string MiddleInitial { get; set; }
		public string LastName { get; set; }
		string IFullPersonNameImport.FullPersonNameImport { get; set; }

		#endregion "Data Members"
	}
}
