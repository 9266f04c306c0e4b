// Part of a stand-in for Telerik UI for Blazor: the grid, its columns, commands and export.
using System.Globalization;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components.Grid;

namespace Telerik.Blazor.Components;

/// <summary>What the grid's columns, commands and export talk to.</summary>
internal interface IGridHost
{
    void Add(object part);
    void Remove(object part);
    bool IsEditing(object? item);
    Task Command(string command, object? item);
}

/// <summary>The grid and row a command button is in (no row in the toolbar).</summary>
internal sealed record GridRow(IGridHost Grid, object? Item);

/// <summary>
/// A table of Data with the registered GridColumns: sorts by a column's Field when Sortable, pages when Pageable,
/// edits a row through the Edit/Save/Cancel commands and exports through the ExcelExport command.
/// </summary>
public class TelerikGrid<TItem> : ComponentBase, IGridHost
{
    private static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)!;
    private readonly List<object> _parts = [];
    private int _page = 1;
    private GridColumn? _sortBy;
    private bool _descending;
    private object? _editing;
    private TItem? _edited;

    [Inject] private TelerikJs Js { get; set; } = default!;
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public bool Pageable { get; set; }
    [Parameter] public int PageSize { get; set; } = 10;
    [Parameter] public bool Sortable { get; set; }
    /// <summary>
    /// Resizable and Reorderable are read nowhere here, so columns can be neither resized nor
    /// dragged, unlike Telerik.
    /// </summary>
    [Parameter] public bool Resizable { get; set; }
    [Parameter] public bool Reorderable { get; set; }
    /// <summary>
    /// EditMode is ignored: in every mode, None included, a row is edited only through the Edit
    /// command, whereas Telerik's Incell mode edits a cell when it is clicked.
    /// </summary>
    [Parameter] public GridEditMode EditMode { get; set; }
    [Parameter] public GridFilterMode FilterMode { get; set; }
    [Parameter] public GridSelectionMode SelectionMode { get; set; }
    /// <summary>Rows clicked are added to or removed from this list.</summary>
    [Parameter] public IEnumerable<TItem>? SelectedItems { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public EventCallback<GridCommandEventArgs> OnUpdate { get; set; }
    [Parameter] public EventCallback<GridRowClickEventArgs> OnRowClick { get; set; }
    [Parameter] public Action<GridRowRenderEventArgs>? OnRowRender { get; set; }
    [Parameter] public RenderFragment? GridColumns { get; set; }
    [Parameter] public RenderFragment? GridToolBarTemplate { get; set; }
    [Parameter] public RenderFragment? GridSettings { get; set; }
    [Parameter] public RenderFragment? GridExport { get; set; }
    [Parameter] public RenderFragment? NoDataTemplate { get; set; }

    /// <summary>Reads Data again and redraws.</summary>
    public void Rebind() => InvokeAsync(StateHasChanged);

    void IGridHost.Add(object part) => _parts.Add(part);

    void IGridHost.Remove(object part) => _parts.Remove(part);

    bool IGridHost.IsEditing(object? item) => item is not null && ReferenceEquals(item, _editing);

    async Task IGridHost.Command(string command, object? item)
    {
        // Any command other than these four only redraws here; Telerik handles Add and Delete
        // through OnCreate and OnDelete and runs a custom button's OnClick.
        switch (command)
        {
            case "Edit" when item is TItem:
                _editing = item;
                _edited = (TItem)Clone.Invoke(item, null)!;
                break;
            case "Save" when _edited is not null:
                var args = new GridCommandEventArgs { Item = _edited };
                await OnUpdate.InvokeAsync(args);
                if (!args.IsCancelled)
                    (_editing, _edited) = (null, default);
                break;
            case "Cancel":
                (_editing, _edited) = (null, default);
                break;
            case "ExcelExport":
                await ExportAsync();
                break;
        }
        StateHasChanged();
    }

    private List<TItem> Sorted()
    {
        var rows = Data?.ToList() ?? [];
        if (_sortBy?.Field is { } field)
            rows = (_descending ? rows.OrderByDescending(r => Ui.Field(r, field), Comparer<object?>.Default)
                : rows.OrderBy(r => Ui.Field(r, field), Comparer<object?>.Default)).ToList();
        return rows;
    }

    private async Task ExportAsync()
    {
        var export = _parts.OfType<GridExcelExport>().FirstOrDefault();
        var rows = Sorted();
        var args = new GridBeforeExcelExportEventArgs
        {
            Columns = _parts.OfType<GridColumn>().Where(c => c.Field is not null).Select(c => new GridExcelExportColumn { Title = c.Title ?? c.Field, Field = c.Field }).ToList(),
            Data = (export?.AllPages == true || !Pageable ? rows : rows.Skip((_page - 1) * PageSize).Take(PageSize)).Cast<object>()
        };
        if (export is not null)
            await export.OnBeforeExport.InvokeAsync(args);
        if (args.IsCancelled)
            return;
        static string Cell(object? v) => "\"" + ((v as IFormattable)?.ToString(null, CultureInfo.CurrentCulture) ?? v?.ToString() ?? "").Replace("\"", "\"\"") + "\"";
        var csv = new StringBuilder().AppendLine(string.Join(",", args.Columns.Select(c => Cell(c.Title))));
        foreach (var row in args.Data ?? [])
            csv.AppendLine(string.Join(",", args.Columns.Select(c => Cell(Ui.Field(row, c.Field)))));
        await Js.Save((export?.FileName ?? "Export") + ".csv", "text/csv", [.. Encoding.UTF8.GetPreamble(), .. Encoding.UTF8.GetBytes(csv.ToString())]);
    }

    private async Task RowClickAsync(TItem row)
    {
        // Selection ignores SelectionMode and Ctrl or Shift: a click toggles the row in the bound
        // collection itself, and only when that collection is a writable ICollection, with no
        // SelectedItemsChanged event as Telerik raises.
        if (SelectedItems is ICollection<TItem> { IsReadOnly: false } selected && !selected.Remove(row))
            selected.Add(row);
        await OnRowClick.InvokeAsync(new GridRowClickEventArgs { Item = row });
    }

    private void Sort(GridColumn column)
    {
        (_sortBy, _descending) = _sortBy != column ? (column, false) : _descending ? (null, false) : (column, true);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-grid", Class));
        b.AddAttribute(2, "style", Ui.Style(("height", Height), ("width", Width), ("overflow", "auto")));
        Ui.Cascade<IGridHost>(b, 3, this, x =>
        {
            x.AddContent(0, GridColumns);
            x.AddContent(1, GridSettings);
            x.AddContent(2, GridExport);
        });
        if (GridToolBarTemplate is not null)
        {
            b.OpenElement(7, "div");
            b.AddAttribute(8, "class", "k-grid-toolbar k-toolbar");
            Ui.Cascade(b, 9, new GridRow(this, null), GridToolBarTemplate, false);
            b.CloseElement();
        }
        b.OpenComponent<RenderAfter>(13);
        b.AddComponentParameter(14, "Content", (RenderFragment)RenderTable);
        b.CloseComponent();
        b.CloseElement();
    }

    private void RenderTable(RenderTreeBuilder b)
    {
        var rows = Sorted();
        var pages = Pageable ? Math.Max(1, (rows.Count + PageSize - 1) / PageSize) : 1;
        _page = Math.Clamp(_page, 1, pages);
        var columns = _parts.Where(p => p is GridColumn or GridCommandColumn).ToList();
        b.OpenElement(0, "table");
        b.AddAttribute(1, "class", "k-table k-grid-table");
        b.AddAttribute(2, "style", "width:100%");
        b.OpenElement(3, "thead");
        b.OpenElement(4, "tr");
        foreach (var part in columns)
        {
            var column = part as GridColumn;
            b.OpenElement(5, "th");
            b.AddAttribute(6, "class", Ui.Css("k-header", column?.HeaderClass));
            b.AddAttribute(7, "style", Ui.Style(("width", column?.Width ?? (part as GridCommandColumn)?.Width), ("cursor", Sortable && column?.Field is not null ? "pointer" : null)));
            if (Sortable && column?.Field is not null)
                b.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Sort(column)));
            if (column?.HeaderTemplate is not null)
                b.AddContent(9, column.HeaderTemplate);
            else
                b.AddContent(10, column?.Title ?? column?.Field);
            if (column is not null && column == _sortBy)
                b.AddContent(11, _descending ? " \u25BC" : " \u25B2");
            b.CloseElement();
        }
        b.CloseElement();
        // Only the FilterCellTemplate markup is drawn, with an empty context, and rows are never
        // filtered; FilterMenu shows nothing, unlike Telerik, which filters Data in both modes.
        if (FilterMode == GridFilterMode.FilterRow && columns.OfType<GridColumn>().Any(c => c.FilterCellTemplate is not null))
        {
            b.OpenElement(12, "tr");
            b.AddAttribute(13, "class", "k-filter-row");
            foreach (var part in columns)
            {
                b.OpenElement(14, "td");
                b.AddContent(15, (part as GridColumn)?.FilterCellTemplate?.Invoke(new FilterCellTemplateContext()));
                b.CloseElement();
            }
            b.CloseElement();
        }
        b.CloseElement();
        b.OpenElement(16, "tbody");
        if (rows.Count == 0)
        {
            b.OpenElement(17, "tr");
            b.OpenElement(18, "td");
            b.AddAttribute(19, "colspan", Math.Max(1, columns.Count));
            if (NoDataTemplate is not null)
                b.AddContent(20, NoDataTemplate);
            else
                b.AddContent(21, "No records available.");
            b.CloseElement();
            b.CloseElement();
        }
        foreach (var row in Pageable ? rows.Skip((_page - 1) * PageSize).Take(PageSize) : rows)
        {
            var render = new GridRowRenderEventArgs { Item = row };
            OnRowRender?.Invoke(render);
            var editing = ReferenceEquals(row, _editing);
            b.OpenElement(22, "tr");
            b.AddAttribute(23, "class", Ui.Css("k-table-row", render.Class, SelectedItems?.Contains(row) == true ? "k-selected" : null));
            b.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RowClickAsync(row)));
            foreach (var part in columns)
            {
                b.OpenElement(25, "td");
                if (part is GridCommandColumn command)
                    Ui.Cascade(b, 26, new GridRow(this, row), command.ChildContent?.Invoke(row!), false);
                else if (part is GridColumn column)
                {
                    b.AddAttribute(30, "style", column.TextAlign is null ? null : "text-align:center");
                    if (editing && column.Editable && column.Field is not null)
                        RenderEditor(b, column.Field);
                    else if (column.Template is not null)
                        b.AddContent(31, column.Template(editing ? _edited! : row!));
                    else
                        b.AddContent(32, string.Format(CultureInfo.CurrentCulture, column.DisplayFormat ?? "{0}", Ui.Field(editing ? _edited : row, column.Field)));
                }
                b.CloseElement();
            }
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        // The pager has only Previous and Next with the page count, where Telerik's pager also
        // offers numbered page buttons.
        if (Pageable && pages > 1)
        {
            b.OpenElement(33, "div");
            b.AddAttribute(34, "class", "k-pager");
            foreach (var (step, label) in new[] { (-1, "\u2039 Previous"), (0, null), (1, "Next \u203A") })
            {
                if (label is null)
                {
                    b.AddContent(35, $" Page {_page} of {pages} ");
                    continue;
                }
                b.OpenElement(36, "button");
                b.AddAttribute(37, "type", "button");
                b.AddAttribute(38, "class", "k-button k-pager-nav");
                b.AddAttribute(39, "disabled", _page + step < 1 || _page + step > pages);
                b.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _page += step));
                b.AddContent(41, label);
                b.CloseElement();
            }
            b.CloseElement();
        }
    }

    /// <summary>An input for the field of the row being edited.</summary>
    private void RenderEditor(RenderTreeBuilder b, string field)
    {
        var property = typeof(TItem).GetProperty(field);
        var value = property?.GetValue(_edited);
        var isBool = property?.PropertyType == typeof(bool) || property?.PropertyType == typeof(bool?);
        b.OpenElement(50, "input");
        b.AddAttribute(51, "class", isBool ? "k-checkbox" : "k-input");
        b.AddAttribute(52, "type", isBool ? "checkbox" : "text");
        b.AddAttribute(53, isBool ? "checked" : "value", isBool ? value is true : value);
        b.AddAttribute(54, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => property?.SetValue(_edited, Ui.To(e.Value, property.PropertyType))));
        b.AddEventStopPropagationAttribute(55, "onclick", true);
        b.CloseElement();
    }
}

