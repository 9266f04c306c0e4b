namespace Jaldalia.Business.Models.BusinessModels
{
    /// <summary>
    /// An ICD-9 code kept as major and minor parts plus a preformatted code.
    /// </summary>
    public class Icd9Code
    {
        /// <summary>
        /// gets or sets the Id for the Icd9Code
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// gets or sets the major for the Icd9Code
        /// </summary>
        public string Major { get; set; }

        /// <summary>
        /// gets or sets the minor for the Icd9Code
        /// </summary>
        public string Minor { get; set; }

        /// <summary>
        /// gets or sets the formatted code for the Icd9Code
        /// </summary>
        public string FormattedCode { get; set; }

        /// <summary>
        /// Gets or sets the description for the Icd9Code
        /// </summary>
        public string Description { get; set; }
    }
}
