namespace Jaldalia.Business.Models.BusinessModels
{
    /// <summary>
    /// An ICD-10 entry. ValidForCoding, Active and Revision are kept as separate flags, so a code
    /// can be active without being valid for coding.
    /// </summary>
    public class Icd10Code
    {
        /// <summary>
        /// gets or sets the Id for the Icd10Code
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// gets or sets the code for the Icd10Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// gets or sets the formatted code for the Icd10Code
        /// </summary>
        public string FormattedCode { get; set; }

        /// <summary>
        /// gets or sets whether the code is valid for coding for the Icd10Code
        /// </summary>
        public bool ValidForCoding { get; set; }

        /// <summary>
        /// gets or sets the short description for the Icd10Code
        /// </summary>
        public string ShortDescription { get; set; }

        /// <summary>
        /// gets or sets the long description for the Icd10Code
        /// </summary>
        public string LongDescription { get; set; }

        /// <summary>
        /// gets or sets whether the code is active for the Icd10Code
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// gets or sets whether the code is a revision for the Icd10Code
        /// </summary>
        public bool Revision { get; set; }
    }
}
