/*
 * Shows one product's coverages in a Telerik grid and lets the user switch each coverage's Enabled
 * flag with inline editing. On start-up it creates an authorized HttpClient, then LoadData fetches
 * the list from a URL built from the hashed claim set and product ids and the current application
 * type. Saving a row sends a PUT, copies the new flag onto the matching grid row, and raises
 * OnChange with whether any coverage is still enabled. The _isLoading flag decides which
 * empty-grid message the render tree shows.
 */
#region Using

using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Telerik.Blazor.Components;
using Jaldalia.Business.Global.Enumerators;
using Telerik.Blazor;
using Telerik.FontIcons;
using Telerik.SvgIcons;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.RequestModels.Employer;
using Jaldalia.Business.Global.Client.ViewModels;
using HashidsNet;
#endregion

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class ManageCoverages : ComponentBase
{
    /// <summary>
    /// Only the NoDataTemplate reads this. LoadData sets it to true before the request and back to
    /// false afterwards, on success and failure alike.
    /// </summary>
    private bool _isLoading = false;
    /// <summary>
    /// LoadData replaces this with a new collection on each load, while UpdateItem changes items
    /// inside it in place.
    /// </summary>
    public ObservableCollection<ClaimSetProductCoverage> GridData { get; set; } = new();

    [Inject]
    private IFtNotification NotificationComponent { get; set; } = null!;

    /// <summary>
    /// Awaited every time an endpoint is built, so no URL can be formed until the application
    /// information is available.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; } =
        null!;

    [Inject] private IHttpClientFactory _clientFactory { get; set; } = default!;
    /// <summary>
    /// Assigned in OnInitializedAsync. LoadData and UpdateItem both use it, so it must be set
    /// before either runs.
    /// </summary>
    private HttpClient _http;


    /// <summary>
    /// Defaults to 0 and reaches the server only as a value encoded through HashIds inside the URL.
    /// </summary>
    [Parameter]
    public int ClaimSetProductId { get; set; } = 0;

    [Parameter]
    public int ClaimSetId { get; set; } = 0;

    [Parameter]
    public string ProductName { get; set; } = null!;

    [CascadingParameter]
    public IHashids HashIds { get; set; } = null!;

    /// <summary>
    /// Receives true when at least one coverage is enabled. It fires after a successful load and
    /// after a successful update, and never after a failure.
    /// </summary>
    [Parameter]
    public EventCallback<bool> OnChange { get; set; } = default!;

    /// <summary>
    /// The sequence numbers are fixed literals so that render-tree diffing can match frames between
    /// renders, and each number must keep its position. The nested fragments continue the same
    /// numbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "main-margin");
        builder.OpenComponent<TelerikGrid<ClaimSetProductCoverage>>(2);
        builder.AddComponentParameter(3, "Data", GridData);
        builder.AddComponentParameter(4, "Pageable", false);
        builder.AddComponentParameter(5, "EditMode", GridEditMode.Inline);
        builder.AddComponentParameter(6, "Sortable", true);
        // The grid raises this when the inline Save command is clicked, and UpdateItem handles it.
        builder.AddComponentParameter(7, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, UpdateItem));
        builder.AddAttribute(8, "GridToolBarTemplate", (RenderFragment)(toolbar =>
        {
            toolbar.OpenElement(9, "div");
            toolbar.AddAttribute(10, "class", "grid-Toolbar-Header");
            toolbar.OpenElement(11, "b");
            toolbar.AddContent(12, "Product: ");
            toolbar.AddContent(13, ProductName);
            toolbar.CloseElement();
            toolbar.CloseElement();
        }));
        builder.AddAttribute(14, "GridSettings", (RenderFragment)(settings =>
        {
            settings.OpenComponent<GridValidationSettings>(15);
            settings.AddComponentParameter(16, "Enabled", true);
            settings.CloseComponent();
        }));
        builder.AddAttribute(17, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(18);
            columns.AddComponentParameter(19, "Field", "Enabled");
            columns.AddComponentParameter(20, "Title", "Enabled");
            columns.AddComponentParameter(21, "Width", "80px");
            columns.AddComponentParameter(22, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Center);
            // The context is the row object and is cast to ClaimSetProductCoverage. An enabled row
            // gets a green check icon, any other row a red X, and the early return keeps the two
            // from both rendering.
            columns.AddAttribute(23, "Template", (RenderFragment<object>)(context => cell =>
            {
                if ((context as ClaimSetProductCoverage).Enabled)
                {
                    cell.OpenElement(24, "span");
                    cell.AddAttribute(25, "class", "isEnabled-green");
                    cell.OpenComponent<TelerikSvgIcon>(26);
                    cell.AddComponentParameter(27, "Icon", SvgIcon.Check);
                    cell.AddComponentParameter(28, "Size", "md");
                    cell.CloseComponent();
                    cell.CloseElement();
                    return;
                }
                cell.OpenElement(29, "span");
                cell.AddAttribute(30, "class", "isEnbabled-red");
                cell.OpenComponent<TelerikSvgIcon>(31);
                cell.AddComponentParameter(32, "Icon", SvgIcon.X);
                cell.AddComponentParameter(33, "Size", "md");
                cell.CloseComponent();
                cell.CloseElement();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(34);
            columns.AddComponentParameter(35, "Field", "CoverageName");
            columns.AddComponentParameter(36, "Title", "Coverage Name");
            // With this column read-only, Enabled is the only field the inline editor lets the
            // user change.
            columns.AddComponentParameter(37, "Editable", false);
            columns.CloseComponent();

            columns.OpenComponent<GridCommandColumn>(38);
            columns.AddComponentParameter(39, "Width", "200px");
            columns.AddAttribute(40, "ChildContent", (RenderFragment<object>)(context => commands =>
            {
                commands.OpenElement(41, "div");
                commands.AddAttribute(42, "class", "edit-button-wrap");
                commands.OpenComponent<GridCommandButton>(43);
                commands.AddComponentParameter(44, "Command", "Edit");
                commands.AddComponentParameter(45, "Icon", FontIcon.Pencil);
                commands.AddComponentParameter(46, "ThemeColor", "primary");
                commands.AddAttribute(47, "ChildContent", (RenderFragment)(text => text.AddContent(48, "Edit")));
                commands.CloseComponent();
                commands.CloseElement();

                commands.OpenComponent<GridCommandButton>(49);
                commands.AddComponentParameter(50, "Command", "Save");
                commands.AddComponentParameter(51, "Icon", FontIcon.Save);
                // ShowInEdit makes the Save and Cancel buttons appear while a row is being edited.
                commands.AddComponentParameter(52, "ShowInEdit", true);
                commands.AddComponentParameter(53, "ThemeColor", "primary");
                commands.AddAttribute(54, "ChildContent", (RenderFragment)(text => text.AddContent(55, "Update")));
                commands.CloseComponent();

                commands.OpenComponent<GridCommandButton>(56);
                commands.AddComponentParameter(57, "Command", "Cancel");
                commands.AddComponentParameter(58, "Icon", FontIcon.Cancel);
                commands.AddComponentParameter(59, "ShowInEdit", true);
                commands.AddAttribute(60, "ChildContent", (RenderFragment)(text => text.AddContent(61, "Cancel")));
                commands.CloseComponent();
            }));
            columns.CloseComponent();
        }));
        // The grid shows this whenever GridData is empty. _isLoading tells "still loading" apart
        // from "loaded, but the product has no coverages".
        builder.AddAttribute(62, "NoDataTemplate", (RenderFragment)(noData =>
        {
            if (_isLoading)
            {
                noData.AddMarkupContent(63, "<div class=\"center-children\"><b>Loading...</b></div>");
                return;
            }
            noData.AddMarkupContent(64, "<div class=\"center-children\"><b>No Coverages Available for this Product.</b></div>");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // The client has to exist before LoadData runs, because LoadData calls through it.
        _http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        await LoadData();
        await base.OnInitializedAsync();
    }
    private async Task LoadData()
    {
        _isLoading = true;
        // Rendering here lets "Loading..." appear before the request's await gives control back.
        StateHasChanged();
        var url = await GetEndpoint();
        var response = await _http.GetFromApiAsync<List<ClaimSetProductCoverage>>(url);
        if(response.Successful)
        {
            GridData = new ObservableCollection<ClaimSetProductCoverage>(response.Result);
            // For example, three coverages with one enabled give true, while an all-disabled or
            // empty list gives false.
            await OnChange.InvokeAsync(GridData.Any(a => a.Enabled));
        }
        else
        {
            // On failure GridData keeps its earlier contents, which are empty on the first load.
            // Once _isLoading clears, the grid then shows the "No Coverages Available" message.
            NotificationComponent?.Show("No Coverages Found.", "error");
        }
        _isLoading = false;
        StateHasChanged();

    }

    async Task UpdateItem(GridCommandEventArgs args)
    {
        // The item is the row as edited in the grid. The original entry in GridData is found by
        // Id, and only Enabled is copied onto it after the PUT succeeds, so the displayed row
        // changes only on a successful save.
        if (args.Item is ClaimSetProductCoverage item)
        {
            var url = await PutPostEndpoint();
            var productCoverage = GridData.FirstOrDefault(a => a.Id == item.Id);
            // The request identifies the coverage by ClaimSetProductCoverageId, while Id is used
            // only to match grid rows.
            var request = new EmployeeUpdateClaimSetProductCoverageRequest
            {
                ClaimSetProductCoverageId = item.ClaimSetProductCoverageId,
                Enabled = item.Enabled
            };
            if ((await _http.PutToApiAsync<EmployeeUpdateClaimSetProductCoverageRequest>(url, request)).Successful)
            {

                if (productCoverage != null)
                {
                    productCoverage.Enabled = item.Enabled;
                }
            }
            else
            {
                // Returning here skips OnChange and the success notice, and leaves GridData as it
                // was.
                NotificationComponent?.Show("Unable to Update Coverage", "error");
                return;
            }
            // The flag is recomputed from the whole collection after the copy above, so it
            // reflects the updated row.
            await OnChange.InvokeAsync(GridData.Any(a => a.Enabled));
            NotificationComponent?.Show("Updated Coverage", "success");
            StateHasChanged();
        }
    }

    /// <summary>
    /// Employer gets the "/Employer" prefix, and either Examiner id gets "/Examiner". Any other
    /// application id throws InvalidOperationException, which propagates out of LoadData and
    /// OnInitializedAsync.
    /// </summary>
    private async Task<string> GetEndpoint()
    {
        var hashedClaimSetProductId = HashIds?.Encode(ClaimSetProductId);
        var hashedClaimSetId = HashIds?.Encode(ClaimSetId);
        return (await _clientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/ClaimSet/{hashedClaimSetId}/Product/{hashedClaimSetProductId}/Coverages",
            ApplicationIds.Examiners or ApplicationIds.Examiner => $"/Examiner/ClaimSet/{hashedClaimSetId}/Product/{hashedClaimSetProductId}/Coverages",
            _ => throw new InvalidOperationException()
        };
    }

    /// <summary>
    /// Builds the same route as GetEndpoint but ends in the singular "Coverage", and it is the
    /// target of the single-item PUT in UpdateItem.
    /// </summary>
    private async Task<string> PutPostEndpoint()
    {
        var hashedClaimSetProductId = HashIds?.Encode(ClaimSetProductId);
        var hashedClaimSetId = HashIds?.Encode(ClaimSetId);
        return (await _clientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/ClaimSet/{hashedClaimSetId}/Product/{hashedClaimSetProductId}/Coverage",
            ApplicationIds.Examiners or ApplicationIds.Examiner => $"/Examiner/ClaimSet/{hashedClaimSetId}/Product/{hashedClaimSetProductId}/Coverage",
            _ => throw new InvalidOperationException()
        };
    }


    /// <summary>
    /// A null value gives an empty string. Otherwise "C2" formats the value as currency in the
    /// current culture with two decimal places.
    /// </summary>
    private string ConvertToCurrency(decimal? value) => value.HasValue ? value.Value.ToString("C2") : "";


}
