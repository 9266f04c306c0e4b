/*
 * Field group that acts as a plain group, or as a set of criteria sub-groups when Miscellaneous
 * equals "criteria-group" in any letter case. In criteria mode, fields are grouped by CriteriaId
 * and only the keys in the private enabled list take part. AddLowestNewGroupKey and
 * RemoveHighestGroupKey grow and shrink that list. EnabledCriteriaGroups, VisibleFields and
 * AllFieldsValid all read through it, so a new instance starts with no criteria sub-group enabled.
 */
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form
{
    public class DynamicFormFieldGroup : IDynamicFormComponent
    {
        #region Fields

        /// <summary>
        /// Enabled criteria keys in insertion order. Appended by AddLowestNewGroupKey and trimmed
        /// by RemoveHighestGroupKey.
        /// </summary>
        private readonly List<int> _enabledCriteria;

        #endregion

        #region Constructor

        public DynamicFormFieldGroup() : base()
        {
            Fields = new List<DynamicFormField>();

            _enabledCriteria = [];
        }

        #endregion

        public int DynamicFormFieldGroupId { get; set; }

        public int? DynamicFormSectionId { get; set; }

        public int? DynamicFormId { get; set; }

        public string? Name { get; set; }

        public string? Label { get; set; }

        public string? ToolTip { get; set; }

        public string? CssClass { get; set; }

        public string? Miscellaneous { get; set; }

        public int Order { get; set; }

        public IEnumerable<DynamicFormField> Fields { get; set; }

        [JsonIgnore]
        public bool AllFieldsValid
        {
            get
            {
                // In criteria mode only enabled sub-groups are checked, and with none enabled, All
                // over an empty sequence gives true. Outside criteria mode every field counts, and
                // hidden ones pass through their own IsValid.
                return IsCriteriaGroup
                    ? EnabledCriteriaGroups?.SelectMany(s => s.ToList()).All(a => a.IsValid) == true
                    : Fields.All(a => a.IsValid);
            }
        }

        private DynamicFormField? FirstField => Fields.FirstOrDefault();

        private bool IsCriteriaGroup =>
            "criteria-group".Equals(Miscellaneous, StringComparison.OrdinalIgnoreCase);

        [JsonIgnore]
        public bool CanAddCriteriaGroup =>
            _enabledCriteria.Count < CriteriaGroups?.Count;

        [JsonIgnore]
        public bool CanRemoveCriteriaGroup => _enabledCriteria.Any();

        private List<IGrouping<int, DynamicFormField>>? CriteriaGroups
        {
            get
            {
                if (!IsCriteriaGroup)
                {
                    return null;
                }

                // Rebuilt on every access. Fields without a CriteriaId are dropped. Sorting before
                // grouping keeps each group's fields in Order, and the groups are then sorted by
                // key: CriteriaIds 5, 2, 5 give group 2 and then group 5.
                return Fields.Where(a => a.CriteriaId.HasValue)
                    .OrderBy(o => o.Order)
                    .GroupBy(g => g.CriteriaId!.Value)
                    .OrderBy(o => o.Key)
                    .ToList();
            }
        }

        [JsonIgnore]
        public IEnumerable<int>? UniqueDynamicFormFieldIds
        {
            get { return CriteriaGroups?.SelectMany(s => s.ToList()).Select(sm => sm.DynamicFormFieldId).Distinct(); }
        }

        [JsonIgnore]
        public IEnumerable<IGrouping<int, DynamicFormField>>? EnabledCriteriaGroups
        {
            get { return CriteriaGroups?.Where(w => _enabledCriteria.Contains(w.Key)); }
        }

        [JsonIgnore]
        public IEnumerable<DynamicFormField> VisibleFields
        {
            get
            {
                // In criteria mode EnabledCriteriaGroups is non-null, so this branch never yields
                // null.
                return IsCriteriaGroup
                    ? EnabledCriteriaGroups?.SelectMany(s => s.Where(w => w.Visible))!
                    : Fields.Where(w => w.Visible);
            }
        }

        public void AddLowestNewGroupKey()
        {
            var keys = CriteriaGroups?.Select(g => g.Key);

            if (keys == null || !keys.Any())
            {
                return;
            }

            // Picks the smallest key not yet enabled: with keys 1, 2, 3 and 1 enabled, it adds 2.
            // When every key is already enabled, Min over the empty set throws
            // InvalidOperationException. CanAddCriteriaGroup reports whether a key remains.
            var lowestKey = keys.Except(_enabledCriteria).Min();

            _enabledCriteria.Add(lowestKey);
        }

        public void RemoveHighestGroupKey()
        {
            // Max throws InvalidOperationException on an empty list. CanRemoveCriteriaGroup
            // reports whether any key is enabled.
            var highestKey = _enabledCriteria.Max();

            _enabledCriteria.Remove(highestKey);
        }

        [JsonIgnore]
        public IOrderedEnumerable<DynamicFormFieldValue>? FieldValues =>
            FirstField?.Values.OrderBy(o => o.Value);

        public string CalculateColumnSize(Func<int, string> calcFunc)
        {
            // Passes the first field's value count plus one to the callback: 3 values give 4, and
            // no fields give 1.
            return calcFunc((FirstField?.Values.Count ?? 0) + 1);
        }
    }
}
