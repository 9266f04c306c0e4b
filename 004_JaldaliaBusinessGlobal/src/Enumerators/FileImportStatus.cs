namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Orders file import stages from PendingValidation (1) to UploadComplete (5), with
    /// ValidationFailed at 2.
    /// </summary>
    public enum FileImportStatus
    {
        PendingValidation = 1,
        ValidationFailed = 2,
        PendingUpload = 3,
        InProgress = 4,
        UploadComplete = 5
    }
}
