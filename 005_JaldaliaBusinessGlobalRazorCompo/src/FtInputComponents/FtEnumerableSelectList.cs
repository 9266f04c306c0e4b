/*
 * Wraps a dropdown over a plain sequence of strings, where each string is both the text shown and
 * the value returned. Sizing follows the dictionary list: more than 25 items turn on virtual
 * scrolling with a page size of 25, and an "auto" height then becomes 300px. A string selection
 * fires OnChange before ValueChanged.
 */
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

/// <summary>
/// Base class for FrontTrack blazor select lists. Contains logic for default settings across all select lists
/// </summary>
public partial class FtEnumerableSelectList : ComponentBase
{
    [Parameter]
    public string Id { get; set; }

    [Parameter, EditorRequired]
    public IEnumerable<string> Data { get; set; }
    
    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public string Value { get; set; }
    
    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }
    
    [Parameter]
    public EventCallback<string> OnChange { get; set; }

    protected async Task OnValueChanged(object val)
    {
        // Null, or a value that isn't a string, returns early, so clearing the selection sends no
        // callback.
        if (val is not string value)
        {
            return;
        }

        await OnChange.InvokeAsync(value);
        await ValueChanged.InvokeAsync(value);
    }

    [Parameter]
    public bool Filterable { get; set; } = false;

    [Parameter]
    public string DropdownHeight
        { get => _dropdownHeight == "auto" && ScrollMode == Telerik.Blazor.DropDownScrollMode.Virtual ? "300px" : _dropdownHeight; set => _dropdownHeight = value; }

    /// <summary>
    /// The count comes from InternalData, so Data is enumerated and copied into a new list each
    /// time this is read. Null Data leaves the count null and picks Classic.
    /// </summary>
    private Telerik.Blazor.DropDownScrollMode ScrollMode =>
        InternalData?.Count > 25 ? Telerik.Blazor.DropDownScrollMode.Virtual : Telerik.Blazor.DropDownScrollMode.Classic;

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
    /// Null when Data is null; otherwise a fresh copy, so changes to it never reach Data.
    /// </summary>
    private List<string> InternalData => Data?.ToList();
    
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
