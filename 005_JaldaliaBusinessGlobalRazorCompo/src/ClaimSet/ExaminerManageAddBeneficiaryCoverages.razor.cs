/*
 * Renders a button that opens a window holding a grid of claimants against claim set coverages,
 * where each cell is a checkbox marking whether that claimant is a beneficiary of that coverage.
 * The grid comes from the ClaimSet parameter: one column per coverage, grouped under its product
 * header, and one row per distinct claimant carrier product. While drawing the cells, the code
 * adds any missing claimant-product and claimant-coverage records to the ClaimSet graph, so every
 * checkbox binds to a live object. Save groups those records by claimant, posts one request per
 * claimant with a touched checkbox, and reports the combined outcome through the notification
 * service.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.RequestModels.Employer;
using static Jaldalia.Business.Global.Client.ApiResponseHttpExtension;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Client.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;


namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class ExaminerManageAddBeneficiaryCoverages: ComponentBase
{
   
    /// <summary>
    /// Backs the window's Visible parameter and is kept in sync both ways through VisibleChanged,
    /// so closing the window from its own controls clears it.
    /// </summary>
    bool _showWindow;
    /// <summary>
    /// Set by the reference capture during render, so it stays null until the first render that
    /// emits CpAddBeneficiary; ShowAddBeneficiary therefore calls it null-conditionally.
    /// </summary>
    CpAddBeneficiary? _addBeneficiaryComponent;
    /// <summary>
    /// Created once in OnInitialized from the authorized named client and reused for every save
    /// post.
    /// </summary>
    private HttpClient _http;

    [Parameter] public string? HashedClaimSetId { get; set; }
    [Parameter, EditorRequired] public Models.BusinessModels.ClaimSetModels.ClaimSet? ClaimSet { get; set; }
    
    [Inject] ILogger<ExaminerManageAddBeneficiaryCoverages> Logger { get; set; } = null!;
    [Inject] IFtNotification? NotificationComponent { get; set; }
    /// <summary>
    /// Awaited at save time to pick the route prefix from the application id.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; } = null!;

    [Inject] IHttpClientFactory _clientFactory { get; set; } = null!;

    /// <summary>
    /// Claimant carrier products behind the grid rows, taken from every product's claimant-product
    /// links. Links without one are skipped, and only the first of each Id is kept, so a claimant
    /// linked to two products gets a single row. It is recomputed on each access.
    /// </summary>
    List<ClaimantCarrierProduct>? ClaimantCarrierProducts => ClaimSetProductClaimantProducts?.Where(w => w.ClaimantCarrierProduct != null)
        .Select(s => s.ClaimantCarrierProduct)
        .DistinctBy(d => d.Id)
        .ToList();

    /// <summary>
    /// All coverages of all products, flattened in product order; this order sets the column order,
    /// so it must agree with the header spans computed in BuildGridItems.
    /// </summary>
    List<ClaimSetProductCoverage>? ClaimSetCoverages => ClaimSet?.ClaimSetProducts
        .SelectMany(s => s.Coverages)
        .ToList();

    /// <summary>
    /// Recomputed from the ClaimSet graph on every read, so records added during rendering show up
    /// in later reads such as the Save check and the save grouping.
    /// </summary>
    List<ClaimSetProductClaimantProduct>? ClaimSetProductClaimantProducts => ClaimSet?.ClaimSetProducts
        .SelectMany(s => s.ClaimSetProductClaimantProducts)
        .ToList();

    /// <summary>
    /// The render tree is built by hand, and its sequence numbers are literals tied to each call
    /// site and shared across the helper fragments, so Blazor's diff can match nodes between
    /// renders; keep each one constant and distinct when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing renders until a claim set is supplied; the derived lists are null only when
        // ClaimSet is.
        if (ClaimSet is null || ClaimSetCoverages is null || ClaimantCarrierProducts is null) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "add-bene");
        builder.OpenElement(2, "span");
        builder.AddAttribute(3, "class", "btn-primary");
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Show));
        builder.AddContent(5, "Manage Policy / Beneficiaries");
        builder.CloseElement();
        builder.CloseElement();

        // Rendered on every pass but hidden until its own Show is called; the captured reference
        // lets the grid's add icon open it.
        builder.OpenComponent<CpAddBeneficiary>(6);
        builder.AddComponentParameter(7, "HashedClaimSetId", HashedClaimSetId);
        builder.AddComponentParameter(8, "ClaimSet", ClaimSet);
        builder.AddComponentReferenceCapture(9, value => _addBeneficiaryComponent = (CpAddBeneficiary)value);
        builder.CloseComponent();

        builder.OpenComponent<CpWindow>(10);
        builder.AddComponentParameter(11, "WindowTitle", "Coverages / Beneficiaries");
        builder.AddComponentParameter(12, "Width", "auto");
        builder.AddComponentParameter(13, "Height", "auto");
        builder.AddComponentParameter(14, "CanMaximize", false);
        builder.AddComponentParameter(15, "CanMinimize", false);
        builder.AddComponentParameter(16, "Visible", _showWindow);
        builder.AddComponentParameter(17, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => _showWindow = value));
        // The grid is built only when the window renders its child content, because
        // BuildWindowContent is passed as a fragment rather than run here.
        builder.AddAttribute(18, "ChildContent", (RenderFragment)BuildWindowContent);
        builder.CloseComponent();
    }

    void BuildWindowContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "cov-bene-wrap");

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "grid-wrap");
        builder.OpenComponent<TelerikGridLayout>(23);
        builder.AddComponentParameter(24, "RowSpacing", "6px");
        builder.AddComponentParameter(25, "ColumnSpacing", "10px");
        builder.AddComponentParameter(26, "Class", "grid-layout");
        builder.AddAttribute(27, "GridLayoutColumns", (RenderFragment)BuildGridColumns);
        builder.AddAttribute(32, "GridLayoutItems", (RenderFragment)BuildGridItems);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "button-wrap");
        // Save is active only when some claimant coverage has Modified set, which the editable
        // checkboxes do on mouse-up; otherwise a static span with no handler is emitted.
        bool anyModified = ClaimSetProductClaimantProducts?
            .Any(a => a.ClaimSetProductClaimantProductCoverages?.Any(c => c.Modified) is true) is true;
        if (anyModified)
        {
            builder.OpenElement(81, "span");
            builder.AddAttribute(82, "class", "button btn-primary micro");
            builder.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateBeneficiaryCoverages));
            builder.AddContent(84, "Save");
            builder.CloseElement();
        }
        else
        {
            builder.AddMarkupContent(85, "<span class=\"button btn-secondary disable micro\">Save</span>");
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// One leading 150px column for claimant names plus one 130px column per coverage; with five
    /// coverages the grid has six columns, matching the product header spans.
    /// </summary>
    void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridLayoutColumn>(28);
        builder.AddComponentParameter(29, "Width", "150px");
        builder.CloseComponent();

        for (int column = 0; column < ClaimSetCoverages!.Count; column++)
        {
            builder.OpenComponent<GridLayoutColumn>(30);
            builder.AddComponentParameter(31, "Width", "130px");
            builder.CloseComponent();
        }
    }

    void BuildGridItems(RenderTreeBuilder builder)
    {
        // Top-left header cell
        builder.OpenComponent<GridLayoutItem>(33);
        builder.AddComponentParameter(34, "Class", "header");
        builder.AddComponentParameter(35, "Column", 1);
        builder.AddComponentParameter(36, "Row", 1);
        builder.AddComponentParameter(37, "RowSpan", 2);
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(content =>
        {
            content.AddMarkupContent(39, "<span class=\"fw-bold\">Beneficiaries</span>");
            // The add icon appears only when at least one coverage is enabled.
            if (ClaimSetCoverages!.Any(a => a.Enabled))
            {
                content.OpenComponent<IconButton>(40);
                content.AddComponentParameter(41, "OnClick", EventCallback.Factory.Create(this, ShowAddBeneficiary));
                content.AddComponentParameter(42, "ToolTip", "Add Beneficiary");
                content.AddComponentParameter(43, "HasBackground", false);
                content.AddComponentParameter(44, "Size", IconButton.IconButtonSize.Micro);
                content.AddComponentParameter(45, "Icon", "add");
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // Product headers spanning their coverages
        int offset = 0;
        for (int index = 1; index <= ClaimSet!.ClaimSetProducts.Count; index++)
        {
            var claimSetProduct = ClaimSet.ClaimSetProducts[index - 1];
            // Column 1 is the corner cell, so product headers start at column 2, and each is
            // shifted right by the coverages of earlier products. Example: products with 2 and 3
            // coverages give column 2 with span 2, then offset becomes 1, so the second header is
            // at 2+1+1 = 4 with span 3, covering columns 4 to 6.
            int column = index + offset + 1;

            builder.OpenComponent<GridLayoutItem>(46);
            builder.AddComponentParameter(47, "Class", "header");
            builder.AddComponentParameter(48, "Column", column);
            builder.AddComponentParameter(49, "Row", 1);
            builder.AddComponentParameter(50, "ColumnSpan", claimSetProduct.Coverages.Count);
            builder.AddAttribute(51, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<ExaminerManageBeneficiaryCoveragesClaimSetProductHeader>(52);
                content.AddComponentParameter(53, "HashedClaimSetId", HashedClaimSetId);
                content.AddComponentParameter(54, "ClaimSetProduct", claimSetProduct);
                content.AddComponentParameter(55, "ClaimSet", ClaimSet);
                content.CloseComponent();
            }));
            builder.CloseComponent();

            // Only count minus one is added, because index already advances by one per product.
            offset += claimSetProduct.Coverages.Count - 1;
        }

        // Coverage type headers
        foreach (var coverage in ClaimSetCoverages!)
        {
            // No Row or Column is set, so these items fall by grid order into the free cells after
            // the fixed headers, one per coverage in column order.
            builder.OpenComponent<GridLayoutItem>(56);
            builder.AddComponentParameter(57, "Class", "center text-center");
            builder.AddAttribute(58, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(59, "p");
                content.AddContent(60, coverage.Type?.DisplayText);
                content.CloseElement();
            }));
            builder.CloseComponent();
        }

        // One row per claimant with a checkbox per coverage
        foreach (var claimantProduct in ClaimantCarrierProducts!)
        {
            // This name cell starts the claimant's row and is followed by one cell per coverage,
            // so auto placement wraps after the last coverage column.
            builder.OpenComponent<GridLayoutItem>(61);
            builder.AddAttribute(62, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(63, "p");
                content.AddContent(64, claimantProduct.ClaimantName);
                content.CloseElement();
            }));
            builder.CloseComponent();

            foreach (var coverage in ClaimSetCoverages!)
            {
                // First throws if a coverage's ClaimSetProductId matches no product in the claim
                // set.
                var claimSetProduct = ClaimSet.ClaimSetProducts.First(f => f.Id == coverage.ClaimSetProductId);
                // Cells of a product whose StatusId is 16 render as disabled checkboxes and never
                // set Modified.
                bool isReadOnly = claimSetProduct.StatusId == 16;

                var claimSetProductClaimantProduct = claimSetProduct.ClaimSetProductClaimantProducts
                    .FirstOrDefault(a => a.ClaimantCarrierProductId == claimantProduct.Id && a.ClaimSetProductId == coverage.ClaimSetProductId);
                // A missing link for this claimant and product is created and attached to the
                // product, so rendering mutates the ClaimSet parameter's graph; later renders find
                // it instead of creating another.
                if (claimSetProductClaimantProduct is null)
                {
                    claimSetProductClaimantProduct = new ClaimSetProductClaimantProduct
                    {
                        ClaimantCarrierProductId = claimantProduct.Id,
                        ClaimSetProductId = coverage.ClaimSetProductId,
                        ClaimantId = claimantProduct.ClaimantId,
                        ClaimSetProductClaimantProductCoverages = new List<ClaimSetProductClaimantProductCoverage>()
                    };
                    claimSetProduct.ClaimSetProductClaimantProducts.Add(claimSetProductClaimantProduct);
                }

                // Existing links may lack a claimant id or a coverage list; filling them here
                // keeps the save grouping by ClaimantId and the coverage lookups below working.
                claimSetProductClaimantProduct.ClaimantId ??= claimantProduct.ClaimantId;
                claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages ??= new List<ClaimSetProductClaimantProductCoverage>();

                var claimantCoverage = claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages
                    .FirstOrDefault(w => w.ClaimSetProductCoverageId == coverage.Id);
                // A missing claimant coverage starts unchecked and unmodified, so it only counts
                // toward a save once the user ticks it.
                if (claimantCoverage is null)
                {
                    claimantCoverage = new ClaimSetProductClaimantProductCoverage
                    {
                        ClaimSetProductCoverageId = coverage.Id,
                        Enabled = false,
                        Modified = false
                    };
                    claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages?.Add(claimantCoverage);
                }

                builder.OpenComponent<GridLayoutItem>(65);
                builder.AddComponentParameter(66, "Class", "center text-center");
                builder.AddAttribute(67, "ChildContent", (RenderFragment)(content =>
                {
                    // The closure captures this iteration's claimantCoverage, so each checkbox
                    // reads and writes its own record.
                    if (isReadOnly)
                    {
                        content.OpenElement(68, "input");
                        content.AddAttribute(69, "disabled", "disabled");
                        content.AddAttribute(70, "type", "checkbox");
                        content.AddAttribute(71, "checked", BindConverter.FormatValue(claimantCoverage.Enabled));
                        content.AddAttribute(72, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => claimantCoverage.Enabled = value, claimantCoverage.Enabled));
                        content.SetUpdatesAttributeName("checked");
                        content.CloseElement();
                        return;
                    }

                    content.OpenElement(73, "input");
                    content.AddAttribute(74, "type", "checkbox");
                    // Mouse-up marks the record Modified, which enables Save; the change binder
                    // separately writes the new checked value into Enabled, and
                    // SetUpdatesAttributeName tells Blazor the browser updates checked.
                    content.AddAttribute(75, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, () => claimantCoverage.Modified = true));
                    content.AddAttribute(76, "checked", BindConverter.FormatValue(claimantCoverage.Enabled));
                    content.AddAttribute(77, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => claimantCoverage.Enabled = value, claimantCoverage.Enabled));
                    content.SetUpdatesAttributeName("checked");
                    content.CloseElement();
                }));
                builder.CloseComponent();
            }
        }
    }

    protected override void OnInitialized()
    {
        // The client is created once per component instance, before the first render.
        _http = _clientFactory.CreateClient(HttpClientNames.Authorized);
        base.OnInitialized();
    }

    public void Show()
    {
        // Only sets the flag; the click event callback that invokes this triggers the re-render
        // that shows the window.
        _showWindow = true;
    }

    void ShowAddBeneficiary()
    {
        // StateHasChanged re-renders this component after the child has been asked to show itself.
        _addBeneficiaryComponent?.Show();
        StateHasChanged();
    }

    /// <summary>
    /// Posts one AddBeneficiaryRequest per claimant with at least one modified coverage, sends all
    /// of that claimant's enabled coverages, then shows a single notification for the whole batch.
    /// </summary>
    async Task UpdateBeneficiaryCoverages()
    {
        bool successful = true;
        if (ClaimSetProductClaimantProducts is null) return;

        // Get distinct claimant group
        foreach (var product in ClaimSetProductClaimantProducts.GroupBy(g => g.ClaimantId))
        {
            AddBeneficiaryRequest createBeneficiaryRequest = new();
            // A claimant whose coverages were all left untouched is skipped and sends no request.
            var anyProductHasChecked = product.Any(w => w.ClaimSetProductClaimantProductCoverages?.Any(a => a.Modified) is true);
            var coverages = product.Where(w => w.ClaimSetProductClaimantProductCoverages is not null)
                    .SelectMany(s => s.ClaimSetProductClaimantProductCoverages)
                    .ToList();
            if (anyProductHasChecked)
            {
                List<ClaimSetProductCoverage> coveragesToAdd = [];
                createBeneficiaryRequest.ClaimantId = product.Key;
                foreach (var claimSetProductClaimantProduct in product)
                {
                    // For each of the claimant's product links, this adds that product's claim set
                    // coverages whose Id is among the claimant's enabled coverages. The request
                    // therefore lists every checked coverage for the claimant, including ones not
                    // changed in this session.
                    coveragesToAdd.AddRange(ClaimSetCoverages
                        .Where(w => coverages.Where(a => a.Enabled)
                            .Select(s => s.ClaimSetProductCoverageId)
                            .Contains(w.Id) && w.ClaimSetProductId == claimSetProductClaimantProduct.ClaimSetProductId));
                }

                createBeneficiaryRequest.ClaimSetProductCoverages = coveragesToAdd;

                Logger.LogDebug("ClaimSetProductCoverageIds: {ClaimSetProductCoverageIds}", string.Join(",", createBeneficiaryRequest.ClaimSetProductCoverageIds));
                Logger.LogDebug("ClaimantId: {ClaimantId}", createBeneficiaryRequest.ClaimantId);

                // The employer portal posts under /Employer and both examiner applications under
                // /Examiner; any other application id throws InvalidOperationException, which ends
                // the save before any notification.
                string url = (await _clientApplicationInformationTask).ApplicationId switch
                {
                    ApplicationIds.EmployerPortal => $"/Employer/ClaimSet/{HashedClaimSetId}/Beneficiary",
                    ApplicationIds.Examiner => $"/Examiner/ClaimSet/{HashedClaimSetId}/Beneficiary",
                    ApplicationIds.ExaminerPortal => $"/Examiner/ClaimSet/{HashedClaimSetId}/Beneficiary",
                    _ => throw new InvalidOperationException()
                };

                var response = await _http.PostToApiAsync<AddBeneficiaryRequest>(url,
                    createBeneficiaryRequest);

                // AND-ing makes one failure stick: with two claimants where the second post fails,
                // successful ends false and the error notice appears. If no claimant was modified,
                // nothing is posted and the success notice appears.
                successful &= response.Successful;
            }
        }

        if (successful)
        {
            NotificationComponent?.Show("Coverages updated successfully.", "success");
        }
        else
        {
            NotificationComponent?.Show("Error updated coverages.", "error");
        }

        // The window is closed whatever the outcome.
        _showWindow = false;
        await Task.CompletedTask;
    }
}
