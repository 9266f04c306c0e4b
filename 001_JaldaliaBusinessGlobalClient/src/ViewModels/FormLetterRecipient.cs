/*
 * Holds one row of a form-letter recipient list: the claimant carrier product and person it refers
 * to, flags for enabled, editable and has-address, and a sort position. Every property can be set
 * after construction.
 */
namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class FormLetterRecipient(int claimantCarrierProductId, string recipientName, int recipientPersonId,
        bool hasAddress = false, int sortOrder = 0)
    {
        public int ClaimantCarrierProductId { get; set; } = claimantCarrierProductId;
        public string RecipientName { get; set; } = recipientName;
        public int RecipientPersonId { get; set; } = recipientPersonId;
        /// <summary>
        /// The constructor does not set this, so a new recipient starts disabled.
        /// </summary>
        public bool Enabled { get; set; }
        public bool CanEdit { get; set; } = false;
        public bool HasAddress { get; set; } = hasAddress;
        public int SortOrder { get; set; } = sortOrder;

        public override string ToString()
        {
            return $"ClaimantCarrierProductId: {ClaimantCarrierProductId}, RecipientName: {RecipientName}, RecipientPersonId: {RecipientPersonId}, Enabled: {Enabled}, CanEdit: {CanEdit}, HasAddress: {HasAddress}";
        }
    }
}
