namespace Jaldalia.Business.Services
{
	/// <summary>
	/// Types of fileRepositories 
	/// </summary>
	public enum RepositoryType
	{
        /// <summary>
		/// Includes both the SVO & STS repositories 
		/// </summary>
		Attachments,

		/// <summary>
		/// When a user clicks "Do it later" and requests a link, this is hit
		/// </summary>
		IncompleteDocument,

		/// <summary>
		/// When OCR fails for Kofax, these are generally the files that are sent back
		/// </summary>
		Kofax,

        /// <summary>
        /// Rating Response XMLS
        /// </summary>
        Validator,

        /// <summary>
        /// Nearly all of the PDFs used in the site should be going through here
        /// </summary>
        CustomCarrierDocuments
    }
}
