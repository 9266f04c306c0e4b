namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

/// <summary>
/// Base class for FrontTrack Enum radio sets.
/// </summary>
/// <typeparam name="TItem">Type of value for this RadioSet</typeparam>
public partial class FtEnumRadioSet<TItem> : ComponentBase where TItem : Enum //This ensures we can only create object from enums.
{
    [Parameter]
    public string Name { get; set; } = Guid.NewGuid().ToString();

    private Dictionary<int, string> _dataPoints;

    /// <summary>
    /// Builds the value-to-name map once per instance from the enum's declared members.
    /// </summary>
    public FtEnumRadioSet()
    {
        _dataPoints = new();
        foreach (var e in Enum.GetValues(typeof(TItem)))
        {
            // Casts each member to int, so enums with an underlying type other than int fail here.
            var val = (int)e;
            // Members sharing a numeric value make Add throw on the duplicate key.
            _dataPoints.Add(val, e.ToString());
        }
    }

    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public int? Value { get; set; }
    
    [Parameter]
    public EventCallback<int?> ValueChanged { get; set; }

    protected Task OnValueChange(ChangeEventArgs val)
    {
        // The radio's value attribute holds the member's int, so this converts it back before
        // notifying.
        int value = Convert.ToInt32(val.Value);
        return ValueChanged.InvokeAsync(value);
    }
}
