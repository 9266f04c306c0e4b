// Part of a stand-in for Telerik UI for Blazor: the drop-down, combo box, auto-complete, multi-select and list view.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.DataSource;

namespace Telerik.Blazor.Components;

/// <summary>A select of Data; each item shows TextField and gives ValueField (or the item itself).</summary>
public class TelerikDropDownList<TItem, TValue> : TelerikInputBase<TValue>
{
    private List<TItem> _shown = [];
    private string _filter = "";

    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string ValueField { get; set; } = "Value";
    [Parameter] public string? DefaultText { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public bool Filterable { get; set; }
    [Parameter] public StringFilterOperator FilterOperator { get; set; }
    [Parameter] public int FilterDebounceDelay { get; set; }
    /// <summary>
    /// ScrollMode, PageSize and ItemHeight are accepted but unused in this stub, so the list is
    /// never virtualized, unlike Telerik, which virtualizes the popup when ScrollMode is Virtual.
    /// </summary>
    [Parameter] public DropDownScrollMode ScrollMode { get; set; }
    [Parameter] public int PageSize { get; set; }
    [Parameter] public int ItemHeight { get; set; }
    /// <summary>Popup settings; the browser's own list needs none.</summary>
    [Parameter] public RenderFragment? DropDownListSettings { get; set; }
    /// <summary>Popup settings; the browser's own list needs none.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private Task PickAsync(ChangeEventArgs e) =>
        SetValueAsync(int.TryParse(e.Value?.ToString(), out var i) && i < _shown.Count ? Ui.Value<TValue>(_shown[i], ValueField)! : default!, true);

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        // Filtering here always keeps items whose text contains the typed string, ignoring case,
        // and FilterOperator is never read, unlike Telerik, which matches with the chosen
        // operator, StartsWith by default.
        _shown = Ui.Items(Data).Cast<TItem>()
            .Where(i => _filter.Length == 0 || Ui.Text(i, TextField).Contains(_filter, StringComparison.CurrentCultureIgnoreCase)).ToList();
        var selected = _shown.FindIndex(i => EqualityComparer<TValue>.Default.Equals(Ui.Value<TValue>(i, ValueField), Value));
        b.OpenElement(0, "span");
        b.AddAttribute(1, "class", "k-dropdownlist");
        b.AddAttribute(2, "style", Ui.Style(("display", "inline-flex"), ("flex-direction", "column"), ("width", Width)));
        if (Filterable)
        {
            b.OpenElement(3, "input");
            b.AddAttribute(4, "class", "k-input k-searchbox");
            b.AddAttribute(5, "placeholder", "Filter");
            b.AddAttribute(6, "disabled", !Enabled);
            b.AddAttribute(7, "value", _filter);
            b.AddAttribute(8, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _filter = e.Value?.ToString() ?? ""));
            b.SetUpdatesAttributeName("value");
            b.CloseElement();
        }
        b.OpenElement(9, "select");
        b.AddMultipleAttributes(10, AdditionalAttributes);
        b.AddAttribute(11, "id", Id);
        b.AddAttribute(12, "class", InputClass(Ui.Css("k-input", CssClass)));
        b.AddAttribute(13, "disabled", !Enabled);
        b.AddAttribute(14, "value", selected < 0 ? "" : selected.ToString());
        b.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, PickAsync));
        b.AddAttribute(16, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, BlurAsync));
        if (DefaultText is not null || selected < 0)
        {
            b.OpenElement(17, "option");
            b.AddAttribute(18, "value", "");
            b.AddAttribute(19, "hidden", DefaultText is null);
            b.AddContent(20, DefaultText);
            b.CloseElement();
        }
        for (var i = 0; i < _shown.Count; i++)
        {
            b.OpenElement(21, "option");
            b.AddAttribute(22, "value", i.ToString());
            b.AddContent(23, Ui.Text(_shown[i], TextField));
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }
}

/// <summary>Size of a drop-down's popup; the browser's own list ignores it.</summary>
public class DropDownListPopupSettings : ComponentBase
{
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? MaxHeight { get; set; }
    [Parameter] public string? Width { get; set; }
}

/// <summary>A text input offering the items OnRead returns for what is typed; picking one binds its ValueField.</summary>
public class TelerikComboBox<TItem, TValue> : TelerikInputBase<TValue>
{
    private readonly string _listId = "k-list-" + Guid.NewGuid().ToString("N");
    private List<TItem> _items = [];

    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string ValueField { get; set; } = "Value";
    /// <summary>
    /// Filterable is never read in this stub: ReadAsync sends any typed text to OnRead as a filter,
    /// while Telerik's combo box only filters when Filterable is true.
    /// </summary>
    [Parameter] public bool Filterable { get; set; }
    [Parameter] public EventCallback<ComboBoxReadEventArgs> OnRead { get; set; }

    protected override string? ToText(TValue value) =>
        _items.Where(i => EqualityComparer<TValue>.Default.Equals(Ui.Value<TValue>(i, ValueField), value)).Select(i => Ui.Text(i, TextField)).FirstOrDefault()
        ?? value?.ToString();