/// <summary>A grid column showing Field (by DisplayFormat) or Template.</summary>
public class GridColumn : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridHost? Grid { get; set; }

    protected override void OnInitialized() => Grid?.Add(this);

    void IDisposable.Dispose() => Grid?.Remove(this);

    [Parameter] public string? Field { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? HeaderClass { get; set; }
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter] public bool Editable { get; set; } = true;
    [Parameter] public ColumnTextAlign? TextAlign { get; set; }
    [Parameter] public RenderFragment<object>? Template { get; set; }
    [Parameter] public RenderFragment? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment<FilterCellTemplateContext>? FilterCellTemplate { get; set; }
}

/// <summary>A grid column whose cells hold command buttons.</summary>
public class GridCommandColumn : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridHost? Grid { get; set; }

    protected override void OnInitialized() => Grid?.Add(this);

    void IDisposable.Dispose() => Grid?.Remove(this);

    [Parameter] public string? Width { get; set; }
    [Parameter] public RenderFragment<object>? ChildContent { get; set; }
}

/// <summary>Runs a grid command (Edit, Save, Cancel, ExcelExport) for its row; ShowInEdit buttons show only while the row is edited.</summary>
public class GridCommandButton : ComponentBase
{
    [CascadingParameter] private GridRow? Row { get; set; }
    [Parameter] public string? Command { get; set; }
    [Parameter] public object? Icon { get; set; }
    [Parameter] public bool ShowInEdit { get; set; }
    [Parameter] public string? ThemeColor { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (Row is null || Row.Item is not null && ShowInEdit != Row.Grid.IsEditing(Row.Item))
            return;
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", Ui.Css("k-button", ThemeColor is null ? null : "k-button-solid-" + ThemeColor));
        b.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Row.Grid.Command(Command ?? "", Row.Item)));
        b.AddEventStopPropagationAttribute(4, "onclick", true);
        Ui.Icon(b, 5, Icon);
        b.AddContent(16, ChildContent);
        b.CloseElement();
    }
}

/// <summary>Grid validation switch; the stand-in's editors do not validate.</summary>
public class GridValidationSettings : ComponentBase
{
    [Parameter] public bool Enabled { get; set; }
}

/// <summary>Settings of the ExcelExport command; the file is written as CSV.</summary>
public class GridExcelExport : ComponentBase, IDisposable
{
    [CascadingParameter] internal IGridHost? Grid { get; set; }

    protected override void OnInitialized() => Grid?.Add(this);

    void IDisposable.Dispose() => Grid?.Remove(this);

    [Parameter] public string? FileName { get; set; }
    [Parameter] public bool AllPages { get; set; }
    [Parameter] public EventCallback<GridBeforeExcelExportEventArgs> OnBeforeExport { get; set; }
}
