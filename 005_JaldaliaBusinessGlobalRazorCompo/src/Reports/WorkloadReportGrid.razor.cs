/*
 * Renders a workload report as a Telerik grid whose columns come from the report's Data.Columns
 * and ColumnDetails. Each visible column shows its name and a sort toggle in the header, a text
 * filter box, and cells formatted by the column's Type. Filter text and sort direction live on the
 * ColumnDetails entries, while FilteredRows holds the rows the grid shows. Filtering rebuilds
 * FilteredRows from Data.Rows, and sorting reorders FilteredRows in place. Clicking a row
 * navigates to a claim set or claim page using hashed IDs, and Excel export writes the current
 * FilteredRows.
 */
using System.Dynamic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Grid;
using Telerik.DataSource.Extensions;
using Telerik.FontIcons;
using Telerik.SvgIcons;

namespace Jaldalia.Business.Global.RazorComponents.Reports;

public class WorkloadReportGrid : ComponentBase
{
	/// <summary>
	/// Added as an attribute on rendered elements so that scoped CSS rules match them.
	/// </summary>
	private const string CssScope = "b-l8w7g9d3hg";

	/// <summary>
	/// These columns are matched by name, ignoring case, and are left out of the grid. The Excel
	/// export still includes them, and row clicks still read ClaimSetId and
	/// ClaimantCarrierProductId.
	/// </summary>
	private string[] _hiddenColumns = { "Id", "ClaimantId", "ClaimSetId", "LoginAccountId", "CarrierProductId", "ClaimantCarrierProductId", "Link" };

	[Parameter]
	public string ReportName { get; set; }

	[Parameter]
	public WorkloadReportResult Data { get; set; }

	/// <summary>
	/// This is the grid's data source, not Data.Rows. OnParametersSet resets it, OnSetFilter
	/// replaces it and OnSetSort reorders it.
	/// </summary>
	public IEnumerable<WorkloadReportResult.WorkloadReportRow>? FilteredRows { get; set; }
	private int DebounceDelay { get; set; } = 200;

	private int? SearchBoxWidth { get; set; } = 200;

	public string ExportFileName { get; set; } = string.Empty;

	[Inject]
	private Task<HashidsNet.IHashids> HashIdsTask { get; set; }

	[Inject]
	private NavigationManager _navigationManager { get; set; }

	/// <summary>
	/// The header paragraph is always rendered, but the grid is rendered only once Data is set.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "p");
		builder.AddAttribute(1, "class", "header");
		builder.AddAttribute(2, CssScope);
		builder.AddContent(3, ReportName);
		builder.CloseElement();

		if (Data is null)
			return;

