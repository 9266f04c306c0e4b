/*
 * Builds an int-keyed list of choices from the members of enum TItem and reports the chosen int
 * through two-way bindings. Value and NullableValue both read and write one backing field, and -1
 * stands for null on the nullable side. OnParametersSet rebuilds the choice dictionary on every
 * parameter update and can put a placeholder entry first. OnValueChanged raises both change
 * callbacks when a new int arrives.
 */
using System.Linq.Expressions;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtEnumSelectList<TItem> : ComponentBase where TItem : System.Enum
{
    [Parameter] public string? Id { get; set; } = null;
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool HasNoneItem { get; set; } = false;
    [Parameter] public bool AllowDefaultValue { get; set; } = true;
    [Parameter] public int DefaultValue { get; set; } = 0;
    
    [Parameter]
    public int Value
    {
        get => _value;
        set => _value = value;
    }
    
    [Parameter]
    public int? NullableValue
    {
        // A stored -1 reads back as null; any other value, including 0, is returned unchanged.
        get
        {
            if (_value != -1)
            {
                return _value;
            }

            return null;
        }
        set => _value = value ?? -1;
    }

    [Parameter] public EventCallback<int> ValueChanged { get; set; }
    [Parameter] public EventCallback<int?> NullableValueChanged { get; set; }
    /// <summary>
    /// Input that is not a boxed int is ignored and raises no callback. For a choice of 0 or below,
    /// NullableValueChanged fires first with the int and then again with null, so a placeholder
    /// choice reaches nullable bindings as null.
    /// </summary>
    protected async Task OnValueChanged(object val)
    {
        _logger.LogDebug("Value has changed to {Value}", val);
        
        if (val is int intVal)
        {
            _value = intVal;
        }
        else
        {
            return;
        }
        
        _logger.LogDebug("Setting value to {Value}", _value);
        await NullableValueChanged.InvokeAsync(_value);
        await ValueChanged.InvokeAsync(_value);

        if (intVal <= 0)
        {
            _logger.LogDebug("Setting nullable value to null");
            await NullableValueChanged.InvokeAsync(null);
        }
    }
    private Dictionary<int, string>? _dataPoints;

    private int _value = default;
    protected override void OnParametersSet()
    {
        _dataPoints = new Dictionary<int, string>();

        if (AllowDefaultValue)
        {
            // If DefaultValue equals a member's numeric value, this entry keeps the key and the
            // member is skipped in the loop below.
            _dataPoints.Add(DefaultValue, HasNoneItem ? "None" : "Select One");
        }

        foreach (TItem enumValue in typeof(TItem).GetEnumValues())
        {
            // Keyed by the member's int value; only the first entry for a given value is kept.
            var v = Convert.ToInt32(enumValue);
            _dataPoints.TryAdd(v, enumValue.ToLabel() ?? string.Empty);
        }

        base.OnParametersSet();
    }
    [Inject] private ILogger<FtEnumSelectList<TItem>> _logger { get; set; } = null!;
}
