using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex
{
    /// <summary>
    /// ManageContactsComponent is a <see cref="ComponentViewModelBase{T, TPortal}"/> with a <see cref="ClaimSetViewModel"/> view model
    /// as the Primary View Model and a <see cref="ManageContactViewModel"/> view model serving as the
    /// Secondary View Model.
    /// </summary>
    public class ManageContactsComponent : ComponentViewModelBase<ClaimSetViewModel, ManageContactViewModel>
    {
        /// <summary>
        /// Gets or sets the property that contains the Person Type Ids to filter the Claim Set Persons.
        /// The list is of all of the Claim Set Persons. The list may be a subset of all possible claim set persons.
        /// </summary>
        [Parameter]
        public int[]? PersonTypeIdFilter { get; set; }

        /// <summary>
        /// Gets or sets the hashed id of the Claim Set being managed by this component.
        /// </summary>
        [Parameter]
        public string HashedClaimSetId { get; set; } = string.Empty;

        [Inject]
        private ILogger<ManageContactsComponent> Logger { get; set; } = default!;

        [Inject]
        private Task<IHashids> _hashIdsTask { get; set; } = default!;

        /// <summary>
        /// Gets or sets the property that contains the Claim Set id being managed by this component.
        /// </summary>
        private int claimSetId { get; set; }

        /// <inheritdoc/>
        protected override async Task OnParametersSetAsync()
        {
            // The claim set id is decoded again on every parameter set, so a changed
            // HashedClaimSetId takes effect before the base class runs.
            claimSetId = (await _hashIdsTask).DecodeSingle(HashedClaimSetId);
            await base.OnParametersSetAsync();
        }

        /// <inheritdoc/>
        protected override async Task OnInitializedAsync()
        {
            // After the contact view model saves, the claim set is reloaded so a newly added
            // contact shows up as a tab.
            ViewModel2.OnSaveComplete = ReInitialize;
            await base.OnInitializedAsync();
        }

        private async void ReInitialize()
        {
            // Reloads using the id decoded most recently from HashedClaimSetId.
            await ViewModel.LoadAsync(new IntParameter(claimSetId, true));
        }

        /// <summary>
        /// Gets the filtered list of ClaimSetPersons based on the current filter mechanism and criteria.
        /// </summary>
        private IEnumerable<ClaimSetPerson>? _filteredPersons;

        /// <summary>
        /// Filter and Update the View the Filtered List of ClaimSetPersons.
        /// </summary>
        private void FilterClaimSetPersons()
        {
            //// requires a filter in order to filter the list
            if (PersonTypeIdFilter != null)
            {
                // This is a deferred query over the current ClaimSetPersons and
                // PersonTypeIdFilter, so it is re-evaluated each time it is enumerated. An empty
                // filter array matches no persons.
                _filteredPersons = ViewModel.ClaimSetPersons?.Where(w => PersonTypeIdFilter.Contains(w.TypeId));
            }
            else
            {
                // With no filter, every claim set person is shown.
                _filteredPersons = ViewModel.ClaimSetPersons;
            }
        }

        /// <inheritdoc/>
        public override void OnViewModelChange()
        {
            // The filtered list is only replaced when persons are loaded. Until then it stays null
            // and the tab strip renders nothing.
            if (ViewModel.ClaimSetPersons != null)
            {
                FilterClaimSetPersons();
            }
        }

        /// <inheritdoc/>
        public override void OnViewModel2Change()
        {
        }

        /// <inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Loader>(0);
            builder.AddComponentParameter(1, "ViewModel", (IViewModel)ViewModel);
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "claim-set-persons");
            builder.AddAttribute(5, "b-bqhkyvw3ce");
            builder.AddMarkupContent(6, "<h4 b-bqhkyvw3ce>Contacts:</h4>\r\n    ");

            builder.OpenComponent<Spacer>(7);
            builder.AddComponentParameter(8, "Size", (Spacer.SpacerSize?)Spacer.SpacerSize.Micro);
            builder.CloseComponent();
            builder.AddMarkupContent(9, "\r\n    ");

            builder.OpenComponent<TelerikTabStrip>(10);
            // Tab content is kept rendered when switching tabs, so a details editor keeps its
            // state.
            builder.AddComponentParameter(11, "PersistTabContent", true);
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                // A null list means persons have not been loaded yet. In that case even the
                // add-contact control is left out.
                if (_filteredPersons == null)
                {
                    return;
                }

                if (!_filteredPersons.Any())
                {
                    // The add-contact control below still renders after this message, so contacts
                    // can be added to an empty list.
                    tabsBuilder.AddMarkupContent(13, "<span b-bqhkyvw3ce>There are no Contacts</span>");
                }

                foreach (var claimSetPerson in _filteredPersons)
                {
                    tabsBuilder.OpenComponent<TabStripTab>(14);
                    tabsBuilder.AddComponentParameter(15, "Id", claimSetPerson.Id.ToString());
                    // A missing Person gives a title of a single space.
                    tabsBuilder.AddComponentParameter(16, "Title", claimSetPerson.Person?.FirstName + " " + claimSetPerson.Person?.LastName);
                    tabsBuilder.AddAttribute(17, "Content", (RenderFragment)(contentBuilder =>
                    {
                        contentBuilder.OpenComponent<FtRegionFields>(18);
                        // Region fields are keyed by the claim set person id, so each tab edits
                        // that person's own details.
                        contentBuilder.AddComponentParameter(19, "RegionId", BusinessRegion.ClaimSetPerson.Value);
                        contentBuilder.AddComponentParameter(20, "RegionKey", claimSetPerson.Id.ToString());
                        contentBuilder.AddComponentParameter(21, "DisplayTitle", "Details");
                        contentBuilder.AddComponentParameter(22, "EditorTitle",
                            $"Edit {claimSetPerson.Type.Name} ({claimSetPerson.Person?.FirstName} {claimSetPerson.Person?.LastName})");
                        contentBuilder.AddComponentParameter(23, "SummaryColumnCount", 1);
                        contentBuilder.CloseComponent();
                    }));
                    tabsBuilder.CloseComponent();
                }

                tabsBuilder.OpenComponent<AddManageContactComponent>(24);
                // The add control is given the decoded numeric id, not the hashed one.
                tabsBuilder.AddComponentParameter(25, "ClaimSetId", (int?)claimSetId);
                tabsBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
