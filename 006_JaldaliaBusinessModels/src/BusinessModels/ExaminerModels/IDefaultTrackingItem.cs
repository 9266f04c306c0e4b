/*
 * Contract for a default document-tracking item with a checked flag and full, short and lookup
 * text.
 */
namespace Jaldalia.Business.Models.BusinessModels.ExaminerModels;

public interface IDefaultTrackingItem
{
    public int InsuranceAgencyDocumentTrackingDefaultId { get; set; }
    public bool IsChecked { get; set; }
    public string Text { get; set; }
    public string ShortText { get; set; }
    public string LookupText { get; set; }
}
