// Part of a stand-in for Telerik UI for Blazor: the layout containers.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components;

/// <summary>A CSS grid whose columns are the GridLayoutColumns and whose cells are the GridLayoutItems.</summary>
public class TelerikGridLayout : ComponentBase
{
    internal readonly List<GridLayoutColumn> Columns = [];

    [Parameter] public RenderFragment? GridLayoutColumns { get; set; }
    [Parameter] public RenderFragment? GridLayoutItems { get; set; }
    [Parameter] public string? RowSpacing { get; set; }
    [Parameter] public string? ColumnSpacing { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public GridLayoutHorizontalAlign? HorizontalAlign { get; set; }
    [Parameter] public GridLayoutVerticalAlign? VerticalAlign { get; set; }

    internal void Changed() => StateHasChanged();

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        Ui.Cascade(b, 0, this, GridLayoutColumns);
        b.OpenElement(4, "div");
        b.AddAttribute(5, "class", Ui.Css("k-grid-layout", Class));
        // In this stub any HorizontalAlign gives justify-items end and any VerticalAlign gives
        // align-items stretch, whatever the enum value. Telerik's grid layout instead maps each
        // alignment value to its own CSS alignment.
        b.AddAttribute(6, "style", Ui.Style(("display", "grid"), ("grid-template-columns", string.Join(" ", Columns.Select(c => c.Width ?? "1fr"))),
            ("row-gap", RowSpacing), ("column-gap", ColumnSpacing), ("width", Width),
            ("justify-items", HorizontalAlign is null ? null : "end"), ("align-items", VerticalAlign is null ? null : "stretch")));
        b.AddContent(7, GridLayoutItems);
        b.CloseElement();
    }
}

/// <summary>A column of a TelerikGridLayout.</summary>
public class GridLayoutColumn : ComponentBase, IDisposable
{
    [CascadingParameter] internal TelerikGridLayout? Layout { get; set; }
    [Parameter] public string? Width { get; set; }

    protected override void OnInitialized() => Layout?.Columns.Add(this);

    protected override void OnParametersSet() => Layout?.Changed();

    void IDisposable.Dispose()
    {
        if (Layout?.Columns.Remove(this) == true)
            Layout.Changed();
    }
}

/// <summary>A cell of a TelerikGridLayout at Row/Column, spanning RowSpan/ColumnSpan.</summary>
public class GridLayoutItem : ComponentBase
{
    [Parameter] public int? Row { get; set; }
    [Parameter] public int? Column { get; set; }
    [Parameter] public int? RowSpan { get; set; }
    [Parameter] public int? ColumnSpan { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private static string? Place(int? start, int? span) => start is null ? span is null ? null : $"span {span}" : $"{start} / span {span ?? 1}";

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-grid-layout-item", Class));
        b.AddAttribute(2, "style", Ui.Style(("grid-row", Place(Row, RowSpan)), ("grid-column", Place(Column, ColumnSpan))));
        b.AddContent(3, ChildContent);
        b.CloseElement();
    }
}

/// <summary>A flex row of its content.</summary>
public class TelerikStackLayout : ComponentBase
{
    [Parameter] public StackLayoutOrientation Orientation { get; set; }
    [Parameter] public StackLayoutHorizontalAlign? HorizontalAlign { get; set; }
    [Parameter] public string? Spacing { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        // Orientation is ignored here: the layout is always a horizontal row, unlike Telerik's
        // stack layout, where a Vertical orientation stacks the children in a column.
        b.AddAttribute(1, "class", Ui.Css("k-stack-layout k-hstack", Class));
        b.AddAttribute(2, "style", Ui.Style(("display", "flex"), ("flex-direction", "row"), ("gap", Spacing),
            ("justify-content", HorizontalAlign switch { StackLayoutHorizontalAlign.Right => "flex-end", StackLayoutHorizontalAlign.Center => "center", _ => null })));
        b.AddContent(3, ChildContent);
        b.CloseElement();
    }
}

/// <summary>Tiles in Columns columns; Reorderable tiles are moved by dragging them onto another tile.</summary>
public class TelerikTileLayout : ComponentBase
{
    internal readonly List<TileLayoutItem> Items = [];
    internal TileLayoutItem? Dragged;

    [Parameter] public int Columns { get; set; } = 1;
    [Parameter] public bool Reorderable { get; set; }
    [Parameter] public RenderFragment? TileLayoutItems { get; set; }

    /// <summary>The tiles' ids in their current order.</summary>
    public TileLayoutState GetState() => new() { ItemStates = Items.Select((t, i) => new TileLayoutItemState { Id = t.Id, Order = i }).ToList() };

