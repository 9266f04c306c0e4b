namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

/// <summary>
/// Service control component model for default InsuranceAgencyDocumentTracking templates.
/// </summary>
public class DefaultTrackingItem
{
    /// <summary>
    /// Insurance agency document default id for tracking entry.
    /// Defined by IAGENCY.INSURANCE_AGENCY_DOCUMENT_TRACKING_DEFAULT.
    /// </summary>
    public int InsuranceAgencyDocumentTrackingDefaultId { get; set; }

    /// <summary>
    /// Text for this document in the lookup table.
    /// </summary>
    public string LookupText { get; set; }

    /// <summary>
    /// Friendly display name for tracking item.
    /// </summary>
    public string Label { get; set; }

    /// <summary>
    /// Indicates whether or not this item will receive a date in the created record.
    /// </summary>
    public bool IsChecked { get; set; }
}
