/*
 * Renders a claim set's beneficiaries for examiner applications and handles adding, editing and
 * removing them. Adding and editing go through a child CpExaminerAddEditBeneficiary component.
 * Removal goes through a modal CpWindow confirmation that sends a DELETE request. ReloadData
 * fetches claimants and then coverages over the authorized HttpClient, and the order matters
 * because fetching claimants stores the hashed claim set id that the coverages URL needs. After a
 * load or a removal, the parent learns through OnChange whether any beneficiaries remain. The
 * render tree is built by hand, and each element gets the scoped CSS attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.WebUtilities;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet
{
    public class ExaminerManageBeneficiaries : ComponentBase
    {
        /// <summary>
        /// Added to elements as a valueless attribute so the component's isolated stylesheet
        /// selectors match them.
        /// </summary>
        private const string CssScope = "b-3ky8a1nlhw";

        /// <summary>
        /// Awaited before every encode; if it yields null, the encoded ids become null and the URL
        /// segments come out empty.
        /// </summary>
        [Inject] private Task<HashidsNet.IHashids> HashIdsTask { get; set; }
        [Inject] private IFtNotification NotificationComponent { get; set; }
        [Inject] private Task<ClientApplicationInformation> ClientApplicationInformationTask { get; set; }
        [Inject] private IHttpClientFactory ClientFactory { get; set; }

        [CascadingParameter] public HashidsNet.IHashids HashIds { get; set; }

        /// <summary>
        /// Receives true when the beneficiary list holds at least one entry after a successful load
        /// or removal.
        /// </summary>
        [Parameter] public EventCallback<bool> OnChange { get; set; }

        [Parameter]
        [EditorRequired]
        public Jaldalia.Business.Models.BusinessModels.ClaimSetModels.ClaimSet ClaimSet { get; set; }

        /// <summary>
        /// Replaced wholesale on each successful reload; removal edits it in place.
        /// </summary>
        private List<ClaimSetClaimantEdit> _beneficiaries = new();
        /// <summary>
        /// Stored as the interface type because it is passed straight to the child editor's
        /// Coverages parameter.
        /// </summary>
        private List<IClaimSetProductCoverage> _coverages = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While loading, only the Loader renders, so the add/edit child leaves the tree and a
            // fresh instance is captured on the next full render.
            if (_loading)
            {
                builder.OpenComponent<Loader>(0);
                builder.CloseComponent();
                return;
            }

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, CssScope);

            builder.OpenComponent<FtButton>(3);
            // Passes null instead of an existing beneficiary, which separates adding from editing
            // in the child call.
            builder.AddComponentParameter(4, "OnClick", EventCallback.Factory.Create(this, () => { ShowAddEditBeneficiary(null); }));
            builder.AddComponentParameter(5, "Label", "Add Beneficiary");
            builder.AddComponentParameter(6, "ClassName", "micro");
            builder.CloseComponent();

            builder.OpenComponent<CpExaminerAddEditBeneficiary>(7);
            // This value is set in GetClaimantsEndpoint during ReloadData, before _loading is
            // cleared, so a full render always sees the encoded id.
            builder.AddComponentParameter(8, "HashedClaimSetId", _hashedClaimSetId);
            builder.AddComponentParameter(9, "Coverages", _coverages);
            // Any change reported by the child triggers a complete refetch of beneficiaries and
            // coverages.
            builder.AddComponentParameter(10, "OnChange", EventCallback.Factory.Create(this, ReloadData));
            builder.AddComponentReferenceCapture(11, value => { _addEditBeneficiaryComponent = (CpExaminerAddEditBeneficiary)value; });
            builder.CloseComponent();

            builder.CloseElement();

            builder.OpenComponent<Spacer>(12);
            builder.AddComponentParameter(13, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Small);
            builder.CloseComponent();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "beneficiaries-list");
            builder.AddAttribute(16, CssScope);

            // Sequence numbers inside the loop stay fixed per source position, as the render tree
            // diff requires; each iteration reuses 17 through 33 and 55 through 58.
            foreach (var bene in _beneficiaries)
            {
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "beneficiary");
                builder.AddAttribute(19, CssScope);

                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "info");
                builder.AddAttribute(22, CssScope);
                builder.OpenElement(23, "p");
                builder.AddAttribute(24, "class", "name");
                builder.AddAttribute(25, CssScope);
                builder.AddContent(26, bene.Name);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "actions");
                builder.AddAttribute(29, CssScope);
                builder.OpenComponent<FtButton>(30);
                builder.AddComponentParameter(31, "ClassName", "edit micro");
                builder.AddComponentParameter(32, "Label", "Edit");
                // The foreach variable is fresh per iteration, so each row's Edit and Remove
                // lambdas act on that row's beneficiary.
                builder.AddComponentParameter(33, "OnClick", EventCallback.Factory.Create(this, () => { ShowAddEditBeneficiary(bene); }));
                builder.CloseComponent();
                builder.OpenComponent<FtButton>(55);
                builder.AddComponentParameter(56, "ClassName", "remove micro");
                builder.AddComponentParameter(57, "Label", "Remove");
                builder.AddComponentParameter(58, "OnClick", EventCallback.Factory.Create(this, () => { ShowRemoveBeneficiary(bene); }));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.OpenComponent<CpWindow>(34);
            builder.AddComponentParameter(35, "WindowTitle", "Remove Beneficiary");
            builder.AddComponentParameter(36, "IsModal", true);
            builder.AddComponentParameter(37, "Visible", _showDeleteWindow);
            builder.AddComponentParameter(38, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _showDeleteWindow = value; }));
            // The window body is empty unless the pending beneficiary has a non-null Individual,
            // which suppresses the confirm button in that case.
            builder.AddAttribute(39, "ChildContent", (RenderFragment)(content =>
            {
                if (_pendingDeleteBene?.Individual != null)
                {
                    content.OpenElement(40, "div");
                    content.AddAttribute(41, "class", "remove-wrap");
                    content.AddAttribute(42, CssScope);

                    content.OpenElement(43, "p");
                    content.AddAttribute(44, "class", "confirm");
                    content.AddAttribute(45, CssScope);
                    content.AddContent(46, "Please press \"Remove Beneficiary\" below to confirm you wish to remove");
                    content.CloseElement();

                    content.OpenElement(47, "p");
                    content.AddAttribute(48, "class", "name");
                    content.AddAttribute(49, CssScope);
                    content.AddContent(50, _pendingDeleteBene.Name);
                    content.CloseElement();

                    content.OpenComponent<FtButton>(51);
                    content.AddComponentParameter(52, "Label", "Remove Beneficiary");
                    // The lambda reads _pendingDeleteBene when clicked, not when rendered, so it
                    // removes whichever beneficiary was chosen most recently.
                    content.AddComponentParameter(53, "OnClick", EventCallback.Factory.Create(this, () => RemoveBeneficiary(_pendingDeleteBene)));
                    content.CloseComponent();

                    content.CloseElement();
                }
            }));
            // Visibility is driven by the Visible parameter and _showDeleteWindow, not through
            // this reference.
            builder.AddComponentReferenceCapture(54, value => { _removeBeneWindow = (CpWindow)value; });
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Encodes ClaimSet.Id and stores the result in _hashedClaimSetId as a side effect, which
        /// GetCoveragesEndpoint depends on. Any application other than Examiner or ViewOnlyExaminer
        /// throws InvalidOperationException.
        /// </summary>
        private async Task<string> GetClaimantsEndpoint()
        {
            var hashIds = await HashIdsTask;

            _hashedClaimSetId = hashIds?.Encode(ClaimSet.Id);

            return (await ClientApplicationInformationTask).ApplicationId switch
            {
                Global.Enumerators.ApplicationIds.Examiner or Global.Enumerators.ApplicationIds.ViewOnlyExaminer => $"/Examiner/ClaimSet/{_hashedClaimSetId}/Beneficiaries",
                _ => throw new InvalidOperationException()
            };
        }

        /// <summary>
        /// Uses the cached _hashedClaimSetId, so it must run after GetClaimantsEndpoint, or the URL
        /// gets an empty id segment.
        /// </summary>
        private async Task<string> GetCoveragesEndpoint() => (await ClientApplicationInformationTask).ApplicationId switch
            {
                Global.Enumerators.ApplicationIds.Examiner or Global.Enumerators.ApplicationIds.ViewOnlyExaminer => $"/Examiner/ClaimSet/{_hashedClaimSetId}/Coverages",
                _ => throw new InvalidOperationException()
            };

        /// <summary>
        /// Encodes the claimant carrier product id, not the claim set id; the delete targets the
        /// per-claim route.
        /// </summary>
        private async Task<string> DeleteClaimantEndpoint(int claimantCarrierProductId)
        {
            var hashIds = await HashIdsTask;

            var hashedClaimantCarrierProductId = hashIds?.Encode(claimantCarrierProductId);
            return (await ClientApplicationInformationTask).ApplicationId switch
            {
                Global.Enumerators.ApplicationIds.Examiner or Global.Enumerators.ApplicationIds.ViewOnlyExaminer => $"/Examiner/Claim/{hashedClaimantCarrierProductId}",
                _ => throw new InvalidOperationException()
            };
        }

        private CpExaminerAddEditBeneficiary _addEditBeneficiaryComponent;

        /// <summary>
        /// Before the child reference is captured, the null-conditional skips the call and only a
        /// re-render happens.
        /// </summary>
        private void ShowAddEditBeneficiary(ClaimSetClaimantEdit beneficiary)
        {
            _addEditBeneficiaryComponent?.AddEdit(beneficiary);
            StateHasChanged();
        }

        /// <summary>
        /// On success, the beneficiary is removed locally rather than refetched, the window closes,
        /// and the parent is told whether any remain. On failure, the list and the open window stay
        /// unchanged and the server message is shown as an error.
        /// </summary>
        private async Task RemoveBeneficiary(ClaimSetClaimantEdit bene)
        {
            var http = ClientFactory.CreateClient(Global.Client.HttpClientNames.Authorized);

            var response = await http.DeleteToApiAsync(await DeleteClaimantEndpoint(bene.ClaimantCarrierProductId) ?? "");
            if (response.Successful)
            {
                _beneficiaries.Remove(bene);
                NotificationComponent?.Show(response.Message, "success");
                _showDeleteWindow = false;
                await OnChange.InvokeAsync(_beneficiaries?.Any() == true);
            }
            else
            {
                NotificationComponent?.Show(response.Message, "error");
            }
        }

        private CpWindow _removeBeneWindow;

        private bool _showDeleteWindow;

        /// <summary>
        /// No explicit StateHasChanged is needed, because the EventCallback bound to this component
        /// re-renders it after the click handler runs.
        /// </summary>
        private void ShowRemoveBeneficiary(ClaimSetClaimantEdit bene)
        {
            _showDeleteWindow = true;
            _pendingDeleteBene = bene;
        }

        private bool _loading;
        private string _hashedClaimSetId;
        private ClaimSetClaimantEdit _pendingDeleteBene;

        /// <summary>
        /// Loads data before calling the base method, so the loader appears on the first render.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await ReloadData();

            await base.OnInitializedAsync();
        }

        private async Task ReloadData()
        {
            // Forces a render before the first await so the Loader replaces stale content during
            // the fetch.
            _loading = true;
            StateHasChanged();

            var http = ClientFactory.CreateClient(Global.Client.HttpClientNames.Authorized);

            // Awaiting the claimants URL first caches the hashed id used by the coverages request
            // below.
            var response = await http.GetFromApiAsync<List<ClaimSetClaimantEdit>>(await GetClaimantsEndpoint());
            if (response.Successful)
            {
                _beneficiaries = response.Result;
                // OnChange fires only when the claimant fetch succeeds; on failure, the previous
                // list is kept and the parent is not notified.
                await OnChange.InvokeAsync(_beneficiaries?.Any() == true);
            }
            else
            {
                NotificationComponent?.Show("No Beneficiaries Found.", "error");
            }

            // Runs even if the claimant fetch failed, so coverages can still refresh
            // independently.
            var coveragesResponse = await http.GetFromApiAsync<List<ClaimSetProductCoverage>>(await GetCoveragesEndpoint());
            if (coveragesResponse.Successful)
            {
                _coverages = coveragesResponse.Result.Cast<IClaimSetProductCoverage>().ToList();
            }
            else
            {
                NotificationComponent?.Show("No Coverages Found.", "error");
            }

            // Loading is cleared whether or not either request succeeded, so failures leave the
            // previous lists visible.
            _loading = false;
            StateHasChanged();
        }
    }
}
