/*
 * Form letter models and a selectable dropdown item. FormLetterBase holds the ids and text of a
 * letter. FormLetter adds its layouts and two JsonIgnore fields, Name and IsSelected. DropDownItem
 * reports every change to IsSelected through a callback.
 */
using System.Text.Json.Serialization;
using Jaldalia.Business.Models.BusinessModels.Letter;

namespace Jaldalia.Business.Models.ResponseModels
{
    public class FormLetterBase
    {
        public int Id { get; set; }

        public int InsuranceAgencyId { get; set; }

        public int LifeWaiverTaskId { get; set; }

        public int LifeWaiverTaskCoverLetterLayoutId { get; set; }

        public string? Label { get; set; }

        public string? Description { get; set; }

        public string? ReferenceNumber { get; set; }
    }

    public class FormLetter : FormLetterBase
    {
        public IEnumerable<FormLetterLayoutDetails>? Layouts { get; set; }

        [JsonIgnore] public string? Name { get; set; }
        
        [JsonIgnore] public bool IsSelected { get; set; }
    }

    public class DropDownItem
    {
        public bool _isSelected;

        public Action? ValueChangedAction { get; set; }

        /// <summary>
        /// The getter never returns null, because it reads the bool field. Setting null stores
        /// false.
        /// </summary>
        public bool? IsSelected
        {
            get => _isSelected;
            // ValueChangedAction runs on every set, even when the value does not change. A null
            // action is skipped.
            set
            {
                _isSelected = value.GetValueOrDefault();
                ValueChangedAction?.Invoke();
            }
        }

        public string Id { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;
    }
}
