namespace Jaldalia.Business.Models.PostModels
{
    /// <summary>
    /// Model used to create validator inbound claimant object. Derived from CreateClaimRequest
    /// </summary>
    public class CreateValidatorClaimantSubmission
    {
        /// <summary>
        /// Insurance Agency Id 
        /// </summary>
        public int InsuranceAgencyId{ get; set; }
        /// <summary>
        /// Carrier Product Id
        /// </summary>
        public int? CarrierProductId { get; set; }
        
        /// <summary>
        /// Person who created Name Spoof
        /// </summary>
        public string? OperatorName { get; set; }
        
        /// <summary>
        /// Claimant first name  
        /// </summary>
        public string? FirstName { get; set; }
        
        /// <summary>
        /// Claimant last name
        /// </summary>
        public string? LastName { get; set; }
        /// <summary>
        /// Claimant DOB
        /// </summary>
        public DateTime? DateOfBirth { get; set; }
        
        /// <summary>
        /// Claim/Certificate/Policy number
        /// </summary>
        public string? PolicyNumber { get; set; }
    }
}
