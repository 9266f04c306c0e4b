/*
 * Renders a window, built by hand in BuildRenderTree, where the user picks a coverage and an
 * employee group plan and posts them as a new coverage on a claim set product. OpenPopup resets
 * the selections and calls GetCaseDetails, which finds the case and loads the coverages that can
 * still be added. Picking a coverage calls CoverageIdSelected, which loads the group plans for
 * that case and coverage type. AddCoverage posts both selections and, on success, closes the
 * window and invokes OnClick. The case id stored by GetCaseDetails is the state CoverageIdSelected
 * relies on, so OpenPopup has to run before a coverage is picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.RequestModels.Examiner.ClaimSet;
using Jaldalia.Business.Models.ResponseModels.Caseworker;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

/// <summary>
/// No markup file backs this component; the render tree built below is its whole UI, and the
/// sequence numbers passed to the builder must stay fixed between renders.
/// </summary>
public class CpAddCoverage : ComponentBase
{
    #region Parameters

    /// <summary>
    /// Gets or sets the hashed claim set id.
    /// </summary>
    /// <value>The hashed claim set id.</value>
    [Parameter]
    [EditorRequired]
    public string HashedClaimSetId { get; set; } = null!;

    /// <summary>
    /// Gets or sets the claim set.
    /// </summary>
    /// <value>The claim set.</value>
    [Parameter]
    [EditorRequired]
    public Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; } = null!;

    /// <summary>
    /// Gets or sets the hashids.
    /// </summary>
    /// <value>The hashids.</value>
    [CascadingParameter]
    public IHashids? Hashids { get; set; }

    /// <summary>
    /// Gets or sets the product.
    /// </summary>
    /// <value>The product.</value>
    [Parameter]
    [EditorRequired]
    public ClaimSetProduct Product { get; set; } = null!;

    /// <summary>
    /// Gets or sets the OnClick handler.
    /// </summary>
    /// <value>The on click.</value>
    [Parameter]
    public EventCallback<CpAddCoverage> OnClick { get; set; }

    #endregion

    #region Private Injects

    /// <summary>
    /// Shows both success and error messages; every call goes through the null-conditional
    /// operator.
    /// </summary>
    [Inject] private IFtNotification NotificationComponent { get; set; } = null!;
    /// <summary>
    /// Awaited in AddCoverage to read the application id that selects the post route.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; } = null!;
    /// <summary>
    /// Each request creates a client from the Authorized named configuration.
    /// </summary>
    [Inject] private IHttpClientFactory ClientFactory { get; set; } = null!;

    #endregion

    #region Private fields

    /// <summary>
    /// Claimant coverage type id bound two-way to the first dropdown; OpenPopup sets it to 0,
    /// meaning nothing is picked.
    /// </summary>
    private int _coverageSelectedValue;

    /// <summary>
    /// Holds only coverages of the product's type that the product does not already have, as
    /// filtered in GetCaseDetails.
    /// </summary>
    private List<CoveragesResult> _lstCoveragesResults = new();

    /// <summary>
    /// Cleared to 0 whenever a new coverage is picked, because plans depend on the coverage type.
    /// </summary>
    private int _employeeGroupPlanSelectedValue;

    private List<EmployeeGroupPlansResult> _lstEmployeeGroupPlansResults = new();

    private bool _showAddCoveragePopUp;

    private CpWindow? _window;

    /// <summary>
    /// Passed as Visible; VisibleChanged writes it back so a close from inside the window keeps
    /// this flag in step.
    /// </summary>
    private bool _windowIsVisible;

    /// <summary>
    /// Set by GetCaseDetails and reused in the group plan route; a failed case request leaves the
    /// previous value in place.
    /// </summary>
    private int? _caseId;

    #endregion

    #region Private properties

    /// <summary>
    /// Short date of the event in the current culture, escaped for a query string so slashes become
    /// %2F; it is empty when there is no claim set or no date.
    /// </summary>
    private string DateOfEvent => Uri.EscapeDataString(ClaimSet?.GetDateOfEvent()?.ToShortDateString() ?? string.Empty);

    #endregion

    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "Width", "415px");
        builder.AddComponentParameter(2, "WindowTitle", "Add Coverage");
        builder.AddComponentParameter(3, "CanMinimize", false);
        builder.AddComponentParameter(4, "CanMaximize", false);
        builder.AddComponentParameter(5, "Visible", _windowIsVisible);
        builder.AddComponentParameter(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _windowIsVisible = value));
        builder.AddComponentParameter(7, "ChildContent", new RenderFragment(BuildWindowContent));
        // The reference capture comes after the parameters, so it takes its own sequence number,
        // 45, outside the range used by the content.
        builder.AddComponentReferenceCapture(45, value => _window = (CpWindow)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Fills the window's ChildContent: coverage dropdown, spacer, group plan dropdown, spacer,
    /// then the Add button.
    /// </summary>
    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(8, "<label for=\"coverages\">Coverage:</label>\r\n    ");

        builder.OpenComponent<TelerikDropDownList<CoveragesResult, int>>(9);
        builder.AddComponentParameter(10, "Id", "coverages");
        builder.AddComponentParameter(11, "Data", _lstCoveragesResults);
        builder.AddComponentParameter(12, "TextField", "DisplayText");
        builder.AddComponentParameter(13, "ValueField", "ClaimantCoverageTypeId");
        // OnChange hands the raw value to CoverageIdSelected as an object; ValueChanged separately
        // stores it in the field.
        builder.AddComponentParameter(14, "OnChange", EventCallback.Factory.Create<object>(this, CoverageIdSelected));
        builder.AddComponentParameter(15, "Value", _coverageSelectedValue);
        builder.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _coverageSelectedValue = value));
        builder.AddComponentParameter(17, "ValueExpression", (Expression<Func<int>>)(() => _coverageSelectedValue));
        // Settings use sequences 19 and 20 inside their own fragment, and the second dropdown uses
        // 35 and 36.
        builder.AddComponentParameter(18, "DropDownListSettings", new RenderFragment(settings => BuildPopupSettings(settings, 19)));
        builder.CloseComponent();

        builder.AddMarkupContent(21, "\r\n\r\n    ");
        builder.OpenComponent<Spacer>(22);
        builder.AddComponentParameter(23, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
        builder.CloseComponent();
        builder.AddMarkupContent(24, "\r\n\r\n    ");

        builder.AddMarkupContent(25, "<label for=\"group-plans\">Employee Group Plan:</label>\r\n    ");

        builder.OpenComponent<TelerikDropDownList<EmployeeGroupPlansResult, int>>(26);
        builder.AddComponentParameter(27, "Id", "group-plans");
        builder.AddComponentParameter(28, "Data", _lstEmployeeGroupPlansResults);
        builder.AddComponentParameter(29, "TextField", "DisplayText");
        // Plans are keyed by Id, while coverages are keyed by ClaimantCoverageTypeId.
        builder.AddComponentParameter(30, "ValueField", "Id");
        builder.AddComponentParameter(31, "Value", _employeeGroupPlanSelectedValue);
        builder.AddComponentParameter(32, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _employeeGroupPlanSelectedValue = value));
        builder.AddComponentParameter(33, "ValueExpression", (Expression<Func<int>>)(() => _employeeGroupPlanSelectedValue));
        builder.AddComponentParameter(34, "DropDownListSettings", new RenderFragment(settings => BuildPopupSettings(settings, 35)));
        builder.CloseComponent();

        builder.AddMarkupContent(37, "\r\n\r\n    ");
        builder.OpenComponent<Spacer>(38);
        builder.AddComponentParameter(39, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
        builder.CloseComponent();
        builder.AddMarkupContent(40, "\r\n\r\n    ");

        builder.OpenElement(41, "button");
        builder.AddAttribute(42, "class", "btn-primary micro");
        // The button calls AddCoverage directly; nothing here checks that both dropdowns have a
        // value.
        builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddCoverage));
        builder.AddContent(44, "Add");
        builder.CloseElement();
    }

    /// <summary>
    /// Uses the given sequence for the settings component and the next number for its Height
    /// parameter, letting each dropdown get a distinct pair.
    /// </summary>
    private static void BuildPopupSettings(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenComponent<DropDownListPopupSettings>(sequence);
        builder.AddComponentParameter(sequence + 1, "Height", "auto");
        builder.CloseComponent();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Opens the popup.
    /// </summary>
    public async Task OpenPopup()
    {
        _windowIsVisible = true;
        _coverageSelectedValue = 0;
        _employeeGroupPlanSelectedValue = 0;
        // The plan list is emptied here, but the coverage list is only replaced if GetCaseDetails
        // succeeds.
        _lstEmployeeGroupPlansResults = new();
        await GetCaseDetails();
        // Needed because the loads finish after the first render triggered by the caller.
        StateHasChanged();
    }

    /// <summary>
    /// Adds the coverage.
    /// </summary>
    public async Task AddCoverage()
    {
        // Sends a single entry built from the two selections, enabled, with no existing product
        // coverage id.
        var lstCoverages = new List<ClaimSetCoverageMinimal>()
        {
            new()
            {
                ClaimSetProductCoverageId = null,
                ClaimantCoverageTypeId = _coverageSelectedValue,
                Enabled = true,
                EmployeeGroupPlanId = _employeeGroupPlanSelectedValue
            }
        };

        // Copies the product's identifying fields; StatusId is sent as null.
        var postData = new ExaminerUpdateClaimSetProductCoverageRequest
        {
            ClaimSetProductId = Product.Id,
            CarrierProductId = Product.CarrierProductId,
            ProductTypeId = Product.ProductTypeId,
            StatusId = null,
            ReferenceNumber = Product.ReferenceNumber,
            ProductCoverage = lstCoverages
        };
        var http = ClientFactory.CreateClient(HttpClientNames.Authorized);

        // Employer posts to /Employer/..., Examiner or DisabilityExaminerManagement post to
        // /Examiner/..., and any other application id throws before a request is made.
        string postRoute = (await ClientApplicationInformationTask).ApplicationId switch
        {
            Enumerators.ApplicationIds.Employer => $"/Employer/ClaimSet/{HashedClaimSetId}/Coverage",
            Enumerators.ApplicationIds.Examiner or Enumerators.ApplicationIds.DisabilityExaminerManagement =>
                    $"/Examiner/ClaimSet/{HashedClaimSetId}/Coverage",
            _ => throw new InvalidOperationException()
        };

        var response = await http.PostAsJsonAsync(postRoute, postData);

        // On success the window is hidden and re-rendered before OnClick runs, passing this
        // component to the parent; on failure the window stays open with its selections.
        if (response.IsSuccessStatusCode)
        {
            NotificationComponent?.Show($"Coverage successfully added.", "success");
            _windowIsVisible = false;
            StateHasChanged();
            await OnClick.InvokeAsync(this);
        }
        else
        {
            NotificationComponent?.Show($"Error adding coverage to claim.", "error");
        }
    }

    #endregion

    #region Method helpers

    /// <summary>
    /// Makes two requests: cases for the event date, then coverages for the chosen case. Each
    /// request reports its own failure and stops the method early.
    /// </summary>
    private async Task GetCaseDetails()
    {
        var httpClient = ClientFactory.CreateClient(HttpClientNames.Authorized);
        var dataCases = await httpClient.GetFromApiAsync<List<CaseDetailsResult>>($"Case/Cases?dateOfEvent={DateOfEvent}");

        if (!dataCases.Successful)
        {
            NotificationComponent?.Show(Product?.Type.Label + ": " + dataCases.Message, "error");
            return;
        }

        // Takes the id of the first case whose employer account matches the claim set's; a null
        // result list gives null.
        _caseId = dataCases.Result?
            .Where(x => x.EmployerAccountId == this.ClaimSet?.EmployerAccountId)
            .Select(x => x.Id)
            .FirstOrDefault();
        // The claim set id is encoded with the cascaded Hashids, using 0 when there is no claim
        // set.
        var source = await httpClient.GetFromApiAsync<List<CoveragesResult>>(
            $"Case/{_caseId}/Coverages?dateOfEvent={DateOfEvent}&hashedClaimSetId={Hashids?.Encode(this.ClaimSet?.Id ?? 0)}");

        if (!source.Successful)
        {
            NotificationComponent?.Show(Product?.Type.Label + ": " + source.Message, "error");
            return;
        }

        // Example: if the product already has coverage types 1 and 2 and the API returns types 1,
        // 2 and 3 of the same product type, only type 3 remains.
        var dataApiCaseWorkerCoveragesResults = source.Result?
            .Where(x => x.ProductTypeId == Product.ProductTypeId)
            .Where(c => Product.Coverages.Any(c2 => c2.ClaimantCoverageTypeId == c.ClaimantCoverageTypeId) == false)
            .ToList();

        // A null result becomes an empty list so the dropdown always gets data.
        _lstCoveragesResults = dataApiCaseWorkerCoveragesResults ?? new List<CoveragesResult>();
    }

    /// <summary>
    /// Called from the coverage dropdown's OnChange; loads the group plans that match the selected
    /// coverage type.
    /// </summary>
    public async Task CoverageIdSelected(object claimantCoverageTypeIdObj)
    {
        // Check if claimantCoverageTypeId is an integer greater than zero
        if (claimantCoverageTypeIdObj is not int claimantCoverageTypeId || claimantCoverageTypeId <= 0)
        {
            // Non-int values and ids of zero or below do nothing, leaving the current plan list as
            // it is.
            return;
        }

        var httpClient = ClientFactory.CreateClient(HttpClientNames.Authorized);
        // Reset before the request, so a failed request leaves an empty plan list rather than the
        // plans of the previous coverage.
        _employeeGroupPlanSelectedValue = 0;
        _lstEmployeeGroupPlansResults = new();
        // Relies on _caseId from GetCaseDetails together with the selected coverage type id.
        string request = $"Case/{_caseId}/ClaimantCoverageType/{claimantCoverageTypeId}/EmployeeGroupPlans?dateOfEvent={DateOfEvent}";

        var getEGP = await httpClient.GetFromApiAsync<List<EmployeeGroupPlansResult>>(request);

        if (!getEGP.Successful)
        {
            NotificationComponent?.Show(getEGP.Message, "error");
            return;
        }

        // A successful call with no result leaves the plan list empty.
        _lstEmployeeGroupPlansResults = getEGP.Result ?? new List<EmployeeGroupPlansResult>();
    }

    #endregion
}
