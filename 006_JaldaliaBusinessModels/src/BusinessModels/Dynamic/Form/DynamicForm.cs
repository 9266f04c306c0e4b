/*
 * Form model that adds sections and layout state modifiers to the base identifiers, and flattens
 * the section/group tree into field sequences for callers that need every field at once.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicForm : DynamicFormBase
    {
        public DynamicForm() : base()
        {
            Sections = [];
            StateModifiers = [];
        }

        public int? DocumentKeyId { get; set; }

        public string? CarrierProductName { get; set; }
        public string? InsuranceAgencyName { get; set; }

        public List<DynamicFormSection> Sections { get; set; }
        public List<DynamicFormLayoutStateModifier> StateModifiers { get; set; }

        [JsonIgnore]
        public IEnumerable<DynamicFormField> AllFields
        {
            get
            {
                // Fields placed directly on sections come first, then the fields inside each
                // section's groups. Nothing filters on Visible, and the sequence is lazy, so it
                // reflects Sections at the moment it is enumerated.
                return Enumerable.Concat(Sections.SelectMany(s => s.Fields),
                    Sections.SelectMany(s => s.Groups.SelectMany(g => g.Fields)));
            }
        }

        [JsonIgnore]
        public IEnumerable<DynamicFormField> AllVisibleFields
        {
            get { return Sections.SelectMany(s => s.AllVisibleFields); }
        }
    }
}
