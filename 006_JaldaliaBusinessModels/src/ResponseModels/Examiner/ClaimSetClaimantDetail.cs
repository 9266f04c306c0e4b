/*
 * Claimant detail that fills the IClaimantDisplay contract for claim sets. Names, phone and email
 * start as empty strings, not null. Name, FirstName and LastName are computed from the two stored
 * claimant name fields.
 */
using System;
using System.Collections.Generic;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;

namespace Jaldalia.Business.Models.ResponseModels.Examiner
{
    public class ClaimSetClaimantDetail : IClaimantDisplay
    {
        #region Obsolete Properties

        /// <summary>
        /// Always an empty string and cannot be set.
        /// </summary>
        public string ReadyToSync => string.Empty;

        public int PersonId { get; set; }

        public int ClaimantId { get; set; }

        public int AddressId { get; set; }
        
        /// <summary>
        /// FirstName and LastName are read-only pass-throughs to ClaimantFirstName and
        /// ClaimantLastName, so changing those changes these.
        /// </summary>
        public string FirstName => ClaimantFirstName;
        public string LastName => ClaimantLastName;

        public int ClaimSetProductClaimantProductCoverageId { get; set; }
        
        public int ClaimSetProductCoverageId { get; set; }
        
        public int ClaimantCarrierProductId { get; set; }

        #endregion

        public string ClaimantFirstName { get; set; } = string.Empty;

        public string ClaimantLastName { get; set; } = string.Empty;

        public string ContactPhone { get; set; } = string.Empty;

        public string MobilePhone { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;

        /// <summary>
        /// Always has a space between the names. With both defaults left empty, Name is a single
        /// space.
        /// </summary>
        public string Name => ClaimantFirstName + " " + ClaimantLastName;

        public string LastSyncDateTime => throw new NotImplementedException("LastSyncDateTime has not been implemented for ClaimSetClaimantDetail");

        public DateTime ClaimantAccountCreatedDateTime => throw new NotImplementedException("ClaimantAccountCreatedDateTime has not been implemented for ClaimSetClaimantDetail");

        public DateTime? FirstContactDate => throw new NotImplementedException("FirstContactDate has not been implemented for ClaimSetClaimantDetail");

        /// <summary>
        /// Not initialized, so it stays null until set.
        /// </summary>
        public AccountAddress Address { get; set; }

        public List<ClaimSetProductClaimantCoverage> ClaimSetProductClaimantCoverages => throw new NotImplementedException("ClaimSetProductClaimantCoverages has not been implemented for ClaimSetClaimantDetail");
    }
}
