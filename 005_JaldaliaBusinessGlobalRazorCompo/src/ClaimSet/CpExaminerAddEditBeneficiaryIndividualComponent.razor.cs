/*
 * Loads the relationship choices for a claimant individual from the region field options, leaving
 * out entity-type relationships. It also assigns selected addresses to the bound individual as
 * AccountAddress values.
 */
using Microsoft.AspNetCore.Components;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Global.RazorComponents;
using Jaldalia.Business.Models.BusinessModels.Account;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.Region;
using Jaldalia.Business.Models.ResponseModels;

namespace Jaldalia.Business.Global.RazorComponents.ClaimSet
{
	public partial class CpExaminerAddEditBeneficiaryIndividualComponent
	{
		[Inject] private RegionService RegionService { get; set; } = null!;

		[Parameter] public ClaimantIndividual Individual { get; set; } = new ClaimantIndividual();
		/// <summary>
		/// Stays null when the options request fails, so the choice list is unset rather than
		/// empty.
		/// </summary>
		private IEnumerable<string>? _relationshipValues;

		protected override async Task OnInitializedAsync()
		{
			IApiResponse<RegionFieldValueOption[]> fieldValueOptionResponse = await RegionService
				.GetRegionFieldValueOptionsAsync((int)BusinessRegion.Claimant, (int)Fields.Relationship);
			if (fieldValueOptionResponse.Successful)
			{
				// Compared case-insensitively, so "Estate" or "TRUST" from the service are
				// excluded too.
				var blockOutRelationship = new List<string>
				{
					"estate",
					"trust",
					"company",
					"corporation"
				};


				// Except also drops duplicate values. A null Result leaves the list null.
				_relationshipValues = fieldValueOptionResponse.Result?.Select(s => s.Value)
					.Except(blockOutRelationship, StringComparer.OrdinalIgnoreCase);
			}
			await base.OnInitializedAsync();
		}

		private void AddressSelected(IAddress address)
		{
			// Converted to AccountAddress via JsonClone instead of storing the incoming IAddress
			// directly.
			Individual.Address = address.JsonClone<IAddress, AccountAddress>();
		}

		private void MailingAddressSelected(IAddress address)
		{
			// The mailing selection fills PayeeAddress, not Address.
			Individual.PayeeAddress = address.JsonClone<IAddress, AccountAddress>();
		}
	}
}
