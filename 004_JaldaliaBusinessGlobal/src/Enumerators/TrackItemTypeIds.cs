/*
 * Tracked item kinds (reports, document PDFs and job events), implicitly numbered 1 through 8.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum TrackItemTypeIds
    {
        PlacementReport = 1,
        TriageReport ,
        JADocumentPdf ,
        TWADocumentPdf ,
        PCFDocumentPdf ,
        ClaimantStatusReport ,
        JobApplied,
        JobViewed
    }
}