		builder.OpenComponent<TelerikGrid<WorkloadReportResult.WorkloadReportRow>>(4);
		builder.AddComponentParameter(5, "Data", FilteredRows);
		builder.AddComponentParameter(6, "Pageable", true);
		builder.AddComponentParameter(7, "PageSize", 10);
		builder.AddComponentParameter(8, "Class", "clickable-rows");
		builder.AddComponentParameter(9, "Resizable", true);
		builder.AddComponentParameter(10, "FilterMode", GridFilterMode.FilterRow);
		builder.AddComponentParameter(11, "OnRowClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, ClaimSetOnRowClickHandler));
		builder.AddAttribute(12, "GridToolBarTemplate", (RenderFragment)(toolbar =>
		{
			toolbar.OpenComponent<GridCommandButton>(13);
			toolbar.AddComponentParameter(14, "Command", "ExcelExport");
			toolbar.AddComponentParameter(15, "Icon", FontIcon.FileExcel);
			toolbar.AddAttribute(16, "ChildContent", (RenderFragment)(content => content.AddContent(17, "Export to Excel")));
			toolbar.CloseComponent();
		}));
		builder.AddAttribute(18, "GridExport", (RenderFragment)(export =>
		{
			export.OpenComponent<GridExcelExport>(19);
			export.AddComponentParameter(20, "FileName", ExportFileName);
			export.AddComponentParameter(21, "AllPages", true);
			export.AddComponentParameter(22, "OnBeforeExport", EventCallback.Factory.Create<GridBeforeExcelExportEventArgs>(this, OnExcelBeforeExport));
			export.CloseComponent();
		}));
		builder.AddAttribute(23, "GridColumns", (RenderFragment)(columns =>
		{
			// A column's field id is col_ followed by its position in Data.Columns, so hidden
			// columns leave gaps such as col_0, col_3. The copy into j gives each lambda a fixed
			// index instead of the shared loop variable, which would equal Columns.Length by the
			// time the templates run.
			for (var a = 0; a < Data.Columns.Length; a++)
			{
				if (_hiddenColumns.Contains(Data.Columns[a], StringComparer.OrdinalIgnoreCase))
					continue;

				var j = a;
				columns.OpenComponent<GridColumn>(24);
				columns.AddComponentParameter(25, "Width", "250px");
				columns.AddComponentParameter(26, "Field", $"col_{j}");
				columns.AddComponentParameter(27, "Id", $"col_{j}");
				columns.AddAttribute(28, "HeaderTemplate", (RenderFragment)(header => BuildColumnHeader(header, j)));
				columns.AddAttribute(55, "FilterCellTemplate", (RenderFragment<FilterCellTemplateContext>)(context => filter => BuildFilterCell(filter, j)));
				columns.AddAttribute(67, "Template", (RenderFragment<object>)(context => cell => BuildCell(cell, context, j)));
				columns.CloseComponent();
			}
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// Splits the header into a flexible cell holding the column name and a 20px cell holding the
	/// sort button.
	/// </summary>
	private void BuildColumnHeader(RenderTreeBuilder builder, int j)
	{
		builder.OpenComponent<TelerikGridLayout>(29);
		builder.AddComponentParameter(30, "HorizontalAlign", GridLayoutHorizontalAlign.End);
		builder.AddComponentParameter(31, "VerticalAlign", GridLayoutVerticalAlign.Stretch);
		builder.AddAttribute(32, "GridLayoutColumns", (RenderFragment)(layoutColumns =>
		{
			layoutColumns.OpenComponent<GridLayoutColumn>(33);
			layoutColumns.AddComponentParameter(34, "Width", "calc(100% - 20px)");
			layoutColumns.CloseComponent();
			layoutColumns.OpenComponent<GridLayoutColumn>(36);
			layoutColumns.AddComponentParameter(37, "Width", "20px");
			layoutColumns.CloseComponent();
		}));
		builder.AddAttribute(38, "GridLayoutItems", (RenderFragment)(items =>
		{
			items.OpenComponent<GridLayoutItem>(39);
			items.AddComponentParameter(40, "Column", (int?)1);
			items.AddComponentParameter(41, "Row", (int?)1);
			items.AddAttribute(42, "ChildContent", (RenderFragment)(content =>
			{
				content.OpenElement(43, "span");
				content.AddAttribute(44, CssScope);
				content.AddContent(45, Data.ColumnDetails[j].Name);
				content.CloseElement();
			}));
			items.CloseComponent();
			items.OpenComponent<GridLayoutItem>(47);
			items.AddComponentParameter(48, "Column", (int?)2);
			items.AddComponentParameter(49, "Row", (int?)1);
			items.AddAttribute(50, "ChildContent", (RenderFragment)(content =>
			{
				content.OpenComponent<TelerikButton>(51);
				// A down caret means the column currently sorts ascending. A click flips the flag
				// and reorders rows.
				content.AddComponentParameter(52, "Icon", Data.ColumnDetails[j].IsAscSort ? (object)SvgIcon.CaretAltDown : SvgIcon.CaretAltUp);
				content.AddComponentParameter(53, "Size", "sm");
				content.AddComponentParameter(54, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnToggleSort(j)));
				content.CloseComponent();
			}));
			items.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void BuildFilterCell(RenderTreeBuilder builder, int j)
	{
		// Skips the filter cell when Columns has more entries than ColumnDetails, so indexing
		// cannot go out of range.
		if (Data.ColumnDetails.Length <= j)
			return;

		builder.OpenComponent<TelerikTextBox>(56);
		// ValueChanged stores the typed text on ColumnDetails[j]. The grid is refiltered only when
		// OnChange fires, not on every keystroke.
		builder.AddComponentParameter(57, "OnChange", EventCallback.Factory.Create<object>(this, _ => OnSetFilter(j)));
		builder.AddComponentParameter(58, "Value", Data.ColumnDetails[j].Filter);
		builder.AddComponentParameter(59, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Data.ColumnDetails[j].Filter = value; }));
		builder.AddComponentParameter(60, "ValueExpression", (Expression<Func<string>>)(() => Data.ColumnDetails[j].Filter));
		builder.CloseComponent();
		builder.OpenComponent<TelerikButton>(62);
		builder.AddComponentParameter(63, "ButtonType", ButtonType.Button);
		builder.AddComponentParameter(64, "Class", "k-clear-button-visible ml-2");
		builder.AddComponentParameter(65, "Icon", FontIcon.FilterClear);
		builder.AddComponentParameter(66, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClearFilter(j)));
		builder.CloseComponent();
	}

	private void BuildCell(RenderTreeBuilder builder, object context, int j)
	{
		// The template context is typed as object, so anything other than a report row renders
		// nothing.
		if (context is not WorkloadReportResult.WorkloadReportRow row)
			return;

		var type = Data.ColumnDetails[j].Type;
		builder.OpenElement(68, "span");
		builder.AddAttribute(69, CssScope);
		builder.AddContent(70, row.GetStringValue(type, j));
		builder.CloseElement();
	}

	/// <summary>
	/// OnSetSort does not re-render by itself, so StateHasChanged is called here.
	/// </summary>
	private void OnToggleSort(int index)
	{
		Data.ColumnDetails[index].IsAscSort = !Data.ColumnDetails[index].IsAscSort;
		OnSetSort(index, Data.ColumnDetails[index].IsAscSort);
		StateHasChanged();
	}

	/// <summary>
	/// Refiltering rebuilds the rows from Data.Rows, so any earlier sort order is dropped.
	/// </summary>
	private void OnClearFilter(int index)
	{
		Data.ColumnDetails[index].Filter = string.Empty;
		OnSetFilter(index);
	}

	protected override void OnParametersSet()
	{
		// Each new parameter set discards earlier filtering and sorting results. A null Data gives
		// an empty row list.
		FilteredRows = Data?.Rows.JsonClone() ?? Array.Empty<WorkloadReportResult.WorkloadReportRow>();
		// The export name contains the current local time, so it changes each time parameters are
		// set.
		ExportFileName = $"{ReportName} {DateTime.Now}";
		base.OnParametersSet();
	}

	/// <summary>
	/// Uses the claim set and claim route when both IDs parse as integers. Otherwise it falls back
	/// to the claim set route, and it does nothing if ClaimSetId is missing or unparsable.
	/// </summary>
	private async Task ClaimSetOnRowClickHandler(GridRowClickEventArgs obj)
	{
		if (obj.Item is not WorkloadReportResult.WorkloadReportRow row || Data is null)
			return;

		// The hash encoder is injected as a task and awaited on each click.
		var hashIds = await HashIdsTask;

		var claimSetIndex = Data.Columns.IndexOf("ClaimSetId");
		var carrierProductIdIndex = Data.Columns.IndexOf("ClaimantCarrierProductId");

		if (carrierProductIdIndex >= 0 && claimSetIndex >= 0)
		{
			var type = Data.ColumnDetails[claimSetIndex].Type;
			var carrierProductIdValue = row.GetStringValue(type, carrierProductIdIndex).ToNullableInt();
			var claimSetIdValue = row.GetStringValue(type, claimSetIndex).ToNullableInt();

			if (carrierProductIdValue is not null && claimSetIdValue is not null)
			{
				// The raw integer IDs are hashed before they are placed in the URL.
				var claimSetId = hashIds.Encode(claimSetIdValue.Value);
				var carrierProductId = hashIds.Encode(carrierProductIdValue.Value);
				_navigationManager.NavigateTo($"/ClaimSet/{claimSetId}/Claim/{carrierProductId}");
				return;
			}
		}
		
		if (claimSetIndex >= 0)
		{
			var type = Data.ColumnDetails[claimSetIndex].Type;
			var claimSetIdValue = row.GetStringValue(type, claimSetIndex).ToNullableInt();

			if (claimSetIdValue is not null)
			{
				var claimSetId = hashIds.Encode(claimSetIdValue.Value);
				_navigationManager.NavigateTo($"/ClaimSet/{claimSetId}");
			}
		}
	}

	/// <summary>
	/// A row is kept when every column with a non-empty filter has a value that contains the filter
	/// text, ignoring case through ToUpper. For example, with filter "ab" on one column, a value of
	/// "xAby" matches, while a null value or "xy" drops the row. When all filters are empty, every
	/// row is kept.
	/// </summary>
	public void OnSetFilter(int index)
	{
		if (Data is null)
			return;

		var noFilter = Data?.ColumnDetails.All(c => string.IsNullOrEmpty(c.Filter)) ?? true;
		FilteredRows = Data?.Rows.Where(a =>
		{
			if (noFilter)
				return true;
			
			if (Data?.ColumnDetails?.All(c =>
				{
					if (string.IsNullOrEmpty(c.Filter))
						return true;
					// The column position is found by reference lookup, so it matches the value
					// index used by GetStringValue.
					var index = Array.IndexOf(Data?.ColumnDetails, c);
					if (a.GetStringValue(c.Type, index)?.ToUpper().Contains(c.Filter.ToUpper() ?? string.Empty) ?? false)
						return true;
					return false;
				}) ?? false)
				return true;
			return false;
		}).JsonClone();
		StateHasChanged();
	}

	/// <summary>
	/// Every other column is reset to ascending, so only the sorted column can show the descending
	/// icon.
	/// </summary>
	public void OnSetSort(int index, bool isAsc)
	{
		for (var i = 0; i < Data?.ColumnDetails.Length; i++)
		{
			if (i != index)
				if (Data?.ColumnDetails[i] is not null)
					Data.ColumnDetails[i].IsAscSort = true;
		}

		var type = Data?.ColumnDetails[index].Type;
		// Ordering uses the string form of each value, so numbers sort as text. For example, "10"
		// comes before "9".
		FilteredRows = !isAsc ?
			FilteredRows?.OrderByDescending(a => a.GetStringValue(type, index)) :
			FilteredRows?.OrderBy(a => a.GetStringValue(type, index));
	}

	/// <summary>
	/// Export columns are rebuilt from every ColumnDetails entry, including hidden ones, using the
	/// same col_i field names as the grid.
	/// </summary>
	private void OnExcelBeforeExport(GridBeforeExcelExportEventArgs args)
	{
		args.Columns.Clear();
		if (Data?.ColumnDetails.Length is not null)
			for (int i = 0; i < Data?.ColumnDetails.Length; i++)
				args.Columns.Insert(i, new GridExcelExportColumn { Title = Data?.ColumnDetails[i].Name, Field = $"col_{i}" });
		// Each exported row is an ExpandoObject keyed col_i, taken from FilteredRows so the
		// current filter and sort are exported. DateTime columns are written as DateTime values
		// and all others as strings.
		args.Data = FilteredRows?.Select(a =>
		{
			dynamic dynamicData = new ExpandoObject();
			var dictionary = dynamicData as IDictionary<string, object?>;
			for (int i = 0; i < Data?.ColumnDetails.Length; i++)
			{
				var type = Data?.ColumnDetails[i].Type;
				if(type == typeof(DateTime))
					dictionary[$"col_{i}"] = a.GetDateTimeValue(type, i);
				else
					dictionary[$"col_{i}"] = a.GetStringValue(type, i);
			}

			return dynamicData;
		});
		// Leaving IsCancelled false lets the export go ahead with the replaced columns and data.
		args.IsCancelled = false;
	}

}
