namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Maps seven document tracking kinds to the integers 1 through 7, separating carrier
    /// documents, user uploads and enclosures from three non-attachment variants that differ in
    /// their date handling.
    /// </summary>
    public enum DocumentTrackingTypeIds
    {
        LifeWaiverTask = 1,
        CustomCarrierDocument = 2,
        NonAttachmentItem = 3,
        NonAttachmentItemWithFromDate = 4,
        NonAttachmentItemWithDateRange = 5,
        UserUpload = 6,
        Enclosure = 7,
    }
}
