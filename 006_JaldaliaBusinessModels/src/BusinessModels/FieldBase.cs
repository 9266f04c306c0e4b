/*
 * Holds the shared description of a form field: ID, type ID, name, label, description, placeholder
 * and whether its value is encrypted.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
	public class FieldBase
	{
		public int Id { get; set; }
		public int FieldTypeId { get; set; }
		public string Name { get; set; }
		public string Label { get; set; }
		public string Description { get; set; }
		public string Placeholder { get; set; }
		public bool Encrypted { get; set; }
	}
}
