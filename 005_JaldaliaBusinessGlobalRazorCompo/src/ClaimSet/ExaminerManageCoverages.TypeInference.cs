using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace __Blazor.Jaldalia.Business.Global.RazorComponents.ClaimSet.ExaminerManageCoverages;

/// <summary>
/// The type-inference helper that Razor generates beside a component. ExaminerManageCoverages.razor.cs
/// is checked-in Razor output that calls it, so it is written here: it opens the grid over the
/// inferred row type with the values in the order the call passes them.
/// </summary>
internal static class TypeInference
{
    public static void CreateTelerikGrid_0<TItem>(RenderTreeBuilder __builder, int seq,
        int __seq0, IEnumerable<TItem> data, int __seq1, bool pageable, int __seq2, GridEditMode editMode,
        int __seq3, bool sortable, int __seq4, EventCallback<GridCommandEventArgs> onUpdate,
        int __seq5, RenderFragment toolBar, int __seq6, RenderFragment settings, int __seq7, RenderFragment columns,
        int __seq8, RenderFragment noData)
    {
        __builder.OpenComponent<TelerikGrid<TItem>>(seq);
        __builder.AddComponentParameter(__seq0, "Data", data);
        __builder.AddComponentParameter(__seq1, "Pageable", pageable);
        __builder.AddComponentParameter(__seq2, "EditMode", editMode);
        __builder.AddComponentParameter(__seq3, "Sortable", sortable);
        __builder.AddComponentParameter(__seq4, "OnUpdate", onUpdate);
        __builder.AddComponentParameter(__seq5, "GridToolBarTemplate", toolBar);
        __builder.AddComponentParameter(__seq6, "GridSettings", settings);
        __builder.AddComponentParameter(__seq7, "GridColumns", columns);
        __builder.AddComponentParameter(__seq8, "NoDataTemplate", noData);
        __builder.CloseComponent();
    }
}
