/*
 * Keeps the lists a dynamic form layout editor works with and, for most of them, drop-down
 * dictionaries built from each list. Each list property's setter stores the new list in its
 * backing field, then calls RegenerateDropDowns with the list's element type. That call rebuilds
 * only the dictionaries for that list. Changing a list in place does not trigger this, so after
 * adding or removing items, call RegenerateDropDowns<T>() for that type. DynamicForms has no
 * dictionary and is stored as is.
 */
using System;
using System.Collections.Generic;

using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Models.BusinessModels.Feed;
using Jaldalia.Business.Models.BusinessModels.Document;

using Jaldalia.Business.Global.Extensions;

namespace Jaldalia.Business.Models.ComponentModels.Claimant
{
	public class DynamicFormLayoutEditorComponent
	{
		#region "Private Variables"

		private List<DynamicFormFieldGroup> _dynamicFormFieldGroups;
		private List<DynamicFormFieldBase> _dynamicFormFields;
		private List<DynamicFormSection> _dynamicFormSections;
		private List<DynamicFormPartial> _dynamicFormPartials;
		private List<KofaxFormClassification> _kofaxFormClassifications;
		private List<DocumentField> _documentFields;

		#endregion		
		
		#region "Data Properties"

		public List<DynamicFormBase> DynamicForms { get; set; }
		public List<KofaxFormClassification> KofaxFormClassifications 
		{
			get => _kofaxFormClassifications;
			set {
					_kofaxFormClassifications = value;
					// Assigning null also regenerates, and the null-conditional calls then set
					// this list's dictionaries to null.
					RegenerateDropDowns<KofaxFormClassification>();
				}
		}
		public List<DynamicFormFieldGroup> DynamicFormFieldGroups 
		{
			get => _dynamicFormFieldGroups;
			set {
					_dynamicFormFieldGroups = value;
					RegenerateDropDowns<DynamicFormFieldGroup>();
				}
		}
		public List<DynamicFormFieldBase> DynamicFormFields 
		{
			get => _dynamicFormFields;
			set {
					_dynamicFormFields = value;
					RegenerateDropDowns<DynamicFormFieldBase>();
				}
		}
		public List<DynamicFormSection> DynamicFormSections 
		{
			get => _dynamicFormSections;
			set {
					_dynamicFormSections = value;
					RegenerateDropDowns<DynamicFormSection>();
				}
		}
		public List<DynamicFormPartial> DynamicFormPartials 
		{
			get => _dynamicFormPartials;
			set {
					_dynamicFormPartials = value;
					RegenerateDropDowns<DynamicFormPartial>();
				}
		}
		public List<DocumentField> DocumentFields
		{
			get => _documentFields;
			set {
					_documentFields = value;
					RegenerateDropDowns<DocumentField>();
				}
		}

		/// <summary>
		/// Regenerate the necessary drop down values based on the domain model
		/// </summary>
		public void RegenerateDropDowns<T>()
		{
			Type objType = typeof( T );

			if (objType != null)
			{
				// T is compared by exact type. A subclass passed as T, or an unlisted type such as
				// DynamicFormBase, matches no branch and changes nothing.
				if (objType == typeof( DocumentField ))
				{
					// Document fields get two dictionaries, one keyed by name and one by ID, both
					// showing "Id - Name". The name-keyed one is given a non-breaking space with
					// N/A as its default entry, and the ID-keyed one is given 0 with None.
					DocumentFieldDropDownItems = _documentFields?.ToDictionaryWithDefault( "\u00A0", "N/A", k => k.Name, v => $"{ v.Id } - { v.Name }" );
					DocumentFieldIdDropDownItems = _documentFields?.ToDictionaryWithDefault( 0, "None", k => k.Id, v => $"{ v.Id } - { v.Name }" );
				}
				else if (objType == typeof( DynamicFormPartial ))
				{
					// Partials, sections and fields use 0 with "Select One" as the default. Groups
					// and Kofax classifications below use -1 with "None".
					DynamicFormPartialDropDownItems = _dynamicFormPartials?.ToDictionaryWithDefault( 0, "Select One", k => k.DynamicFormPartialId, v => v.PartialView );
				}
				else if (objType == typeof( DynamicFormSection ))
				{
					DynamicFormSectionDropDownItems = _dynamicFormSections?.ToDictionaryWithDefault( 0, "Select One", k => k.DynamicFormSectionId, v => v.Name + " (" + v.Label + ")" );
				}
				else if (objType == typeof( DynamicFormFieldBase ))
				{
					// Null criteria and document field names print as NULL. A field named Dob with
					// label Birth date, no criteria and no document field shows as "Dob (L:'Birth
					// date' - C:'NULL' - DFN:'NULL')".
					DynamicFormFieldDropDownItems = _dynamicFormFields?.ToDictionaryWithDefault( 0, "Select One", k => k.DynamicFormFieldId, v => $"{ v.Name } (L:'{ v.Label }' - C:'{ v.CriteriaId?.ToString() ?? "NULL" }' - DFN:'{ v.DocumentFieldName ?? "NULL" }')" );
				}
				else if (objType == typeof( DynamicFormFieldGroup ))
				{
					DynamicFormFieldGroupDropDownItems = _dynamicFormFieldGroups?.ToDictionaryWithDefault( -1, "None", k => k.DynamicFormFieldGroupId, v => v.Name + " (" + v.Label + ")" );
				}
				else if (objType == typeof( KofaxFormClassification ))
				{
					KofaxFormClassificationDropDownItems = _kofaxFormClassifications?.ToDictionaryWithDefault( -1, "None", k => k.KofaxFormClassificationId, v => v.KtmClassificationResult + " (" + v.Label + ")" );
				}
			}
		}

		/// <summary>
		/// The next regeneration for the matching type replaces each dictionary wholesale. Values
		/// assigned here directly are lost when that list is set again.
		/// </summary>
		public Dictionary<int, string> DynamicFormPartialDropDownItems { get; set; }
		public Dictionary<int, string> DynamicFormSectionDropDownItems { get; set; }
		public Dictionary<int, string> DynamicFormFieldDropDownItems { get; set; }
		public Dictionary<int, string> DynamicFormFieldGroupDropDownItems { get; set; }
		public Dictionary<int, string> KofaxFormClassificationDropDownItems { get; set; }
		public Dictionary<int, string> DocumentFieldIdDropDownItems { get; set; }
		public Dictionary<string, string> DocumentFieldDropDownItems { get; set; }

		#endregion

	}

}
