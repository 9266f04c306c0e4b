/*
 * Shows a modal window for adding a beneficiary to a claim set. A parent calls AddEdit to prepare
 * the form model and open the window. The hand-built render tree shows a beneficiary type
 * selector, the type-specific subform and one checkbox per policy coverage. On a valid submit,
 * HandleValidSubmit first creates a claimant profile when the model has no valid claimant id. It
 * then posts the model to the claim set route for the current application, reports the outcome
 * through the notification service and, on success, closes the window and raises OnChange.
 */
using System.Linq.Expressions;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.ResponseModels.Employer;
using Jaldalia.Business.Utilities.Extensions;
using Jaldalia.Business.Models.PostModels;
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

public class CpExaminerAddEditBeneficiary : ComponentBase
{
    [Inject] private RegionService RegionService { get; set; }
    [Inject] private ClaimSetViewModel ClaimSetViewModel { get; set; }
    [Inject] private Task<IHashids> HashIdsTask { get; set; }
    [Inject] private IFtNotification NotificationComponent { get; set; }
    /// <summary>
    /// Awaited on each submit to choose between the Employer and Examiner API routes; any other
    /// application id throws InvalidOperationException.
    /// </summary>
    [Inject] private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; }
    [Inject] private IHttpClientFactory ClientFactory { get; set; }

    [CascadingParameter]
    public IHashids Hashids { get; set; }

    [Parameter]
    public string HashedClaimSetId { get; set; }

    [Parameter]
    public string HashedClaimSetProductId { get; set; }

    [Parameter]
    [EditorRequired]
    public List<IClaimSetProductCoverage> Coverages { get; set; }

    /// <summary>
    /// Raised only after the beneficiary has been posted to the claim set successfully, so the
    /// parent can reload.
    /// </summary>
    [Parameter]
    public EventCallback OnChange { get; set; }

    private IEnumerable<string> _relationshipValues;

    /// <summary>
    /// Form model bound to the EditForm and posted as the request body. AddEdit replaces it each
    /// time the window opens.
    /// </summary>
    private ClaimSetClaimantEdit _claimSetClaimantEdit = new();
    private ClaimantSsnSearchResult _matchedClaimant;
    private bool _editing;
    /// <summary>
    /// While true, the loader replaces the whole form, so a submit in progress cannot be clicked
    /// again.
    /// </summary>
    private bool _loading;
    /// <summary>
    /// Bound two-way to the window's Visible parameter, so closing the window from its own controls
    /// also clears this flag.
    /// </summary>
    private bool _showWindow;

    /// <summary>
    /// Sequence numbers are fixed per source position so the renderer can match frames between
    /// renders. Inside the coverage loop, numbers 38 to 43 repeat for every item, which the builder
    /// allows.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "WindowTitle", "Add Beneficiary");
        builder.AddComponentParameter(2, "Width", "530px");
        builder.AddComponentParameter(3, "Height", "auto");
        builder.AddComponentParameter(4, "CanMinimize", false);
        builder.AddComponentParameter(5, "IsModal", true);
        builder.AddComponentParameter(6, "Visible", _showWindow);
        builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _showWindow = value));
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(windowContent =>
        {
            // The early return skips the EditForm, so no form frames exist while a request runs.
            if (_loading)
            {
                windowContent.OpenComponent<Loader>(9);
                windowContent.CloseComponent();
                return;
            }

            windowContent.OpenComponent<EditForm>(10);
            windowContent.AddComponentParameter(11, "Model", _claimSetClaimantEdit);
            // Runs only after DataAnnotationsValidator finds the model valid.
            windowContent.AddComponentParameter(12, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            windowContent.AddAttribute(13, "ChildContent", (RenderFragment<EditContext>)(context => formContent =>
            {
                formContent.OpenComponent<DataAnnotationsValidator>(14);
                formContent.CloseComponent();
                formContent.AddMarkupContent(15, "<label>Beneficiary Type</label>");

                formContent.OpenComponent<InputSelect<string>>(16);
                formContent.AddComponentParameter(17, "Value", _claimSetClaimantEdit.PayeeBeneficiaryType);
                formContent.AddComponentParameter(18, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _claimSetClaimantEdit.PayeeBeneficiaryType = value));
                // InputSelect needs this expression to identify the bound field for validation,
                // and it throws if the expression is missing.
                formContent.AddComponentParameter(19, "ValueExpression", (Expression<Func<string>>)(() => _claimSetClaimantEdit.PayeeBeneficiaryType));
                formContent.AddAttribute(20, "ChildContent", (RenderFragment)(options =>
                {
                    options.AddMarkupContent(21, "<option value=\"Company\">Company</option>");
                    options.AddMarkupContent(22, "<option value=\"Estate\">Estate</option>");
                    options.AddMarkupContent(23, "<option value=\"Individual\">Individual</option>");
                    options.AddMarkupContent(24, "<option value=\"Trust\">Trust</option>");
                }));
                formContent.CloseComponent();

                // Until a type is chosen, neither the subform, the policy list nor the Submit
                // button is rendered, so the form cannot be submitted.
                if (!_claimSetClaimantEdit.PayeeBeneficiaryType.HasContent())
                {
                    return;
                }

                // Each case passes the matching sub-object of the model. A value outside the four
                // options renders no subform, but the policies and the button still appear.
                switch (_claimSetClaimantEdit.PayeeBeneficiaryType)
                {
                    case "Company":
                        formContent.OpenComponent<CpExaminerAddEditBeneficiaryCompanyComponent>(25);
                        formContent.AddComponentParameter(26, "Company", _claimSetClaimantEdit.Company);
                        formContent.CloseComponent();
                        break;
                    case "Estate":
                        formContent.OpenComponent<CpExaminerAddEditBeneficiaryEstateComponent>(27);
                        formContent.AddComponentParameter(28, "Estate", _claimSetClaimantEdit.Estate);
                        formContent.CloseComponent();
                        break;
                    case "Individual":
                        formContent.OpenComponent<CpExaminerAddEditBeneficiaryIndividualComponent>(29);
                        formContent.AddComponentParameter(30, "Individual", _claimSetClaimantEdit.Individual);
                        formContent.CloseComponent();
                        break;
                    case "Trust":
                        formContent.OpenComponent<CpExaminerAddEditBeneficiaryTrustComponent>(31);
                        formContent.AddComponentParameter(32, "Trust", _claimSetClaimantEdit.Trust);
                        formContent.CloseComponent();
                        break;
                }

                formContent.OpenElement(33, "div");
                formContent.AddAttribute(34, "class", "input-wrap text");
                formContent.AddMarkupContent(35, "<label>Policies</label>");
                formContent.OpenElement(36, "div");
                formContent.AddAttribute(37, "style", "display: flex; flex-direction: column;");
                // Lists every coverage row in the model, including rows already on an edited
                // beneficiary, not only those added from Coverages.
                foreach (var coverage in _claimSetClaimantEdit.ClaimSetProductClaimantCoverages)
                {
                    formContent.OpenComponent<FtCheckBox>(38);
                    formContent.AddComponentParameter(39, "Label", coverage.CoverageReferenceNumber);
                    formContent.AddComponentParameter(40, "CheckBoxPosition", FtCheckBox.Position.Left);
                    formContent.AddComponentParameter(41, "RelativePosition", FtCheckBox.Position.Left);
                    formContent.AddComponentParameter(42, "Value", coverage.Enabled);
                    // The foreach variable is new on each iteration, so each checkbox's callback
                    // toggles only its own coverage row.
                    formContent.AddComponentParameter(43, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => coverage.Enabled = value));
                    formContent.CloseComponent();
                }
                formContent.CloseElement();
                formContent.CloseElement();

                formContent.AddMarkupContent(44, "<button type=\"submit\" class=\"btn-primary\">Submit</button>");
            }));
            windowContent.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        var relationshipValuesResponse = await RegionService.GetRegionFieldValueOptionsAsync((int)BusinessRegion.Claimant, (int)Fields.Relationship);
        if (relationshipValuesResponse.Successful)
        {
            _relationshipValues = relationshipValuesResponse.Result?.Select(s => s.Value);
        }

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// A null argument means a new beneficiary, and a non-null one is loaded for editing. For
    /// example, Coverages holds id 3 (enabled) and id 5 (disabled). A new beneficiary gets one
    /// unchecked row for 3, and 5 never appears. An edited beneficiary that already has a row for 3
    /// keeps that row and its Enabled value.
    /// </summary>
    public void AddEdit(ClaimSetClaimantEdit beneficiary = null)
    {
        _editing = beneficiary != null;
        _claimSetClaimantEdit = beneficiary?.JsonClone() ?? new ClaimSetClaimantEdit();

        // Throws if Coverages is null.
        foreach (var coverage in Coverages.Where(w => w.Enabled))
        {
            // Rows are matched on coverage id, so an existing row is kept as is and only missing
            // enabled coverages are added.
            var claimSetCoverageClaimant = _claimSetClaimantEdit.ClaimSetProductClaimantCoverages.FirstOrDefault(f => f.ClaimSetProductCoverageId == coverage.Id);
            if (claimSetCoverageClaimant == null)
            {
                claimSetCoverageClaimant = new ClaimSetProductClaimantCoverage
                {
                    ClaimSetProductCoverageId = coverage.Id,
                    CoverageReferenceNumber = coverage.ReferenceNumber,
                    Enabled = false
                };
                _claimSetClaimantEdit.ClaimSetProductClaimantCoverages.Add(claimSetCoverageClaimant);
            }
        }

        _showWindow = true;
        // AddEdit is called by a parent, not from this component's own event handling, so a render
        // has to be requested here to show the window.
        StateHasChanged();
    }

    private async void HandleValidSubmit()
    {
        // Submission runs in two steps: create a claimant profile if needed, then attach the
        // claimant to the claim set.
        var http = ClientFactory.CreateClient(HttpClientNames.Authorized);

        // This flag is set before the first await, so the loader is in place for the render that
        // follows the handler's synchronous part.
        _loading = true;
        // An id that is not valid means no claimant profile exists yet, so one is created from the
        // form fields before the claim set post.
        if (!_claimSetClaimantEdit.ClaimantId.IsValidId())
        {
            var clientApplicationInformation = await ClientApplicationInformationTask;
            // Each application listed here has a beneficiary route below as well.
            var createClaimantUrl = clientApplicationInformation.ApplicationId switch
            {
                ApplicationIds.Employer => "/Employer/Claimant",
                ApplicationIds.Examiner or ApplicationIds.EmployerWCExaminer => "/Examiner/Claimant",
                _ => throw new InvalidOperationException()
            };

            var createClaimantRequest = new CreateClaimantRequest
            {
                PayeeBeneficiaryType = _claimSetClaimantEdit.PayeeBeneficiaryType,
                InsuranceAgencyId = _claimSetClaimantEdit.InsuranceAgencyId,
                Relationship = _claimSetClaimantEdit.Relationship,
                Name = _claimSetClaimantEdit.Name,
                FirstName = _claimSetClaimantEdit.FirstName,
                MiddleName = _claimSetClaimantEdit.MiddleName,
                LastName = _claimSetClaimantEdit.LastName,
                DateOfBirth = _claimSetClaimantEdit.DateOfBirth,
                Ssn = _claimSetClaimantEdit.Ssn,
                Address = _claimSetClaimantEdit.Address,
                EmailAddress = _claimSetClaimantEdit.Email,
                ContactPhone = _claimSetClaimantEdit.ContactPhone,
                MobileNumber = _claimSetClaimantEdit.MobilePhone,
                PhoneNumber = _claimSetClaimantEdit.PhoneNumber
            };

            var createClaimantResponse = await http.PostToApiAsync<CreateClaimantRequest, CreateClaimantResponse>(createClaimantUrl, createClaimantRequest);
            if (createClaimantResponse.Successful)
            {
                // A successful response without a result leaves the id at 0, which the next check
                // treats as a failure.
                _claimSetClaimantEdit.ClaimantId = createClaimantResponse.Result?.ClaimantId ?? 0;
            }

            // A failed profile creation stops before the claim set post and restores the form with
            // the window still open.
            if (!_claimSetClaimantEdit.ClaimantId.IsValidId())
            {
                NotificationComponent?.Show("Error adding beneficiary, failed to create profile.", "error");
                _loading = false;
                StateHasChanged();
                return;
            }
        }

        var clientApplicationInformation1 = await ClientApplicationInformationTask;
        // This is the same application check as before, now choosing the claim set endpoint built
        // from the hashed claim set id.
        var url = clientApplicationInformation1.ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/ClaimSet/{HashedClaimSetId}/Claimant",
            ApplicationIds.Examiner or ApplicationIds.EmployerWCExaminer => $"/Examiner/ClaimSet/{HashedClaimSetId}/Claimant",
            _ => throw new InvalidOperationException()
        };
        
        // Posts the whole model, including every coverage row with its Enabled flag.
        var response = await http.PostToApiAsync(url, _claimSetClaimantEdit);
        if (response.Successful)
        {
            NotificationComponent?.Show(response.Message, "success");
            // The window closes only on success. After a failure the form stays open, and because
            // ClaimantId already holds the created profile's id, a retry skips the creation step.
            _showWindow = false;
            await OnChange.InvokeAsync();
        }
        else
        {
            NotificationComponent?.Show(response.Message, "error");
        }

        // Reached on both success and failure of the claim set post, so the form or closed window
        // always replaces the loader.
        _loading = false;
        StateHasChanged();
    }

    bool SubmittedValuesDoNotMatchExistingClaimant()
    {
        if (_matchedClaimant == null)
        {
            return false;
        }

        return !(_matchedClaimant.FirstName == _claimSetClaimantEdit.Individual.FirstName &&
                 _matchedClaimant.LastName == _claimSetClaimantEdit.Individual.LastName &&
                 _matchedClaimant.SSN == _claimSetClaimantEdit.Individual.Ssn &&
                 _matchedClaimant.DateOfBirth == _claimSetClaimantEdit.Individual.DateOfBirth);
    }

    async Task LookUpSsn(string arg)
    {
        _claimSetClaimantEdit.ClaimantId = 0;
        if (!arg.HasContent())
        {
            return;
        }

        var http = ClientFactory.CreateClient(HttpClientNames.Authorized);

        var hashedSsn = (await HashIdsTask)?.EncodeHex(arg);
        var url = (await ClientApplicationInformationTask).ApplicationId switch
        {
            ApplicationIds.Employer => $"/Employer/Claimant/Ssn/{hashedSsn}",
            ApplicationIds.Examiner or ApplicationIds.EmployerWCExaminer => $"/Examiner/Claimant/Ssn/{hashedSsn}",
            _ => throw new InvalidOperationException()
        };

        var response = await http.GetFromApiAsync<ClaimantSsnSearchResponse>(url);
        if (response.Successful)
        {
            if (response.Result?.Claimants?.Any() ?? false)
            {
                _matchedClaimant = response.Result.Claimants.First();
                _claimSetClaimantEdit.ClaimantId = _matchedClaimant.ClaimantId;
            }
        }
        else
        {
            NotificationComponent?.Show(response.Message, "error");
        }
    }
}
