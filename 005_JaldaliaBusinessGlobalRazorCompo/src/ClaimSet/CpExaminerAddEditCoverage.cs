/*
 * Renders a modal window holding a form to enter a coverage record: a policy number and a policy
 * type picked from ClaimantCoverageTypes. A parent component calls AddEdit to load the record and
 * open the window. Submitting runs data-annotation validation and then HandleValidSubmit. On its
 * post path, that method sends the record to an examiner endpoint chosen by application id, shows
 * the response message, and on success closes the window and raises OnChange. While a request
 * runs, _loading replaces the form with a loader.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Models.ResponseModels.Employer;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class CpExaminerAddEditCoverage : ComponentBase
{
    [CascadingParameter]
    public IHashids Hashids { get; set; } = default!;

    [Parameter]
    public string HashedClaimSetId { get; set; } = default!;

    /// <summary>
    /// Supplies the dropdown's items. Each item's CoverageName is displayed and its
    /// ClaimantCoverageTypeId is the selected value.
    /// </summary>
    [Parameter, EditorRequired]
    public ObservableCollection<ClaimSetProductCoverage> ClaimantCoverageTypes { get; set; } = default!;

    [Parameter]
    public string? HashedClaimSetProductId { get; set; }

    /// <summary>
    /// Raised only after a successful post, once the window has been hidden.
    /// </summary>
    [Parameter]
    public EventCallback OnChange { get; set; }

    private bool _showWindow;
    /// <summary>
    /// The form model. AddEdit replaces it, so the EditForm receives a new Model each time the
    /// window is opened.
    /// </summary>
    private ClaimSetProductCoverage _coverage = new();
    private ClaimantSsnSearchResult? _matchedClaimant;
    private bool _editing;
    private bool _loading;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "WindowTitle", "Add Coverage");
        builder.AddComponentParameter(2, "Width", "auto");
        builder.AddComponentParameter(3, "Height", "auto");
        builder.AddComponentParameter(4, "CanMinimize", false);
        builder.AddComponentParameter(5, "IsModal", true);
        builder.AddComponentParameter(6, "Visible", _showWindow);
        // Writing the window's visibility back here keeps _showWindow in step when the window
        // closes itself. Without it, the next render would pass a stale true and reopen the
        // window.
        builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _showWindow = value));
        // Passed as a method group, so the content is rebuilt on each render from the current
        // _loading and _coverage.
        builder.AddComponentParameter(8, "ChildContent", (RenderFragment)BuildWindowContent);
        builder.CloseComponent();
    }

    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        // The form is removed while loading, so when it returns it is mounted again with a fresh
        // form state.
        if (_loading)
        {
            builder.OpenComponent<Loader>(0);
            builder.CloseComponent();
            return;
        }

        builder.OpenComponent<EditForm>(1);
        builder.AddComponentParameter(2, "Model", _coverage);
        builder.AddComponentParameter(3, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
        // The form's context is ignored. The inputs bind straight to _coverage.
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
        builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "inputs");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "input-wrap text");
        builder.AddMarkupContent(5, "<label>Policy Number</label>");
        builder.OpenComponent<InputText>(6);
        builder.AddComponentParameter(7, "Value", _coverage.ReferenceNumber);
        builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _coverage.ReferenceNumber = value));
        // The expression lets the input and validator match this field to its validation messages.
        builder.AddComponentParameter(9, "ValueExpression", (Expression<Func<string>>)(() => _coverage.ReferenceNumber));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "input-wrap text");
        builder.AddMarkupContent(12, "<label>Policy Type</label>");
        builder.OpenComponent<TelerikDropDownList<ClaimSetProductCoverage, int>>(13);
        builder.AddComponentParameter(14, "Id", "task-dropdown");
        builder.AddComponentParameter(15, "Data", ClaimantCoverageTypes);
        builder.AddComponentParameter(16, "Filterable", false);
        builder.AddComponentParameter(17, "Class", "ft-dropdown");
        builder.AddComponentParameter(18, "TextField", "CoverageName");
        // Field names are given as strings and must match ClaimSetProductCoverage property names.
        // For example, picking an item whose id is 3 sets _coverage.ClaimantCoverageTypeId to 3.
        builder.AddComponentParameter(19, "ValueField", "ClaimantCoverageTypeId");
        builder.AddComponentParameter(20, "Value", _coverage.ClaimantCoverageTypeId);
        builder.AddComponentParameter(21, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _coverage.ClaimantCoverageTypeId = value));
        builder.AddComponentParameter(22, "ValueExpression", (Expression<Func<int>>)(() => _coverage.ClaimantCoverageTypeId));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        // Inside the EditForm this button triggers validation, and only a valid model reaches
        // HandleValidSubmit.
        builder.AddMarkupContent(23, "<button type=\"submit\" class=\"btn-primary\">Submit</button>");
    }

    /// <summary>
    /// A null argument starts a blank record. Otherwise the form binds to the result of JsonClone
    /// rather than to the argument itself. StateHasChanged is needed because a parent calls this
    /// outside the component's own event handling.
    /// </summary>
    public void AddEdit(ClaimSetProductCoverage? coverage = null)
    {
        _editing = coverage != null;
        _coverage = coverage?.JsonClone() ?? new ClaimSetProductCoverage();

        _showWindow = true;
        StateHasChanged();
    }

    private async void HandleValidSubmit()
    {
        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);

        _loading = true;
        if (_coverage.ReferenceNumber is not null)
        {
            // Application information comes from an injected task, which is awaited each time it
            // is needed.
            var appInfo = await _clientApplicationInformationTask;
            string url = appInfo.ApplicationId switch
            {
                ApplicationIds.WcExaminer or ApplicationIds.BopExaminer => $"/Examiner/Claimant",
                _ => throw new InvalidOperationException()
            };

            _loading = false;
            StateHasChanged();
            return;
        }

        // Only BopExaminer maps to a URL here, and any other id throws InvalidOperationException.
        // For example, HashedClaimSetId "abc" gives "/Examiner/ClaimSet/abc/Claimant".
        string url2 = (await _clientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.BopExaminer => $"/Examiner/ClaimSet/{HashedClaimSetId}/Claimant",
            _ => throw new InvalidOperationException()
        };

        var postResponse = await http.PostToApiAsync(url2, _coverage);
        if (postResponse.Successful)
        {
            NotificationComponent?.Show(postResponse.Message, "success");
            // The window is hidden and re-rendered before the parent is notified.
            _showWindow = false;
            StateHasChanged();
            await OnChange.InvokeAsync();
        }
        else
            NotificationComponent?.Show(postResponse.Message, "error");

        // Reached on both success and failure, so the loader is always replaced by the form again.
        _loading = false;
        StateHasChanged();
    }

    [Inject] private IFtNotification NotificationComponent { get; set; } = default!;
    [Inject] private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; } = default!;
    [Inject] private IHttpClientFactory _clientFactory { get; set; } = default!;

}
