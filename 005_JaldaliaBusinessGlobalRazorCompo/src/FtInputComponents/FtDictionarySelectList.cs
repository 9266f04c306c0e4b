/*
 * Wraps a dropdown over a dictionary, showing each entry's value as text and using its key as the
 * selected value. Data is projected into Key/Value items, which is why TextField and ValueField
 * default to "Value" and "Key". Lists of more than 25 entries switch to virtual scrolling with a
 * page size of 25, and an "auto" height then becomes 300px. A selection of type TValue fires
 * OnChange, then ValueChanged.
 */
namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

/// <summary>
/// Base class for FrontTrack blazor select lists. Contains logic for default settings across all select lists
/// </summary>
/// <typeparam name="TValue">Type of value for this select list</typeparam>
public partial class FtDictionarySelectList<TValue> : ComponentBase
{
    [Parameter]
    public string Id { get; set; }

    [Parameter, EditorRequired]
    public Dictionary<TValue, string> Data { get; set; }
    
    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public TValue Value { get; set; }
    
    [Parameter]
    public EventCallback<TValue> ValueChanged { get; set; }
    
    [Parameter]
    public EventCallback<TValue> OnChange { get; set; }

    protected async Task OnValueChanged(object val)
    {
        // Null, or a value of another type, fails this pattern, so no callback fires for it.
        if (val is not TValue value)
        {
            return;
        }

        await OnChange.InvokeAsync(value);
        await ValueChanged.InvokeAsync(value);
    }

    [Parameter]
    public bool Filterable { get; set; } = false;

    /// <summary>
    /// A height set to anything other than "auto" is returned unchanged, whatever the scroll mode.
    /// </summary>
    [Parameter]
    public string DropdownHeight
        { get => _dropdownHeight == "auto" && ScrollMode == Telerik.Blazor.DropDownScrollMode.Virtual ? "300px" : _dropdownHeight; set => _dropdownHeight = value; }

    /// <summary>
    /// For example, 26 entries give Virtual, a PageSize of 25 and, with the height left at "auto",
    /// a 300px dropdown. 25 entries, or null Data, give Classic and a PageSize of 0, because a null
    /// count does not compare greater than 25.
    /// </summary>
    private Telerik.Blazor.DropDownScrollMode ScrollMode =>
        Data?.Count > 25 ? Telerik.Blazor.DropDownScrollMode.Virtual : Telerik.Blazor.DropDownScrollMode.Classic;

    private int PageSize => ScrollMode == Telerik.Blazor.DropDownScrollMode.Virtual ? 25 : 0;

    [Parameter]
    public string TextField { get; set; } = "Value";
    
    [Parameter]
    public string ValueField { get; set; } = "Key";
    
    [Parameter]
    public string DefaultText { get; set; } = "Select One...";
    
    [Parameter]
    public bool Enabled { get; set; } = true;
    
    [Parameter]
    public string Width { get; set; } = "100%";
    
    [Parameter]
    public string Class { get; set; } = "ft-dropdown";

    [Parameter]
    public Telerik.Blazor.StringFilterOperator FilterOperator { get; set; }= Telerik.Blazor.StringFilterOperator.Contains; //Default to contains

    [Parameter]
    public int FilterDebounceDelay { get; set; } = 200; //Default to 200ms
    
    [Parameter]
    public string MaxDropdownHeight { get; set; } = "50vh";

    private string _dropdownHeight = "auto";

    /// <summary>
    /// Builds new items on every read, and is null while Data is null.
    /// </summary>
    private IEnumerable<KeyValueItem<TValue>> InternalData => Data?.Select(s => new KeyValueItem<TValue>(s.Key, s.Value));

    private class KeyValueItem<T>
    {
        public KeyValueItem(T key, string value)
        {
            Key = key;
            Value = value;
        }

        public T Key { get; }
        public string Value { get; }
    }
}
