using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents;

using System.Text.Json.Nodes;

/// <summary>
/// Model representing a service control button for Regions
/// </summary>
public class RegionServiceControlButton
{
    /// <summary>
    /// Unique numeric identifier of service control. All service controls currently
    /// require a numeric Id param in their api call.
    /// </summary>
    public long Id { get; set; }

    public string LookupValue { get; set; }

    /// <summary>
    /// The only members read by the shown controls are Id, used in the execute route, and the
    /// handler below.
    /// </summary>
    public string RegionPrimaryKey { get; set; }

    /// <summary>
    /// Name displayed as the button's title.
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    /// Description displayed as tooltip on rendered control.
    /// </summary>
    public string DisplayDescription { get; set; }

    /// <summary>
    /// Holds control-specific settings as raw JSON, read by each control type as it needs.
    /// </summary>
    public JsonObject Data { get; set; }

    /// <summary>
    /// DisabledReasons are shown in a tooltip, so the button can explain why it is unavailable.
    /// </summary>
    public bool Disabled { get; set; }

    /// <summary>
    /// These will be implemented as tooltips on the control view model component
    /// </summary>
    public string[] DisabledReasons { get; set; }

    /// <summary>
    /// Function used for rendering the control instance.
    /// </summary>
    public Func<Task> OnRenderControl { get; set; }

    /// <summary>
    /// Lower numbered items will be displayed first.
    /// </summary>
    public int DisplayOrder { get; set; }
}
