/*
 * Letter recipient row with a selection flag and a HasAddress marker.
 */
namespace Jaldalia.Business.Models.ResponseModels.Examiner
{
    public class ClaimSetLetterRecipient
    {
        public int PersonId { get; set; }

        public string? ClaimantFirstName { get; set; }
        public string? ClaimantLastName { get; set; }
        public int ClaimantCarrierProductId { get; set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Adds a space only when the first name is not blank, so a null or whitespace first name
        /// gives just the last name.
        /// </summary>
        public string Name => ClaimantFirstName + (string.IsNullOrWhiteSpace(ClaimantFirstName) ? "" : " ") + ClaimantLastName;

        public bool HasAddress { get; set; }
    }
}
