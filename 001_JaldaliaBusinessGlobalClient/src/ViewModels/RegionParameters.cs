/*
 * Carries a region id and key for a load, plus flags for forcing a reload and for raising
 * OnChange; the OnChange flag defaults to true.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public class RegionParameters : ILoadParameters
{
    public RegionParameters(int regionId, string regionKey, bool forceReload = false)
    {
        RegionId = regionId;
        RegionKey = regionKey;
        ForceReload = forceReload;
    }

    public int RegionId { get; set; }
    public string? RegionKey { get; set; }
    public bool ForceReload { get; set; }
    public bool TriggerOnChanged { get; set; } = true;
}
