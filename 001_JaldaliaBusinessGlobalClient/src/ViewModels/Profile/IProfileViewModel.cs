/*
 * Profile editing view model split into name, address, email/phone and preference sections, each
 * with its own save. It also provides init, cancel and an update-complete callback that takes a
 * bool and a string.
 */
using Jaldalia.Business.Models.BusinessModels.Account;

namespace Jaldalia.Business.Global.Client.ViewModels.Profile;

public interface IProfileViewModel : IViewModel
{
	bool IsUpdating { get; set; }
	Action<bool, string> OnUpdateComplete { get; set; }
	Models.BusinessModels.Account.Profile Profile { get; set; }
	ProfileName ProfileName { get; set; }
	AccountAddress AccountAddress { get; set; }
	ProfileEmailPhone ProfileEmailPhone { get; set; }
	ProfilePreferences ProfilePreferences { get; set; }
	Task<bool> InitAsync();
	Task OnCancel();
	Task SaveName();
	Task SaveAddress();
	Task SaveEmailPhone();
	Task SavePreferences();
}