    internal void Drop(TileLayoutItem target)
    {
        if (Dragged is null || Dragged == target)
            return;
        var to = Items.IndexOf(target);
        Items.Remove(Dragged);
        Items.Insert(to, Dragged);
        Dragged = null;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "k-tilelayout");
        b.AddAttribute(2, "style", $"display:grid;gap:8px;grid-template-columns:repeat({Math.Max(1, Columns)},1fr)");
        Ui.Cascade(b, 3, this, TileLayoutItems);
        b.CloseElement();
    }
}

/// <summary>A tile with HeaderText and Content.</summary>
public class TileLayoutItem : ComponentBase, IDisposable
{
    [CascadingParameter] internal TelerikTileLayout? Layout { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? HeaderText { get; set; }
    [Parameter] public RenderFragment? Content { get; set; }

    protected override void OnInitialized() => Layout?.Items.Add(this);

    void IDisposable.Dispose() => Layout?.Items.Remove(this);

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "id", Id);
        b.AddAttribute(2, "class", Ui.Css("k-tilelayout-item k-card", Class));
        b.AddAttribute(3, "style", $"order:{Layout?.Items.IndexOf(this)}");
        if (Layout?.Reorderable == true)
        {
            b.AddAttribute(4, "draggable", "true");
            b.AddAttribute(5, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, () => Layout.Dragged = this));
            b.AddEventPreventDefaultAttribute(6, "ondragover", true);
            b.AddAttribute(7, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, () => Layout.Drop(this)));
        }
        b.OpenElement(8, "div");
        b.AddAttribute(9, "class", "k-tilelayout-item-header k-card-header");
        b.AddContent(10, HeaderText);
        b.CloseElement();
        b.OpenElement(11, "div");
        b.AddAttribute(12, "class", "k-tilelayout-item-body k-card-body");
        b.AddContent(13, Content);
        b.CloseElement();
        b.CloseElement();
    }
}

/// <summary>Tabs: a header per TabStripTab and the content of the chosen one.</summary>
public class TelerikTabStrip : ComponentBase
{
    internal readonly List<TabStripTab> Tabs = [];
    private TabStripTab? _active;

    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public TabPosition TabPosition { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Class { get; set; }
    /// <summary>Keeps the other tabs' content rendered, hidden.</summary>
    [Parameter] public bool PersistTabContent { get; set; }

    internal bool IsActive(TabStripTab tab) => tab == (_active is not null && Tabs.Contains(_active) ? _active : Tabs.FirstOrDefault());

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        // Only Left changes the layout in this stub: Bottom and Right render like Top, with the
        // headers above the content. Telerik's tab strip places the headers below the content for
        // Bottom and to the right of it for Right.
        var left = TabPosition == TabPosition.Left;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-tabstrip", left ? "k-tabstrip-left" : "k-tabstrip-top", Class));
        b.AddAttribute(2, "style", Ui.Style(("display", "flex"), ("flex-direction", left ? "row" : "column"), ("width", Width)));
        Ui.Cascade(b, 3, this, ChildContent);
        b.OpenComponent<RenderAfter>(7);
        b.AddComponentParameter(8, "Content", (RenderFragment)(h =>
        {
            h.OpenElement(0, "ul");
            h.AddAttribute(1, "class", "k-tabstrip-items");
            h.AddAttribute(2, "style", Ui.Style(("order", "-1"), ("display", "flex"), ("flex-direction", left ? "column" : "row"), ("list-style", "none"), ("margin", "0"), ("padding", "0")));
            foreach (var tab in Tabs)
            {
                h.OpenElement(3, "li");
                h.AddAttribute(4, "id", tab.Id);
                h.AddAttribute(5, "class", Ui.Css("k-item", IsActive(tab) ? "k-active" : null, tab.Class));
                h.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _active = tab));
                h.OpenElement(7, "span");
                h.AddAttribute(8, "class", "k-link");
                h.AddAttribute(9, "style", "cursor:pointer;display:block;padding:4px 12px");
                h.AddContent(10, tab.Title);
                h.CloseElement();
                h.CloseElement();
            }
            h.CloseElement();
        }));
        b.CloseComponent();
        b.CloseElement();
    }
}

/// <summary>A tab of TelerikTabStrip; its content is ChildContent or Content.</summary>
public class TabStripTab : ComponentBase, IDisposable
{
    [CascadingParameter] internal TelerikTabStrip? TabStrip { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public RenderFragment? Content { get; set; }

    protected override void OnInitialized() => TabStrip?.Tabs.Add(this);

    void IDisposable.Dispose() => TabStrip?.Tabs.Remove(this);

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        var active = TabStrip?.IsActive(this) != false;
        if (!active && TabStrip?.PersistTabContent != true)
            return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-tabstrip-content", active ? "k-active" : null));
        b.AddAttribute(2, "style", active ? "flex:1" : "display:none");
        b.AddContent(3, ChildContent ?? Content);
        b.CloseElement();
    }
}

