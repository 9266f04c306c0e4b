using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    /// <summary>
    /// Section of a form: fields placed directly on it and groups of fields, both placed by Order.
    /// Visibility and validity of grouped fields are left to each group, so criteria groups only
    /// count the criteria the user has enabled.
    /// </summary>
    public class DynamicFormSection : IDynamicFormComponent
    {
        #region Constructor

        public DynamicFormSection() : base()
        {
            Fields = new List<DynamicFormField>();
            Groups = new List<DynamicFormFieldGroup>();
        }

        #endregion

        public int DynamicFormSectionId { get; set; }

        public string? Name { get; set; }

        public string? Label { get; set; }

        public string? ToolTip { get; set; }

        public string? CssClass { get; set; }

        public string? Miscellaneous { get; set; }

        public int Order { get; set; }

        public List<DynamicFormField> Fields { get; set; }

        public List<DynamicFormFieldGroup> Groups { get; set; }

        [JsonIgnore]
        public IEnumerable<DynamicFormField> AllVisibleFields
        {
            get
            {
                // Same order as DynamicForm.AllFields: the section's own fields first, then the
                // fields of each group.
                return Enumerable.Concat(Fields.Where(w => w.Visible),
                    Groups.SelectMany(s => s.VisibleFields ?? Enumerable.Empty<DynamicFormField>()));
            }
        }

        [JsonIgnore]
        public bool AllFieldsValid
        {
            // Hidden fields count as valid (see DynamicFormField.IsValid), so only what the user
            // can see decides.
            get { return Fields.All(a => a.IsValid) && Groups.All(a => a.AllFieldsValid); }
        }

        /// <summary>
        /// Result of the last check made when leaving this section in the wizard; null until the
        /// section has been checked. Client-side state only, never serialized.
        /// </summary>
        [JsonIgnore]
        public bool? IsSectionValid { get; set; }
    }
}
