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

		/// <summary>
		/// Splits the imported full name at spaces and commas into the parts that the format names in
		/// order: F for the first name, M for the middle name (optional, kept as its initial) and L for
		/// the last name, e.g. "F M L" or "L, F M". False when the parts do not fit the format.
		/// </summary>
		public bool Parse(string format)
		{
			var parts = (((IFullPersonNameImport)this).FullPersonNameImport ?? string.Empty)
				.Split([' ', ','], StringSplitOptions.RemoveEmptyEntries);
			var order = format.ToUpperInvariant().Where(c => c is 'F' or 'M' or 'L').ToList();
			if (!order.Contains('F') || !order.Contains('L'))
			{
				return false;
			}

			if (parts.Length < order.Count)
			{
				order.Remove('M');
			}

			if (parts.Length != order.Count)
			{
				return false;
			}

			FirstName = parts[order.IndexOf('F')];
			LastName = parts[order.IndexOf('L')];
			MiddleInitial = order.Contains('M') ? parts[order.IndexOf('M')][..1] : string.Empty;
			return true;
		}
	}
}