/// <summary>
/// Expandable items of Data, one open per level. Children come from the binding's ItemsField or, for flat data,
/// from the items whose ParentId is the item's Id; roots are the items without ParentId.
/// </summary>
public class TelerikPanelBar : ComponentBase
{
    internal readonly List<PanelBarBinding> Bindings = [];
    private readonly Dictionary<int, object?> _open = [];

    [Parameter] public IEnumerable<object>? Data { get; set; }
    [Parameter] public PanelBarExpandMode ExpandMode { get; set; }
    [Parameter] public RenderFragment? PanelBarBindings { get; set; }

    private void RenderLevel(RenderTreeBuilder b, IEnumerable<object> items, int level)
    {
        var binding = Bindings.FirstOrDefault(x => x.Level == level) ?? Bindings.FirstOrDefault(x => x.Level is null);
        foreach (var item in items)
        {
            // ExpandMode is never read: at most one item per level stays open here, as in
            // Telerik's Single mode, whereas Telerik's Multiple mode lets several items stay
            // expanded at once.
            var open = Equals(_open.GetValueOrDefault(level), item);
            var children = Ui.Field(item, binding?.ItemsField ?? "Items") is System.Collections.IEnumerable e and not string
                ? Ui.Items(e).ToList()
                : Data?.Where(d => Ui.Field(d, "ParentId") is { } parent && Equals(parent, Ui.Field(item, "Id"))).ToList() ?? [];
            b.OpenElement(0, "li");
            b.AddAttribute(1, "class", Ui.Css("k-panelbar-item", level == 0 ? "k-panelbar-header" : null, "k-level-" + level, open ? "k-state-expanded" : null));
            b.OpenElement(2, "span");
            b.AddAttribute(3, "class", Ui.Css("k-link", open ? "k-selected" : null));
            b.AddAttribute(4, "style", "cursor:pointer;display:block");
            b.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _open[level] = open ? null : item));
            if (binding?.HeaderTemplate is not null)
                b.AddContent(6, binding.HeaderTemplate(item));
            else
            {
                b.OpenElement(7, "span");
                b.AddAttribute(8, "class", "k-panelbar-item-text");
                b.AddContent(9, Ui.Text(item, "Text"));
                b.CloseElement();
            }
            b.CloseElement();
            if (open)
            {
                b.OpenElement(10, "div");
                b.AddAttribute(11, "class", "k-child-animation-container");
                if (binding?.ContentTemplate is not null)
                {
                    b.OpenElement(12, "div");
                    b.AddAttribute(13, "class", "k-panelbar-content");
                    b.AddContent(14, binding.ContentTemplate(item));
                    b.CloseElement();
                }
                if (children.Count > 0)
                {
                    b.OpenElement(15, "ul");
                    b.AddAttribute(16, "class", "k-panelbar-group");
                    RenderLevel(b, children, level + 1);
                    b.CloseElement();
                }
                b.CloseElement();
            }
            b.CloseElement();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        Ui.Cascade(b, 0, this, PanelBarBindings);
        b.OpenComponent<RenderAfter>(4);
        b.AddComponentParameter(5, "Content", (RenderFragment)(x =>
        {
            x.OpenElement(0, "ul");
            x.AddAttribute(1, "class", "k-panelbar");
            RenderLevel(x, Data?.Where(d => Ui.Field(d, "ParentId") is null) ?? [], 0);
            x.CloseElement();
        }));
        b.CloseComponent();
    }
}

/// <summary>How TelerikPanelBar shows the items of a Level (or of all levels).</summary>
public class PanelBarBinding : ComponentBase, IDisposable
{
    [CascadingParameter] internal TelerikPanelBar? PanelBar { get; set; }
    [Parameter] public int? Level { get; set; }
    [Parameter] public string? ItemsField { get; set; }
    [Parameter] public RenderFragment<object>? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment<object>? ContentTemplate { get; set; }

    protected override void OnInitialized() => PanelBar?.Bindings.Add(this);

    void IDisposable.Dispose() => PanelBar?.Bindings.Remove(this);
}

/// <summary>A card.</summary>
public class TelerikCard : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Ui.Div(b, "k-card", ChildContent);
}

public class CardHeader : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Ui.Div(b, "k-card-header", ChildContent);
}

public class CardTitle : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Ui.Div(b, "k-card-title", ChildContent);
}

public class CardBody : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Ui.Div(b, "k-card-body", ChildContent);
}
