/*
 * Records a page visit when the current URL points at a claim. It pulls the hashed claim id from
 * the path, decodes it with the injected Hashids instance and sends a tracking request through
 * AccountService. URLs without a claim segment, or with an undecodable id, are not tracked.
 */
using Jaldalia.Business.Global.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Jaldalia.Business.Models.RequestModels;
using HashidsNet;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Jaldalia.Business.Utilities;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class TrackPage : ComponentBase
    {
        [Parameter]
        public int PageId { get; set; } = 2;

        #region dependency injection

        [Inject] private AccountService _accountService { get; set; }
        [Inject] private Task<IHashids> _hashIdsTask { get; set; }
        [Inject] private NavigationManager _navigationManager { get; set; }

        #endregion

        protected override async Task OnInitializedAsync()
        {
            var currentPageUrl = _navigationManager.Uri;
            // Matches a ClaimSet, Claims or Claim segment in any letter case, then captures the
            // next segment up to a slash, query or fragment. For example, /claims/Xy9/details
            // captures Xy9.
            var claimPathMatch = Regex.Match(currentPageUrl, @"\/(ClaimSet|Claims|Claim)\/([^\/?#]+)", RegexOptions.IgnoreCase);

            if (claimPathMatch.Success)
            {
                var hashids = await _hashIdsTask;
                // The id is decoded only when it is a single integer. Otherwise nothing is
                // tracked.
                if (hashids.TryDecodeSingle(claimPathMatch.Groups[2].Value, out int id))
                {
                    // The decoded id serves both as the account service's target and as
                    // ReferenceId, and the full URL is sent as the referrer.
                    await _accountService.TrackPageAsync(id, new TrackPageRequest()
                    {
                        PageId = PageId,
                        ReferenceId = id,
                        Referrer = currentPageUrl
                    });
                }
            }

            base.OnInitialized();
        }
    }
}
