/*
 * Names the attachment kinds by number, 1 to 8 without gaps, each distinct so a stored number maps
 * back to one member.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region AttachmentTypeIds

    public enum AttachmentTypeIds {
        Message = 1,
        Note = 2,
        EAV = 3,
        PCF = 4,
        ClaimantMemo = 5,
        ClaimantMemoAddendum = 6,
        UnknownClaimantUpload = 7,
        FaxJob = 8
    }

    #endregion
}
