/*
 * Loads the fields of one region through RegionService whenever a valid RegionId and RegionKey
 * pair changes, and renders the fields flagged Summary as label and value pairs in a Telerik grid
 * layout, with a Loader while the list is null. An edit button appears when at least one field is
 * editable and opens FtRegionFieldEditWindow, which is handed the same _regionFields list
 * instance. Saving posts only the entries whose Modified flag is set and closes the window on
 * success. Closing the window reloads the list from the service.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Region;
using Jaldalia.Business.Utilities;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Regions;

/// <summary>
/// Razor component for managing display and edit of <see cref="RegionField"/>.
/// </summary>
public class FtRegionFields : ComponentBase
{
    /// <summary>
    /// Used only by UpdateFields, where RegionKey is passed to EncodeHex, so the key is treated as
    /// a hex string when it is put in the save URL.
    /// </summary>
    [CascadingParameter]
    public HashidsNet.IHashids Hashids { get; set; }

    /// <summary>
    /// Region being used for fields.
    /// </summary>
    [Parameter] public int RegionId { get; set; }

    /// <summary>
    /// Hashids value of region entity for fields.
    /// </summary>
    [Parameter] public string RegionKey { get; set; }

    /// <summary>
    /// Title used instead of the name of the region for simple display elements
    /// </summary>
    [Parameter] public string DisplayTitle { get; set; }

    /// <summary>
    /// Number of columns used to display fields on the component.
    /// </summary>
    [Parameter] public int SummaryColumnCount { get; set; } = 2;

    /// <summary>
    /// Number of columns to render to the editor fields
    /// </summary>
    [Parameter] public int EditorColumnCount { get; set; } = 3;

    /// <summary>
    /// Title for the edit window instance
    /// </summary>
    [Parameter] public string EditorTitle { get; set; } = "Edit";

    /// <summary>
    /// Inject instance of <see cref="RegionService"/>
    /// </summary>
    [Inject] private RegionService RegionService { get; set; }

    /// <summary>
    /// Shows the API message after a save, styled as "success" or "error".
    /// </summary>
    [Inject] private IFtNotification NotificationComponent { get; set; }

    [Inject] private IHttpClientFactory _clientFactory { get; set; } 

    /// <summary>
    /// Local reference to display window
    /// </summary>
    private FtRegionFieldEditWindow _editWindow;

    /// <summary>
    /// Created once in OnInitialized from the authorized named client and used for the save POST.
    /// </summary>
    private HttpClient _http;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "region-field-wrap");

        // All returns true on an empty list, so a region with no fields, or with only read-only
        // fields, gets no edit button.
        if (_regionFields != null && !_regionFields.All(a => a.ReadOnly))
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "region-edit-button-wrap clickable");
            builder.OpenElement(4, "span");
            // Falls back to the name BusinessRegion gives for RegionId when no DisplayTitle is
            // supplied.
            builder.AddContent(5, DisplayTitle ?? BusinessRegion.FromValue(RegionId).Name);
            builder.CloseElement();
            builder.OpenComponent<IconButton>(6);
            builder.AddComponentParameter(7, "Icon", "edit");
            builder.AddComponentParameter(8, "HasBackground", true);
            builder.AddComponentParameter(9, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
            builder.AddComponentParameter(10, "OnClick", EventCallback.Factory.Create(this, ShowEditWindow));
            builder.CloseComponent();
            builder.CloseElement();
        }

        if (_regionFields != null)
        {
            if (_summaryRegionFields != null)
            {
                // An empty summary subset shows "No fields." even when the region has non-summary
                // fields that can still be edited.
                if (_summaryRegionFields.Any())
                {
                    builder.OpenComponent<TelerikGridLayout>(11);
                    builder.AddComponentParameter(12, "Class", "region-fields");
                    builder.AddComponentParameter(13, "RowSpacing", "6px");
                    builder.AddComponentParameter(14, "ColumnSpacing", "10px");
                    // Each summary column takes 25px off the width, e.g. 2 columns give calc(100%
                    // - 50px).
                    builder.AddComponentParameter(15, "Width", $"calc(100% - {25 * SummaryColumnCount}px)");
                    builder.AddComponentParameter(16, "GridLayoutColumns", (RenderFragment)RenderSummaryColumns);
                    builder.AddComponentParameter(17, "GridLayoutItems", (RenderFragment)RenderSummaryItems);
                    builder.CloseComponent();
                }
                else
                {
                    builder.AddMarkupContent(18, "<p>No fields.</p>");
                }
            }
        }
        else
        {
            // Also shown during ReloadFields, which clears the list before fetching.
            builder.OpenComponent<Loader>(19);
            builder.CloseComponent();
        }

        builder.CloseElement();

        // Rendered outside the wrapper div on every render so the reference is captured before the
        // fields load.
        builder.OpenComponent<FtRegionFieldEditWindow>(20);
        builder.AddComponentParameter(21, "Title", EditorTitle);
        builder.AddComponentParameter(22, "ColumnCount", EditorColumnCount);
        builder.AddComponentParameter(23, "RegionFields", _regionFields);
        // Close refetches and replaces the list, which drops unsaved edits. Save posts the
        // modified entries.
        builder.AddComponentParameter(24, "Close", EventCallback.Factory.Create(this, ReloadFields));
        builder.AddComponentParameter(25, "Save", EventCallback.Factory.Create(this, UpdateFields));
        builder.AddComponentReferenceCapture(26, value => _editWindow = (FtRegionFieldEditWindow)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders a label column and a value column for each summary column.
    /// </summary>
    private void RenderSummaryColumns(RenderTreeBuilder builder)
    {
        // Each summary column becomes two grid columns, label 40% and value 60% of its share. With
        // 2 columns that is 20% and 30%, repeated twice for 100%.
        for (var i = 0; i < SummaryColumnCount; i++)
        {
            builder.OpenComponent<GridLayoutColumn>(0);
            builder.AddComponentParameter(1, "Width", $"{100d / SummaryColumnCount * 0.4}%");
            builder.CloseComponent();
            builder.OpenComponent<GridLayoutColumn>(2);
            builder.AddComponentParameter(3, "Width", $"{100d / SummaryColumnCount * 0.6}%");
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Renders the label and value cells of every summary field.
    /// </summary>
    private void RenderSummaryItems(RenderTreeBuilder builder)
    {
        // _summaryRegionFields builds a new list on every access, so it is read once here so that
        // foreach and IndexOf search the same list.
        var summaryFields = _summaryRegionFields;
        foreach (var field in summaryFields)
        {
            var index = summaryFields.IndexOf(field);
            var row = index / SummaryColumnCount + 1;
            var column = index % SummaryColumnCount + 1;
            // This gives column = 2 * (index % count) + 1, the label slot, and the value goes in
            // column + 1. With 2 columns, index 3 gives row 2, label column 3 and value column 4.
            column += index % SummaryColumnCount;

            builder.OpenComponent<GridLayoutItem>(0);
            builder.AddComponentParameter(1, "Class", "label-wrap");
            builder.AddComponentParameter(2, "Row", (int?)row);
            builder.AddComponentParameter(3, "Column", (int?)column);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(labelBuilder =>
            {
                labelBuilder.OpenElement(0, "label");
                labelBuilder.AddAttribute(1, "title", field.ToolTip);
                // The title attribute is always set, but the tooltip class is added only when the
                // tooltip has content.
                labelBuilder.AddAttribute(2, "class", field.ToolTip.HasContent() ? "hover-tooltip" : string.Empty);
                labelBuilder.AddContent(3, field.Label);
                labelBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridLayoutItem>(5);
            builder.AddComponentParameter(6, "Class", "center-children");
            builder.AddComponentParameter(7, "Row", (int?)row);
            builder.AddComponentParameter(8, "Column", (int?)(column + 1));
            builder.AddComponentParameter(9, "ChildContent", (RenderFragment)(valueBuilder =>
            {
                valueBuilder.OpenElement(0, "div");
                valueBuilder.AddAttribute(1, "class", "edit-wrap");
                valueBuilder.OpenElement(2, "div");
                valueBuilder.AddAttribute(3, "class", "edit-input-wrap");
                valueBuilder.OpenElement(4, "div");
                valueBuilder.AddAttribute(5, "class", "field-display-wrap");
                valueBuilder.OpenComponent<RegionFieldDisplay>(6);
                valueBuilder.AddComponentParameter(7, "Field", (RegionField)field);
                valueBuilder.CloseComponent();
                valueBuilder.CloseElement();
                valueBuilder.CloseElement();
                valueBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }

    protected override void OnInitialized()
    {
        // Created here and not in OnParametersSetAsync, which needs it later.
        _http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        base.OnInitialized();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Refetches only when the id or key differs from the pair last loaded, so a parent
        // re-render with the same values does not reload.
        if (_loadedRegionId != RegionId ||
            _loadedRegionKey != RegionKey)
        {
            // If either value is invalid, the remembered pair and the current list stay unchanged,
            // so the Loader stays until valid values arrive.
            if (RegionKey.HasContent() &&
                RegionId.IsValidId())
            {
                // Recorded before the await, so a parameter set during the fetch with the same
                // values does not start a second load.
                _loadedRegionId = RegionId;
                _loadedRegionKey = RegionKey;
                await ReloadFields();
            }
        }

        await base.OnParametersSetAsync();
    }

    /// <summary>
    /// List containing instances of fields to be altered.
    /// </summary>
    private List<EditRegionField> _regionFields;

    private bool _editing;

    private string _loadedRegionKey;
    private int _loadedRegionId;

    private async Task UpdateFields()
    {
        var key = Hashids.EncodeHex(RegionKey);
        // Only entries flagged Modified are sent to Region/{RegionId}/Key/{key}/Fields.
        var apiResult = await _http.PostToApiAsync<IEnumerable<EditRegionField>>($"Region/{RegionId}/Key/{key}/Fields",
            _regionFields?.Where(w => w.Modified));

        // On failure the window stays open with the edits still in the list.
        if (apiResult.Successful)
        {
            _editWindow?.CloseWindow();
        }

        var result = apiResult.Successful ? "success" : "error";
        NotificationComponent?.Show(apiResult.Message, result);
    }
    
    /// <summary>
    /// Re-pull the fields for the current region and render the component with the latest changes
    /// Called by edit window when the screen is closed without saving
    /// </summary>
    public async Task ReloadFields()
    {
        // Clearing first lets a render during the await show the Loader instead of the old fields.
        _regionFields = null;
        _regionFields = await RegionService.GetRegionFieldsAsync<EditRegionField>(RegionId, RegionKey);
        StateHasChanged();
    }

    private void ShowEditWindow()
    {
        // The reference is captured only after the first render, hence the null check.
        _editWindow?.Show();
    }

    /// <summary>
    /// Subset of region fields that will be shown on the summary.
    /// </summary>
    private List<EditRegionField> _summaryRegionFields =>
        _regionFields?.Where(w => w.Summary).ToList();

    /// <summary>
    /// Model used when editing a region field.
    /// </summary>
    public class EditRegionField : RegionField
    {
        /// <summary>
        /// Indicates whether or not the field has been modified.
        /// </summary>
        public bool Modified { get; set; }
    }
}