    private async Task ReadAsync(string? text)
    {
        var args = new ComboBoxReadEventArgs { Request = { PageSize = 50 } };
        if (!string.IsNullOrEmpty(text))
            args.Request.Filters.Add(new FilterDescriptor { Value = text });
        await OnRead.InvokeAsync(args);
        _items = Ui.Items(args.Data).OfType<TItem>().ToList();
    }

    protected override async Task OnInitializedAsync()
    {
        await ReadAsync(null);
        CurrentText = ToText(Value);
    }

    protected override async Task InputAsync(ChangeEventArgs e)
    {
        CurrentText = e.Value?.ToString();
        if (await DebounceAsync())
            await ReadAsync(CurrentText);
    }

    protected override async Task CommitAsync(ChangeEventArgs e)
    {
        var text = e.Value?.ToString();
        var item = _items.FirstOrDefault(i => Ui.Text(i, TextField) == text);
        if (string.IsNullOrEmpty(text) || item is not null)
            await SetValueAsync(item is null ? default! : Ui.Value<TValue>(item, ValueField)!, true);
        CurrentText = ToText(Value);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        RenderInput(b, "input", "text", x => x.AddAttribute(20, "list", _listId));
        b.OpenElement(30, "datalist");
        b.AddAttribute(31, "id", _listId);
        foreach (var item in _items)
        {
            b.OpenElement(32, "option");
            b.AddAttribute(33, "value", Ui.Text(item, TextField));
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>A text input suggesting the ValueField texts of Data.</summary>
public class TelerikAutoComplete<TItem> : TelerikInputBase<string>
{
    private readonly string _listId = "k-list-" + Guid.NewGuid().ToString("N");

    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string? ValueField { get; set; }
    [Parameter] public string? Placeholder { get; set; }
    /// <summary>
    /// Filterable and FilterOperator are ignored in this stub, and the browser's datalist does its
    /// own matching on the typed text, unlike Telerik, which filters with FilterOperator,
    /// StartsWith by default.
    /// </summary>
    [Parameter] public bool Filterable { get; set; }
    [Parameter] public StringFilterOperator FilterOperator { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        RenderInput(b, "input", "text", x =>
        {
            x.AddAttribute(20, "list", _listId);
            x.AddAttribute(21, "placeholder", Placeholder);
        });
        b.OpenElement(30, "datalist");
        b.AddAttribute(31, "id", _listId);
        foreach (var text in Ui.Items(Data).Select(i => Ui.Text(i, ValueField)).Distinct())
        {
            b.OpenElement(32, "option");
            b.AddAttribute(33, "value", text);
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>A multiple select of Data bound to the list of chosen ValueFields.</summary>
public class TelerikMultiSelect<TItem, TValue> : TelerikInputBase<List<TValue>>
{
    private List<TItem> _shown = [];

    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string ValueField { get; set; } = "Value";
    /// <summary>
    /// Filterable and FilterOperator are ignored here, and the native multiple select offers no
    /// search box, unlike Telerik's multi-select, which filters its list when Filterable is true.
    /// </summary>
    [Parameter] public bool Filterable { get; set; }
    [Parameter] public StringFilterOperator FilterOperator { get; set; }

    private Task PickAsync(ChangeEventArgs e) => SetValueAsync(
        (e.Value as IEnumerable<string> ?? []).Select(int.Parse).Where(i => i < _shown.Count).Select(i => Ui.Value<TValue>(_shown[i], ValueField)!).ToList(), true);

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        _shown = Ui.Items(Data).Cast<TItem>().ToList();
        b.OpenElement(0, "select");
        b.AddMultipleAttributes(1, AdditionalAttributes);
        b.AddAttribute(2, "multiple", true);
        b.AddAttribute(3, "id", Id);
        b.AddAttribute(4, "class", InputClass("k-multiselect k-input"));
        b.AddAttribute(5, "style", Ui.Style(("width", Width)));
        b.AddAttribute(6, "disabled", !Enabled);
        b.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, PickAsync));
        b.AddAttribute(8, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, BlurAsync));
        for (var i = 0; i < _shown.Count; i++)
        {
            b.OpenElement(9, "option");
            b.AddAttribute(10, "value", i.ToString());
            b.AddAttribute(11, "selected", Value?.Contains(Ui.Value<TValue>(_shown[i], ValueField)!) == true);
            b.AddContent(12, Ui.Text(_shown[i], TextField));
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>Renders Template for each item of Data.</summary>
public class TelerikListView<TItem> : ComponentBase
{
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public RenderFragment<TItem>? Template { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "k-listview");
        b.AddAttribute(2, "style", Ui.Style(("height", Ui.Length(Height)), ("overflow", "auto")));
        foreach (var item in Data ?? [])
            b.AddContent(3, Template?.Invoke(item));
        b.CloseElement();
    }
}
