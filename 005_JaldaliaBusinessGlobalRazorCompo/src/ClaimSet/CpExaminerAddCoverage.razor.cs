/*
 * Provides a popup window in which an examiner enters a policy number and picks a coverage type,
 * then posts them to the examiner API for one claim set product. A parent calls OpenPopup, which
 * encodes the claim set id, builds the dropdown list from the claim set's products and shows the
 * window. The text box and dropdown write into private fields through two-way bindings. The Add
 * button runs AddCoverage, which posts those fields and, on success, hides the window and raises
 * OnClick. The render tree is built in code, so each sequence number marks a fixed position.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.RequestModels;
using Jaldalia.Business.Models.RequestModels.Examiner.ClaimSet;
using Jaldalia.Business.Utilities;
using System.Net.Http.Json;
using Telerik.DataSource;
using System.Linq.Expressions;
using Telerik.DataSource.Extensions;
using Telerik.Blazor.Components;
using Jaldalia.Business.Global.Enumerators;
using Microsoft.AspNetCore.Components.Forms;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class CpExaminerAddCoverage : ComponentBase
{
    #region Properties / Fields
    /// <summary>
    /// A value passed in here is replaced by OpenPopup, and AddCoverage puts whatever it holds at
    /// that point into the request route.
    /// </summary>
    [Parameter]
    public string? HashedClaimSetId { get; set; }

    [Inject]
    private Task<HashidsNet.IHashids> _hashIdsTask { get; set; }

    [Inject]
    private IFtNotification? NotificationComponent { get; set; }

    [Inject]
    private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; }

    [Inject]
    private IHttpClientFactory _clientFactory { get; set; }

    [Parameter, EditorRequired]
    public Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

    /// <summary>
    /// Posted unchanged by AddCoverage, while the dropdown offers coverages gathered from every
    /// product of the claim set.
    /// </summary>
    [Parameter, EditorRequired]
    public int ClaimSetProductId { get; set; }

    [Parameter]
    public EventCallback OnClick { get; set; }

    /// <summary>
    /// Filled only by OpenPopup, so the dropdown is empty until the popup has been opened.
    /// </summary>
    List<Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSetProductCoverage> _lstClaimSetProductCoverage = new();
    /// <summary>
    /// Holds the chosen ClaimantCoverageTypeId and stays 0 until a choice is made; 0 is posted as
    /// is.
    /// </summary>
    int _coverageSelectedValue;
    string? _policyNumberSelectedValue;
    int _employeeGroupPlanSelectedValue;

    bool _showAddCoveragePopUp = false;

    CpWindow _window;
    /// <summary>
    /// Set true by OpenPopup, false after a successful add, and also through VisibleChanged when
    /// the window closes itself.
    /// </summary>
    bool _windowIsVisible;

    #endregion

    #region Rendering
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 42 let Blazor's diffing match elements between renders, so they
        // must not be reused or reordered.
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "Width", "415px");
        builder.AddComponentParameter(2, "WindowTitle", "Add Policy");
        builder.AddComponentParameter(3, "CanMinimize", false);
        builder.AddComponentParameter(4, "CanMaximize", false);
        builder.AddComponentParameter(5, "Visible", _windowIsVisible);
        // Keeps the field in step when the window closes itself, so the next render does not show
        // it again.
        builder.AddComponentParameter(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _windowIsVisible = value; }));
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(8, "div");
            content.AddAttribute(9, "class", "inputs");

            content.OpenElement(10, "div");
            content.AddAttribute(11, "class", "input-wrap text");
            content.AddMarkupContent(12, "<label for=\"referencenumber\">Policy Number:</label>");
            content.OpenElement(13, "div");
            content.AddAttribute(14, "class", "input-wrap-inner");
            content.OpenComponent<TelerikTextBox>(15);
            content.AddComponentParameter(16, "Id", "referencenumber");
            content.AddComponentParameter(17, "Value", _policyNumberSelectedValue);
            content.AddComponentParameter(18, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _policyNumberSelectedValue = value; }));
            content.AddComponentParameter(19, "ValueExpression", (Expression<Func<string>>)(() => _policyNumberSelectedValue));
            content.CloseComponent();
            content.CloseElement();
            content.CloseElement();

            content.OpenComponent<Spacer>(20);
            content.AddComponentParameter(21, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
            content.CloseComponent();

            content.OpenElement(22, "div");
            content.AddAttribute(23, "class", "input-wrap text");
            content.AddMarkupContent(24, "<label for=\"coverages\">Coverage:</label>");
            content.OpenComponent<TelerikDropDownList<Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSetProductCoverage, int>>(25);
            content.AddComponentParameter(26, "Id", "coverages");
            content.AddComponentParameter(27, "Data", _lstClaimSetProductCoverage);
            content.AddComponentParameter(28, "TextField", "TypeDescription");
            // Each item's TypeDescription is shown, and selecting an item writes its
            // ClaimantCoverageTypeId into _coverageSelectedValue.
            content.AddComponentParameter(29, "ValueField", "ClaimantCoverageTypeId");
            content.AddComponentParameter(30, "Value", _coverageSelectedValue);
            content.AddComponentParameter(31, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { _coverageSelectedValue = value; }));
            content.AddComponentParameter(32, "ValueExpression", (Expression<Func<int>>)(() => _coverageSelectedValue));
            content.AddComponentParameter(33, "DropDownListSettings", (RenderFragment)(settings =>
            {
                settings.OpenComponent<DropDownListPopupSettings>(34);
                settings.AddComponentParameter(35, "Height", "auto");
                settings.CloseComponent();
            }));
            content.CloseComponent();
            content.CloseElement();
            content.CloseElement();

            content.OpenComponent<Spacer>(36);
            content.AddComponentParameter(37, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
            content.CloseComponent();

            content.OpenElement(38, "button");
            content.AddAttribute(39, "class", "btn-primary micro");
            content.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddCoverage));
            content.AddContent(41, "Add");
            content.CloseElement();
        }));
        // _window is assigned only after the window has been rendered.
        builder.AddComponentReferenceCapture(42, value => _window = (CpWindow)value);
        builder.CloseComponent();
    }
    #endregion

    #region Page Loading/Base Overrides
    public async Task OpenPopup()
    {
        // If the hashids task yields null, the route segment becomes empty.
        HashedClaimSetId = (await _hashIdsTask)?.Encode(ClaimSet.Id);

        // Example: products with coverage types 3 and 5, and 5 and 7, give three entries, keeping
        // the first type 5 met. A null ClaimSet or product list leaves the field null.
        _lstClaimSetProductCoverage =
            ClaimSet?.ClaimSetProducts?
            .SelectMany(s => s.Coverages)
            .DistinctBy(x => x.ClaimantCoverageTypeId)
            .ToList();

        _windowIsVisible = true;
        // Needed because a parent calls this method, and no re-render follows on its own as it
        // would after this component's own event handler.
        StateHasChanged();
    }
    #endregion

    #region Methods
    public async Task AddCoverage()
    {
        // Built from the current field values, and Enabled is always true. The fields are never
        // cleared, so reopening shows the previous entries.
        var claimSetCoverageMinimal = new ClaimSetCoverageMinimal
        {
            ClaimSetProductId = ClaimSetProductId,
            Enabled = true,
            ClaimantCoverageTypeId = _coverageSelectedValue,
            ReferenceNumber = _policyNumberSelectedValue
        };

        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);

        // Both known application ids map to the same route, e.g. a hashed id "abc" gives
        // /Examiner/ClaimSet/abc/CoverageMinimal; any other id throws before a request is sent.
        string apiRoute = (await _clientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.AppSeb => $"/Examiner/ClaimSet/{HashedClaimSetId}/CoverageMinimal",
            ApplicationIds.AppSgb => $"/Examiner/ClaimSet/{HashedClaimSetId}/CoverageMinimal",
            _ => throw new InvalidOperationException()
        };

        // Network failures throw from here instead of reaching the error branch below.
        var claimSetResponse = await http.PostAsJsonAsync(apiRoute, claimSetCoverageMinimal);

        if (claimSetResponse.IsSuccessStatusCode)
        {
            NotificationComponent?.Show("Coverage successfully added.", "success");
            _windowIsVisible = false;
            StateHasChanged();

            // Raised only after a successful post and after the window is hidden, so the parent
            // hears only of completed adds.
            await OnClick.InvokeAsync();
        }
        else
        {
            // The window stays open with its entries, so the user can try again.
            NotificationComponent?.Show("Error adding coverage to claim.", "error");
        }
    }
    #endregion
}
