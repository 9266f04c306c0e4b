/*
 * Shows a modal window for entering a beneficiary's name, birth date, contact details, SSN,
 * address and coverage choices, then saves them to a claim set through the API. A parent opens it
 * by calling AddEdit, which loads the form state that the render methods bind to; the window stays
 * hidden until then. A change to the SSN field runs LookUpSsn, which either links the form to a
 * claimant found by that SSN or leaves it unlinked. On a valid submit, HandleValidSubmit creates a
 * claimant profile when none is linked, posts the claim set claimant, and raises OnChange after
 * success. Every API route prefix is chosen from the application id: Employer for Seriate,
 * Examiner for Examiner and ExaminerUat.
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
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.PostModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Models.ResponseModels.Employer;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet;

/// <summary>
/// Builds its markup in code, and each render reads the private fields below. Methods therefore
/// change those fields and then call StateHasChanged, or rely on the render that follows an event
/// callback, to update the window.
/// </summary>
public class CpEmployerAddEditBeneficiary : ComponentBase
{

    [Inject]
    private IFtNotification NotificationComponent { get; set; } = null!;

    /// <summary>
    /// Awaited each time an API path is chosen. Awaiting the same task again yields the result it
    /// already produced.
    /// </summary>
    [Inject]
    private Task<ClientApplicationInformation> _clientApplicationInformationTask { get; set; } = null!;
    [Inject] private IHttpClientFactory _clientFactory { get; set; } = null!;

    /// <summary>
    /// LookUpSsn encodes the typed SSN with EncodeHex, so the lookup URL carries the encoded string
    /// instead of the digits.
    /// </summary>
    [CascadingParameter]
    public IHashids Hashids { get; set; } = null!;

    /// <summary>
    /// Inserted as-is into the claim set claimant POST path in HandleValidSubmit; a null value
    /// gives an empty path segment.
    /// </summary>
    [Parameter]
    public string? HashedClaimSetId { get; set; } = null!;

    /// <summary>
    /// Only entries with Enabled set become checkboxes. Each checkbox's Id links it by coverage id
    /// to a ClaimSetProductClaimantCoverage in the edit model.
    /// </summary>
    [Parameter] [EditorRequired] public List<IClaimSetProductCoverage> Coverages { get; set; } = null!;

    [Parameter]
    public string? HashedClaimSetProductId { get; set; } = null!;

    /// <summary>
    /// Awaited after a successful save, once the window has been hidden and re-rendered.
    /// </summary>
    [Parameter]
    public EventCallback OnChange { get; set; }

    /// <summary>
    /// Model for the EditForm and its validator. AddEdit points it at the edit model's Individual,
    /// so both fields refer to the same object.
    /// </summary>
    private ClaimantIndividual _individual = new();

    /// <summary>
    /// The object posted on submit. It holds the linked ClaimantId and the coverage entries that
    /// the render loop fills in.
    /// </summary>
    private ClaimSetClaimantEdit _claimSetClaimantEdit = new();

    /// <summary>
    /// Bound two-way to the window's Visible parameter, so closing the window from the window
    /// itself also sets this to false.
    /// </summary>
    private bool _showWindow;

    /// <summary>
    /// The first claimant returned by the latest SSN lookup that found one. It is compared with the
    /// form values before submit and cleared by AddEdit.
    /// </summary>
    private ClaimantSsnSearchResult? _matchedClaimant;

    /// <summary>
    /// True when AddEdit received an existing beneficiary. The SSN box is disabled while this is
    /// set, so the SSN and the lookup it triggers can't change.
    /// </summary>
    private bool _editing;

    /// <summary>
    /// Set for the span of the API calls in HandleValidSubmit; while it is true, the window shows a
    /// Loader instead of the form.
    /// </summary>
    private bool _loading;

    /// <summary>
    /// Sequence numbers are fixed literals, so render-tree diffing can match frames between
    /// renders. The window content is passed as a RenderFragment so it is rebuilt inside CpWindow
    /// on each render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CpWindow>(0);
        builder.AddComponentParameter(1, "WindowTitle", "Add Beneficiary");
        builder.AddComponentParameter(2, "Width", "auto");
        builder.AddComponentParameter(3, "Height", "auto");
        builder.AddComponentParameter(4, "CanMinimize", false);
        builder.AddComponentParameter(5, "IsModal", true);
        builder.AddComponentParameter(6, "Visible", _showWindow);
        builder.AddComponentParameter(7, "VisibleChanged",
            EventCallback.Factory.Create<bool>(this, value => _showWindow = value));
        builder.AddComponentParameter(8, "ChildContent", (RenderFragment)BuildWindowContent);
        builder.CloseComponent();
    }

    private void BuildWindowContent(RenderTreeBuilder builder)
    {
        if (_loading)
        {
            builder.OpenComponent<Loader>(0);
            builder.CloseComponent();
            return;
        }

        // The EditForm calls HandleValidSubmit only after the data-annotation rules on _individual
        // pass; the submit button at the end of the form content starts that check.
        builder.OpenComponent<EditForm>(1);
        builder.AddComponentParameter(2, "Model", _individual);
        builder.AddComponentParameter(3, "OnValidSubmit",
            EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
        // The EditContext argument is ignored because the fields bind straight to _individual.
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment<EditContext>)(_ => BuildFormContent));
        builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        // Applies the model type's data-annotation rules to the form's EditContext, so the
        // ValidationMessage entries below can show per-field errors.
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "inputs");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "input-wrap text");
        builder.AddMarkupContent(5, "<label for=\"fname\">First Name</label>");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(8);
        builder.AddComponentParameter(9, "Id", "fname");
        builder.AddComponentParameter(10, "Value", _individual.FirstName);
        builder.AddComponentParameter(11, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _individual.FirstName = value));
        builder.AddComponentParameter(12, "ValueExpression", (Expression<Func<string>>)(() => _individual.FirstName));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<string>>(13);
        builder.AddComponentParameter(14, "For", (Expression<Func<string>>)(() => _individual.FirstName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "input-wrap text");
        builder.AddMarkupContent(17, "<label for=\"lname\">Last Name</label>");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "input-wrap-inner");
        builder.OpenComponent<FtTextBox>(20);
        builder.AddComponentParameter(21, "Id", "lname");
        builder.AddComponentParameter(22, "Value", _individual.LastName);
        builder.AddComponentParameter(23, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _individual.LastName = value));
        builder.AddComponentParameter(24, "ValueExpression", (Expression<Func<string>>)(() => _individual.LastName));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<string>>(25);
        builder.AddComponentParameter(26, "For", (Expression<Func<string>>)(() => _individual.LastName));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "input-wrap text");
        builder.AddMarkupContent(29, "<label for=\"DateOfBirth\">Date of Birth</label>");
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "input-wrap-inner");
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(32);
        builder.AddComponentParameter(33, "Format", "MM/dd/yyyy");
        builder.AddComponentParameter(34, "Value", _individual.DateOfBirth);
        builder.AddComponentParameter(35, "ValueChanged",
            EventCallback.Factory.Create<DateTime?>(this, value => _individual.DateOfBirth = value));
        builder.AddComponentParameter(36, "ValueExpression", (Expression<Func<DateTime?>>)(() => _individual.DateOfBirth));
        builder.AddComponentParameter(37, "ChildContent", (RenderFragment)(placeholderBuilder =>
        {
            placeholderBuilder.OpenComponent<DatePickerFormatPlaceholder>(38);
            placeholderBuilder.AddComponentParameter(39, "Year", "YYYY");
            placeholderBuilder.AddComponentParameter(40, "Month", "MM");
            placeholderBuilder.AddComponentParameter(41, "Day", "DD");
            placeholderBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<DateTime?>>(42);
        builder.AddComponentParameter(43, "For", (Expression<Func<DateTime?>>)(() => _individual.DateOfBirth));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "input-wrap text");
        builder.AddMarkupContent(46, "<label>Email Address</label>");
        builder.OpenComponent<FtTextBox>(47);
        builder.AddComponentParameter(48, "Value", _individual.EmailAddress);
        builder.AddComponentParameter(49, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _individual.EmailAddress = value));
        builder.AddComponentParameter(50, "ValueExpression", (Expression<Func<string>>)(() => _individual.EmailAddress));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "input-wrap text");
        builder.AddMarkupContent(53, "<label>Mobile Number</label>");
        builder.OpenComponent<FtTextBox>(54);
        builder.AddComponentParameter(55, "Value", _individual.MobilePhone);
        builder.AddComponentParameter(56, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _individual.MobilePhone = value));
        builder.AddComponentParameter(57, "ValueExpression", (Expression<Func<string>>)(() => _individual.MobilePhone));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "input-wrap text");
        builder.AddMarkupContent(60, "<label>Phone Number</label>");
        builder.OpenComponent<FtTextBox>(61);
        builder.AddComponentParameter(62, "Value", _individual.HomePhone);
        builder.AddComponentParameter(63, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _individual.HomePhone = value));
        builder.AddComponentParameter(64, "ValueExpression", (Expression<Func<string>>)(() => _individual.HomePhone));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "class", "input-wrap text");
        builder.AddMarkupContent(67, "<label for=\"ssn\">SSN:</label>");
        builder.OpenElement(68, "div");
        builder.AddAttribute(69, "class", "input-wrap-inner");
        builder.OpenComponent<TelerikMaskedTextBox>(70);
        builder.AddComponentParameter(71, "Id", "ssn");
        // DebounceDelay waits 500 milliseconds after typing before the value updates; OnChange
        // then casts the text to string and passes it to LookUpSsn.
        builder.AddComponentParameter(72, "DebounceDelay", 500);
        builder.AddComponentParameter(73, "OnChange",
            EventCallback.Factory.Create<object>(this, e => LookUpSsn((string)e)));
        builder.AddComponentParameter(74, "Mask", "000-00-0000");
        builder.AddComponentParameter(75, "Enabled", !_editing);
        builder.AddComponentParameter(76, "Value", _individual.Ssn);
        builder.AddComponentParameter(77, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => _individual.Ssn = value));
        builder.AddComponentParameter(78, "ValueExpression", (Expression<Func<string>>)(() => _individual.Ssn));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<string>>(79);
        builder.AddComponentParameter(80, "For", (Expression<Func<string>>)(() => _individual.Ssn));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(81, "div");
        builder.AddAttribute(82, "class", "input-wrap text");
        builder.AddMarkupContent(83, "<label for=\"address1\">Address</label>");
        // The chosen address reaches the model only through AddressChanged, which AddressSelected
        // handles.
        builder.OpenComponent<AddressAutoComplete<AccountAddress>>(84);
        builder.AddComponentParameter(85, "Id", "address1");
        builder.AddComponentParameter(86, "Required", true);
        builder.AddComponentParameter(87, "AddressChanged",
            EventCallback.Factory.Create<AccountAddress>(this, AddressSelected));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(88, "div");
        builder.AddAttribute(89, "class", "address-validation-message");
        builder.OpenComponent<ValidationMessage<string>>(90);
        // Shows the Address1 error in its own wrapper, outside the autocomplete's input block.
        builder.AddComponentParameter(91, "For", (Expression<Func<string>>)(() => _individual.Address.Address1));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "input-wrap text");
        builder.AddMarkupContent(94, "<label>Coverages</label>");
        // Disabled coverages are skipped, so they get no checkbox and no entry here.
        foreach (var coverage in Coverages.Where(w => w.Enabled))
        {
            // Matching is by coverage id, so an existing beneficiary's saved choices show as
            // checked.
            var claimSetProductCoverage = _claimSetClaimantEdit.ClaimSetProductClaimantCoverages
                .FirstOrDefault(f => f.ClaimSetProductCoverageId == coverage.Id);

            // Creating a missing entry during render gives each checkbox a backing object. The
            // entry stays in the edit model, so later renders find it, and the POST sends it as
            // unchecked unless the user ticks it. Example: with coverages 5 and 7 enabled and a
            // new beneficiary, the first render adds two entries, both with Enabled false.
            if (claimSetProductCoverage is null)
            {
                claimSetProductCoverage = new ClaimSetProductClaimantCoverage
                {
                    ClaimSetProductCoverageId = coverage.Id,
                    Enabled = false
                };
                _claimSetClaimantEdit.ClaimSetProductClaimantCoverages.Add(claimSetProductCoverage);
            }

            builder.OpenComponent<TelerikCheckBox<bool>>(95);
            builder.AddComponentParameter(96, "Id", $"cov_{claimSetProductCoverage.ClaimSetProductCoverageId}");
            builder.AddComponentParameter(97, "Value", claimSetProductCoverage.Enabled);
            builder.AddComponentParameter(98, "ValueChanged",
                EventCallback.Factory.Create<bool>(this, value => claimSetProductCoverage.Enabled = value));
            builder.AddComponentParameter(99, "ValueExpression", (Expression<Func<bool>>)(() => claimSetProductCoverage.Enabled));
            builder.CloseComponent();
            builder.OpenElement(100, "label");
            builder.AddAttribute(101, "style", "margin: 0 10px;");
            builder.AddAttribute(102, "for", $"cov_{claimSetProductCoverage.ClaimSetProductCoverageId}");
            builder.AddContent(103, coverage.ProductType);
            builder.AddContent(104, " - ");
            builder.AddContent(105, coverage.CoverageName);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(106, "<button type=\"submit\" class=\"btn-primary\">Submit</button>");
    }

    /// <summary>
    /// A parent calls this through a component reference to open the window. Null starts a new
    /// beneficiary with an empty model; a non-null value opens that beneficiary in edit mode.
    /// </summary>
    public void AddEdit(ClaimSetClaimantEdit? beneficiary = null)
    {
        _editing = beneficiary is not null;
        // Clearing the last match stops a lookup from an earlier opening from triggering the
        // mismatch check.
        _matchedClaimant = null;
        // The form works on the value JsonClone returns, not on the object passed in.
        _claimSetClaimantEdit = beneficiary?.JsonClone() ?? new ClaimSetClaimantEdit();
        _individual = _claimSetClaimantEdit.Individual;
        _showWindow = true;
        // Needed because this call comes from outside the component's own event handlers, so no
        // automatic render follows it.
        StateHasChanged();
    }

    /// <summary>
    /// This async void method returns to the event callback at its first await. The render that
    /// follows the callback then shows the Loader set just before; later state changes rely on the
    /// explicit StateHasChanged calls.
    /// </summary>
    private async void HandleValidSubmit()
    {
        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);

        // All returns true for an empty list too, so a model with no coverage entries is rejected.
        // Example: two entries, both with Enabled false, show the error and send no request.
        if (_claimSetClaimantEdit.ClaimSetProductClaimantCoverages.All(a => !a.Enabled))
        {
            NotificationComponent?.Show("You must select at least one coverage.", "error");
            return;
        }

        // if the user has really been searching the full SSN, but initially
        // matched on the first part of the SSN, then we need to make
        // sure the matchedClaimant is in fact the actual claimant they
        // in turn end up submitting
        if (_claimSetClaimantEdit.ClaimantId.IsValidId() && SubmittedValuesDoNotMatchExistingClaimant())
        {
            NotificationComponent?.Show(
                "Please double check your input as the details don't match what is in our system.",
                "info");
            return;
        }

        // Set before the first await, so the render that follows the event callback shows the
        // Loader while the requests run.
        _loading = true;

        // Add a new profile if the id isn't set
        if (!_claimSetClaimantEdit.ClaimantId.IsValidId())
        {
            string apiUrl;
            // The application id is checked before any request is sent, so an unlisted id throws
            // here without creating a profile.
            if ((await _clientApplicationInformationTask).ApplicationId is ApplicationIds.Seriate)
            {
                apiUrl = "/Employer/Claimant";
            }
            else if ((await _clientApplicationInformationTask).ApplicationId is ApplicationIds.Examiner or ApplicationIds.ExaminerUat)
            {
                apiUrl = "/Examiner/Claimant";
            }
            else
            {
                throw new InvalidOperationException();
            }

            // Copies the form fields into the create request: HomePhone goes to ContactPhone and
            // WorkPhone to PhoneNumber. Relationship and WorkPhone have no input in this form, so
            // they carry whatever the loaded model held.
            var createResponse = await http.PostToApiAsync<CreateClaimantRequest,
                CreateClaimantResponse>(apiUrl,
                new()
                {
                    FirstName = _individual.FirstName,
                    LastName = _individual.LastName,
                    DateOfBirth = _individual.DateOfBirth,
                    Ssn = _individual.Ssn,
                    Address = _individual.Address,
                    EmailAddress = _individual.EmailAddress,
                    ContactPhone = _individual.HomePhone,
                    MobileNumber = _individual.MobilePhone,
                    Relationship = _individual.Relationship,
                    PhoneNumber = _individual.WorkPhone
                });

            if (createResponse.Successful)
            {
                var responseResult = createResponse.Result;

                // A successful response with no result leaves ClaimantId at 0, which the check
                // below treats as a failure, the same as an unsuccessful response.
                _claimSetClaimantEdit.ClaimantId = responseResult?.ClaimantId ?? 0;
            }

            if (!_claimSetClaimantEdit.ClaimantId.IsValidId())
            {
                NotificationComponent?.Show("Error adding beneficiary, failed to create profile.",
                    "error");
                _loading = false;
                StateHasChanged();
                return;
            }
        }

        string apiEndpoint;
        if ((await _clientApplicationInformationTask).ApplicationId is ApplicationIds.Seriate)
        {
            apiEndpoint = $"/Employer/ClaimSet/{HashedClaimSetId}/Claimant";
        }
        else if ((await _clientApplicationInformationTask).ApplicationId is ApplicationIds.Examiner or ApplicationIds.ExaminerUat)
        {
            apiEndpoint = $"/Examiner/ClaimSet/{HashedClaimSetId}/Claimant";
        }
        else
        {
            // The claim set has an endpoint only for the applications that can create a profile
            // above; any other id throws, leaving the loader showing.
            throw new InvalidOperationException();
        }

        // The beneficiary is always saved as an individual, with the form's object set as its
        // Individual.
        _claimSetClaimantEdit.PayeeBeneficiaryType = "Individual";
        _claimSetClaimantEdit.Individual = _individual;

        var response = await http
            .PostToApiAsync<ClaimSetClaimantEdit>(apiEndpoint, _claimSetClaimantEdit);

        // Success hides the window and renders it before OnChange is awaited. On failure the
        // window stays open with the entered values, so the user can submit again.
        if (response.Successful)
        {
            NotificationComponent?.Show(response.Message, "success");
            _showWindow = false;
            StateHasChanged();
            await OnChange.InvokeAsync();
        }
        else
        {
            NotificationComponent?.Show(response.Message, "error");
        }

        // A render follows this reset on the success and error paths, so the loader is replaced
        // by the form again.
        _loading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Returns false when there is no lookup match, so a claimant id that came with an existing
    /// beneficiary passes unchecked. Otherwise first name, last name, SSN and birth date must each
    /// equal the match exactly. Strings compare case-sensitively, so "Jane" against "jane" counts
    /// as a mismatch.
    /// </summary>
    private bool SubmittedValuesDoNotMatchExistingClaimant()
    {
        if (_matchedClaimant is null)
        {
            return false;
        }

        return !(_matchedClaimant.FirstName == _individual.FirstName &&
                 _matchedClaimant.LastName == _individual.LastName &&
                 _matchedClaimant.SSN == _individual.Ssn &&
                 _matchedClaimant.DateOfBirth == _individual.DateOfBirth);
    }

    /// <summary>
    /// Runs on each SSN change. It first unlinks any claimant and then links the first match, so
    /// ClaimantId reflects only the latest lookup. _matchedClaimant is not cleared here, but
    /// HandleValidSubmit reads it only when ClaimantId is valid.
    /// </summary>
    private async Task LookUpSsn(string? arg)
    {
        _claimSetClaimantEdit.ClaimantId = 0;

        // Empty text ends the lookup with ClaimantId at 0, so a submit will create a new profile.
        if (!arg.HasContent())
        {
            return;
        }

        var http = _clientFactory.CreateClient(HttpClientNames.Authorized);

        var hashedSsn = Hashids.EncodeHex(arg);
        string apiUrl;
        if ((await _clientApplicationInformationTask).ApplicationId is ApplicationIds.Seriate)
        {
            apiUrl = $"/Employer/Claimant/Ssn/{hashedSsn}";
        }
        else if ((await _clientApplicationInformationTask).ApplicationId is ApplicationIds.Examiner or ApplicationIds.ExaminerUat)
        {
            apiUrl = $"/Examiner/Claimant/Ssn/{hashedSsn}";
        }
        else
        {
            throw new InvalidOperationException();
        }

        var result = await http
            .GetFromApiAsync<ClaimantSsnSearchResponse>(apiUrl);

        if (result.Successful)
        {
            var response = result.Result;

            if (response is not null)
            {
                // A successful response with no claimants leaves ClaimantId at 0, so the submit
                // treats the form as a new person.
                if (response.Claimants?.Any() == true)
                {
                    // in the case the system provides multiple matches, I think just the first one is what we should use
                    // unless we want to track them all, but that doesn't make much sense to me right now.
                    _matchedClaimant = response.Claimants.First();
                    // With an id linked, the submit skips profile creation and instead checks the
                    // form against this match.
                    _claimSetClaimantEdit.ClaimantId = _matchedClaimant.ClaimantId;
                }
            }
        }
        else
        {
            // On a failed lookup the message is shown and ClaimantId stays 0.
            NotificationComponent?.Show(result.Message, "error");
        }
    }

    /// <summary>
    /// Converts the chosen address into an AccountAddress with JsonClone and stores it on the form
    /// model. The Address1 validation message reads from this value.
    /// </summary>
    private void AddressSelected(IAddress address)
    {
        _individual.Address = address.JsonClone<IAddress, AccountAddress>();
    }
}
