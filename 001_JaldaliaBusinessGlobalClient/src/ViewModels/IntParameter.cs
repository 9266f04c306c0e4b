/*
 * Load parameters that carry a single integer id; both constructors set TriggerOnChanged to true,
 * and ForceReload stays false unless it is passed in.
 */
namespace Jaldalia.Business.Global.Client.ViewModels;

public class IntParameter : ILoadParameters
{
    public IntParameter(int id)
    {
        Id = id;
        TriggerOnChanged = true;
    }
    public IntParameter(int id, bool forceReload)
    {
        Id = id;
        ForceReload = forceReload;
        TriggerOnChanged = true;
    }

    public int Id { get; set; }
    public bool ForceReload { get; set; }
    public bool TriggerOnChanged { get; set; }
}
