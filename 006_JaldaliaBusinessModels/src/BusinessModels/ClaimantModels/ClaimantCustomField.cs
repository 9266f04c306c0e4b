namespace Jaldalia.Business.Models.BusinessModels.ClaimantModels
{
    public class ClaimantCustomField
    {
        // This exists for benefits, UL and 1035 clients. This are std elements for their claimant page. 
        // For other clients, this is a One to Many claimant relationship that allows us to expand the number of data points 
        // captured for a claimant versus the original number of fields within the claimant table. 

        public int ClaimantFieldId { get; set; }
        public int ClaimantId { get; set; }
        public int SortNumber { get; set; }
        public string CssClass { get; set; }
        public string TabName { get; set; }
        public bool IsReadOnly { get; set; }
        public bool ValidationRequired { get; set; }
        public string Validation { get; set; }
        public string Value { get; set; }
        public int? CustomDropDownId { get; set; }

        #region "Old Properties; for syncing with view model"
        /// <summary>
        /// Nullable twin of ClaimantFieldId kept for the view model; nothing here keeps the two
        /// equal.
        /// </summary>
        public int? ClaimantCustomFieldId { get; set; }
        public string FieldLookUp { get; set; }
        public string FieldLabel { get; set; }


        /// <summary>
        /// Label and value joined by a colon and a space, so "Income" and "5000" give "Income:
        /// 5000"; a null label gives ": 5000".
        /// </summary>
        public override string ToString()
        {
            return FieldLabel + ": " + Value;
        }
        #endregion
    }
}
