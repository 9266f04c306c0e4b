/*
 * Names the processing states of an attachment request, 1 to 4, from Queued to InError.
 */
namespace Jaldalia.Business.Global.Enumerators {

    #region AttachmentRequestStatus

    public enum AttachmentRequestStatus {

        Queued = 1,
        InProgress = 2,
        Completed = 3,
        InError = 4

    }

    #endregion
}
