/*
 * Links a dynamic form field name, and a Kofax field name with its classification ID, to an object
 * type and property named as strings. The agency, product, region, field and criteria IDs are all
 * nullable.
 */
namespace Jaldalia.Business.Models.BusinessModels
{
	public class FieldDataMap
	{
		#region "Data Properties"

		public int Id { get; set; }
		public int? InsuranceAgencyId { get; set; }
		public int? CarrierProductId { get; set; }
		public string DynamicFormFieldName { get; set; }
		public string ObjectType { get; set; }
		public string ObjectProperty { get; set; }
		public int? RegionId { get; set; }
		public int? FieldId { get; set; }
		public int? KofaxFormClassificationId { get; set; }
		public string KofaxFieldName { get; set; }
		public int? CriteriaId { get; set; }

		#endregion
	}
}
