/*
 * Renders a button that opens a window holding a grid of checkboxes, with one column per coverage
 * of the claim set's products and one row per claimant carrier product. Before drawing a checkbox,
 * rendering adds any missing claimant-product link and coverage cell into the ClaimSet object
 * graph, so every cell has an object to bind to. Checkbox edits set Enabled and Modified on those
 * cells, and the Save button is active only while some cell is Modified. Saving groups the links
 * by claimant and posts one AddBeneficiaryRequest per changed claimant, to a URL chosen by the
 * application id. It then closes the window and dispatches GetClaimSet, which the product headers
 * also dispatch when clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Fluxor;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.ClaimantModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.RequestModels.Employer;
using Telerik.Blazor.Components;
using Jaldalia.Business.Global.Client.Store.ClaimSets;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet
{
    /// <summary>
    /// Rendering is written by hand in BuildRenderTree, so each element and component needs a fixed
    /// sequence number per call site.
    /// </summary>
    public class ManageBeneficiaryCoverages : ComponentBase
    {
        [Parameter]
        public string HashedClaimSetId { get; set; }

        [Parameter] [EditorRequired]
        public Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

        /// <summary>
        /// Distinct claimant carrier products taken from every link that has one, deduplicated by
        /// Id; these become the grid rows. Like the two lists below, it is rebuilt from ClaimSet on
        /// every access and is null only when ClaimSet is null.
        /// </summary>
        private List<ClaimantCarrierProduct> ClaimantCarrierProducts => ClaimSetProductClaimantProducts?.Where(w => w.ClaimantCarrierProduct != null).Select(s => s.ClaimantCarrierProduct).DistinctBy(d => d.Id).ToList();

        /// <summary>
        /// All coverages of all products, flattened in product order; this order decides both the
        /// column order and the order of each row's cells.
        /// </summary>
        private List<ClaimSetProductCoverage> ClaimSetCoverages => ClaimSet?.ClaimSetProducts.SelectMany(s => s.Coverages).ToList();
        private List<ClaimSetProductClaimantProduct> ClaimSetProductClaimantProducts => ClaimSet?.ClaimSetProducts.SelectMany(s => s.ClaimSetProductClaimantProducts).ToList();
        /// <summary>
        /// Passed to the window as Visible and written back through VisibleChanged, so the window
        /// and this flag stay in step.
        /// </summary>
        private bool _showWindow = false;
        /// <summary>
        /// Set by the reference capture during render, so it stays null until the first render that
        /// includes the add-beneficiary component.
        /// </summary>
        private CpAddBeneficiary _addBeneficiaryComponent;
        private HttpClient _http;

        [Inject] private ILogger<ManageBeneficiaryCoverages> Logger { get; set; }

        [Inject] private IFtNotification NotificationComponent { get; set; }

        /// <summary>
        /// Awaited only while saving, to pick the API path for the current application.
        /// </summary>
        [Inject] private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; }

        [Inject] private IDispatcher Dispatcher { get; set; }

        [Inject] private IHttpClientFactory ClientFactory { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The coverage and claimant lists are derived from ClaimSet, so in practice this
            // renders nothing until the ClaimSet parameter is set.
            if (ClaimSet == null || ClaimSetCoverages == null || ClaimantCarrierProducts == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "add-bene");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "btn-primary");
            // Show only sets the flag; the EventCallback re-renders this component after the
            // handler returns, which is what opens the window.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Show));
            builder.AddContent(5, "Manage Policy / Beneficiaries");
            builder.CloseElement();
            builder.CloseElement();

            // The add-beneficiary component sits outside the window and gets its reference
            // captured, so ShowAddBeneficiary can open it from a grid header.
            builder.OpenComponent<CpAddBeneficiary>(6);
            builder.AddComponentParameter(7, "HashedClaimSetId", HashedClaimSetId);
            builder.AddComponentParameter(8, "ClaimSet", ClaimSet);
            builder.AddComponentReferenceCapture(9, component => _addBeneficiaryComponent = (CpAddBeneficiary)component);
            builder.CloseComponent();

            builder.OpenComponent<CpWindow>(10);
            builder.AddComponentParameter(11, "WindowTitle", "Coverages / Beneficiaries");
            builder.AddComponentParameter(12, "Width", "auto");
            builder.AddComponentParameter(13, "Height", "auto");
            builder.AddComponentParameter(14, "CanMaximize", false);
            builder.AddComponentParameter(15, "CanMinimize", false);
            builder.AddComponentParameter(16, "Visible", _showWindow);
            // Closing the window from its own controls reports false here, which keeps the next
            // render from reopening it.
            builder.AddComponentParameter(17, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => _showWindow = value));
            builder.AddComponentParameter(18, "ChildContent", (RenderFragment)RenderWindowContent);
            builder.CloseComponent();
        }

        private void RenderWindowContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "cov-bene-wrap");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "grid-wrap");
            builder.OpenComponent<TelerikGridLayout>(4);
            builder.AddComponentParameter(5, "RowSpacing", "6px");
            builder.AddComponentParameter(6, "ColumnSpacing", "10px");
            builder.AddComponentParameter(7, "Class", "grid-layout");
            builder.AddComponentParameter(8, "GridLayoutColumns", (RenderFragment)RenderGridColumns);
            builder.AddComponentParameter(9, "GridLayoutItems", (RenderFragment)RenderGridItems);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "button-wrap");

            // Computed at render time, so the Save button becomes active on the next render after
            // a checkbox marks a cell Modified.
            var hasChanges = ClaimSetProductClaimantProducts?.Any(a => a.ClaimSetProductClaimantProductCoverages?.Any(c => c.Modified) ?? false) ?? false;

            if (hasChanges)
            {
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "button btn-primary micro");
                builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateBeneficiaryCoverages));
                builder.AddContent(15, "Save");
                builder.CloseElement();
            }
            else
            {
                // The inactive Save has no click handler, so nothing can be saved until a change
                // exists.
                builder.OpenElement(16, "span");
                builder.AddAttribute(17, "class", "button btn-secondary disable micro");
                builder.AddContent(18, "Save");
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// One 150px name column, then one 130px column per coverage across all products; two
        /// products with 2 and 3 coverages give 6 columns.
        /// </summary>
        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridLayoutColumn>(0);
            builder.AddComponentParameter(1, "Width", "150px");
            builder.CloseComponent();

            for (var index = 0; index < ClaimSetCoverages.Count; index++)
            {
                builder.OpenComponent<GridLayoutColumn>(2);
                builder.AddComponentParameter(3, "Width", "130px");
                builder.CloseComponent();
            }
        }

        private void RenderGridItems(RenderTreeBuilder builder)
        {
            // The top-left cell spans both header rows, so the coverage labels in row 2 start at
            // column 2.
            builder.OpenComponent<GridLayoutItem>(0);
            builder.AddComponentParameter(1, "Class", "header");
            builder.AddComponentParameter(2, "Column", (int?)1);
            builder.AddComponentParameter(3, "Row", (int?)1);
            builder.AddComponentParameter(4, "RowSpan", (int?)2);
            builder.AddComponentParameter(5, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(0, "span");
                content.AddAttribute(1, "class", "fw-bold");
                content.AddContent(2, "Beneficiaries");
                content.CloseElement();

                // The add-beneficiary icon appears only when at least one coverage is Enabled.
                if (ClaimSetCoverages.Any(a => a.Enabled))
                {
                    content.OpenComponent<IconButton>(3);
                    content.AddComponentParameter(4, "OnClick", EventCallback.Factory.Create(this, ShowAddBeneficiary));
                    content.AddComponentParameter(5, "ToolTip", "Add Beneficiary");
                    content.AddComponentParameter(6, "HasBackground", false);
                    content.AddComponentParameter(7, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Micro);
                    content.AddComponentParameter(8, "Icon", "add");
                    content.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // Counts how far earlier products' headers spread past one column each, so each
            // product header starts after the previous span. Example: product 1 has 2 coverages,
            // so it sits at column 2 spanning 2, and extraColumns becomes 1; product 2 then starts
            // at 2 + 1 + 1 = 4.
            var extraColumns = 0;
            for (var productNumber = 1; productNumber <= ClaimSet.ClaimSetProducts.Count; productNumber++)
            {
                var claimSetProduct = ClaimSet.ClaimSetProducts[productNumber - 1];
                var column = productNumber + extraColumns + 1;

                builder.OpenComponent<GridLayoutItem>(6);
                builder.AddComponentParameter(7, "Class", "header");
                builder.AddComponentParameter(8, "Column", (int?)column);
                builder.AddComponentParameter(9, "Row", (int?)1);
                builder.AddComponentParameter(10, "ColumnSpan", (int?)claimSetProduct.Coverages.Count);
                builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenComponent<ManageBeneficiaryCoveragesClaimSetProductHeader>(0);
                    // A click on a product header reloads the claim set through the store.
                    content.AddComponentParameter(1, "OnClick", EventCallback.Factory.Create<ManageBeneficiaryCoveragesClaimSetProductHeader>(this, RunDispatch));
                    content.AddComponentParameter(2, "HashedClaimSetId", HashedClaimSetId);
                    content.AddComponentParameter(3, "ClaimSetProduct", claimSetProduct);
                    content.AddComponentParameter(4, "ClaimSet", ClaimSet);
                    content.CloseComponent();
                }));
                builder.CloseComponent();

                extraColumns += claimSetProduct.Coverages.Count - 1;
            }

            // Coverage labels carry no Row or Column, so the grid layout places them itself, in
            // flattened coverage order, which matches the column order the product headers span.
            for (var coverageNumber = 1; coverageNumber <= ClaimSetCoverages.Count; coverageNumber++)
            {
                var coverage = ClaimSetCoverages[coverageNumber - 1];

                builder.OpenComponent<GridLayoutItem>(12);
                builder.AddComponentParameter(13, "Class", "center text-center");
                builder.AddComponentParameter(14, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenElement(0, "p");
                    content.AddContent(1, coverage.Type?.DisplayText);
                    content.CloseElement();
                }));
                builder.CloseComponent();
            }

            // Each row is a name cell followed by one checkbox cell per coverage, in the same
            // order as the coverage labels.
            foreach (var claimantProduct in ClaimantCarrierProducts)
            {
                builder.OpenComponent<GridLayoutItem>(15);
                builder.AddComponentParameter(16, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenElement(0, "p");
                    content.AddContent(1, claimantProduct.ClaimantName);
                    content.CloseElement();
                }));
                builder.CloseComponent();

                foreach (var coverage in ClaimSetCoverages)
                {
                    var claimSetProduct = ClaimSet.ClaimSetProducts.First(f => f.Id == coverage.ClaimSetProductId);
                    // Products whose StatusId is 16 get a disabled checkbox in every cell.
                    var isReadOnly = claimSetProduct.StatusId == 16;

                    // Rendering changes the ClaimSet itself. A missing link for this claimant and
                    // product is created and added to the product's list. Because
                    // ClaimSetProductClaimantProducts reads that list, the save loop then sees the
                    // new entry. It has no Modified cells, so it is not posted unless a user edits
                    // it.
                    var claimSetProductClaimantProduct = claimSetProduct.ClaimSetProductClaimantProducts.FirstOrDefault(a => a.ClaimantCarrierProductId == claimantProduct.Id && a.ClaimSetProductId == coverage.ClaimSetProductId);
                    if (claimSetProductClaimantProduct == null)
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

                    // An existing link may lack a ClaimantId or a coverage list; these are filled
                    // in so the lookup below and the grouping by claimant on save work.
                    claimSetProductClaimantProduct.ClaimantId ??= claimantProduct.ClaimantId;
                    claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages ??= new List<ClaimSetProductClaimantProductCoverage>();

                    // One cell per coverage id within the link. A new cell starts as not Enabled
                    // and not Modified, so creating it does not enable Save.
                    var claimantCoverage = claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages.FirstOrDefault(w => w.ClaimSetProductCoverageId == coverage.Id);
                    if (claimantCoverage == null)
                    {
                        claimantCoverage = new ClaimSetProductClaimantProductCoverage
                        {
                            ClaimSetProductCoverageId = coverage.Id,
                            Enabled = false,
                            Modified = false
                        };
                        claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages?.Add(claimantCoverage);
                    }

                    builder.OpenComponent<GridLayoutItem>(17);
                    builder.AddComponentParameter(18, "Class", "center text-center");
                    builder.AddComponentParameter(19, "ChildContent", (RenderFragment)(content =>
                    {
                        // The read-only cell still binds checked and onchange, but the disabled
                        // attribute keeps the browser from raising the change.
                        if (isReadOnly)
                        {
                            content.OpenElement(0, "input");
                            content.AddAttribute(1, "disabled", "disabled");
                            content.AddAttribute(2, "type", "checkbox");
                            content.AddAttribute(3, "checked", BindConverter.FormatValue(claimantCoverage.Enabled));
                            content.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => claimantCoverage.Enabled = value, claimantCoverage.Enabled));
                            content.SetUpdatesAttributeName("checked");
                            content.CloseElement();
                            return;
                        }

                        // Editable cell; the onchange binder writes Enabled, and the checked value
                        // is formatted from the current Enabled on each render.
                        content.OpenElement(5, "input");
                        content.AddAttribute(6, "type", "checkbox");
                        // A mouse release or any change marks the cell Modified. The checkbox value
                        // itself is written by onchange, and Modified is what both the Save button and
                        // the save loop check.
                        content.AddAttribute(7, "onmouseup", EventCallback.Factory.Create<MouseEventArgs>(this, () => claimantCoverage.Modified = true));
                        content.AddAttribute(8, "checked", BindConverter.FormatValue(claimantCoverage.Enabled));
                        content.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => { claimantCoverage.Enabled = value; claimantCoverage.Modified = true; }, claimantCoverage.Enabled));
                        content.SetUpdatesAttributeName("checked");
                        content.CloseElement();
                    }));
                    builder.CloseComponent();
                }
            }
        }

        protected override void OnInitialized()
        {
            // The named client is created once, when the component is first initialized, and
            // reused by every save.
            _http = ClientFactory.CreateClient(HttpClientNames.Authorized);
            base.OnInitialized();
        }

        /// <summary>
        /// Public so other code can open the window. It does not call StateHasChanged, so outside
        /// an event callback of this component the window shows only on the next render.
        /// </summary>
        public void Show()
        {        
            _showWindow = true;
        }

        private void ShowAddBeneficiary()
        {
            // Called from a header icon's callback, so the explicit StateHasChanged re-renders
            // this component after the child is told to show.
            _addBeneficiaryComponent?.Show();
            StateHasChanged();
        }

        private async Task UpdateBeneficiaryCoverages()
        {
            // The results of all posts are ANDed together, so one failed claimant gives the error
            // message, while the remaining claimants are still posted.
            var successful = true;

            if (ClaimSetProductClaimantProducts == null)
            {
                return;
            }

            // One request per claimant, covering every product linked to that claimant; links
            // whose ClaimantId is null are grouped together under a null key.
            foreach (var item in ClaimSetProductClaimantProducts.GroupBy(g => g.ClaimantId))
            {
                var createBeneficiaryRequest = new AddBeneficiaryRequest();

                // Claimants without a single Modified cell are skipped, so no request is sent for
                // them.
                var shouldPost = item.Any(w => w.ClaimSetProductClaimantProductCoverages?.Any(a => a.Modified) ?? false);

                if (shouldPost)
                {
                    var coveragesToAdd = new List<ClaimSetProductCoverage>();
                    createBeneficiaryRequest.ClaimantId = item.Key;

                    foreach (var claimSetProductClaimantProduct in item)
                    {
                        // Only this entry's own coverage cells are read, filtered to coverages
                        // belonging to this entry's product. Each enabled coverage is then
                        // picked up under its own product, once.
                        var entryCoverages = claimSetProductClaimantProduct.ClaimSetProductClaimantProductCoverages ?? new List<ClaimSetProductClaimantProductCoverage>();
                        coveragesToAdd.AddRange(ClaimSetCoverages.Where(w => entryCoverages.Where(a => a.Enabled).Select(s => s.ClaimSetProductCoverageId).Contains(w.Id) && w.ClaimSetProductId == claimSetProductClaimantProduct.ClaimSetProductId));
                    }

                    // The request carries every enabled coverage of the claimant across all their
                    // products, not only the cells that changed. For example, a claimant with
                    // product A cells {a1 on, a2 off} and product B cell {b1 on} sends a1 and b1.
                    createBeneficiaryRequest.ClaimSetProductCoverages = coveragesToAdd.Distinct().ToList();

                    Logger.LogDebug("ClaimSetProductCoverageIds: {0}", string.Join(",", createBeneficiaryRequest.ClaimSetProductCoverageIds));
                    Logger.LogDebug("ClaimantId: {0}", createBeneficiaryRequest.ClaimantId);

                    var applicationInformation = await ClientApplicationInformationTask;
                    // Employer sessions post to the Employer path, and Employee or Claimant
                    // sessions post to the Examiner path. Any other application id throws here,
                    // which ends the save before the notification or reload.
                    string postToApiUri = applicationInformation.ApplicationId switch
                    {
                        ApplicationIds.Employer => $"/Employer/ClaimSet/{HashedClaimSetId}/Beneficiary",
                        ApplicationIds.Employee or ApplicationIds.Claimant => $"/Examiner/ClaimSet/{HashedClaimSetId}/Beneficiary",
                        _ => throw new InvalidOperationException()
                    };

                    var updateResponse = await _http.PostToApiAsync<AddBeneficiaryRequest>(postToApiUri, createBeneficiaryRequest);
                    // A failed response only clears the flag; the loop carries on to the next
                    // claimant.
                    successful &= updateResponse.Successful;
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

            // The window closes and the claim set is reloaded whether or not every post succeeded.
            _showWindow = false;
            Dispatcher.Dispatch(new GetClaimSet(HashedClaimSetId));
            // Completes at once; the await adds no waiting.
            await Task.CompletedTask;
        }

        /// <summary>
        /// Reloads the claim set for HashedClaimSetId through the store when a product header
        /// reports a click.
        /// </summary>
        public void RunDispatch(ManageBeneficiaryCoveragesClaimSetProductHeader manageBeneficiaryCoveragesClaimSetProductHeader)
        {
            Dispatcher.Dispatch(new GetClaimSet(HashedClaimSetId));
        }
    }
}
