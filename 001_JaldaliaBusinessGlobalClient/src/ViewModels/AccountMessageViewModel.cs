/*
 * Keeps the account's messages in memory and refreshes them from AccountService on a timer. It
 * exposes an unread view and a read-but-not-archived view over that list. Each refresh, and each
 * read or archive call, raises OnChange so that bound components re-render.
 */
using System.Collections.Generic;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels.Account;
using System.Linq;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class AccountMessageViewModel : IViewModel
{
	/// <summary>
	/// Stays at zero until the first load, because UnreadMessages is null while _messages is null.
	/// </summary>
	public int UnreadMessagesCount => UnreadMessages?.Count() ?? 0;
	public IEnumerable<AccountMessage> UnreadMessages => _messages?.Where(w => !w.IsRead) ?? null;
	public IEnumerable<AccountMessage> ReadMessages => _messages?.Where(w => w.IsRead && !w.Archived) ?? null;

	private readonly AccountService _service;
	private readonly Timer _syncMessages;
	private IEnumerable<AccountMessage> _messages;

	public AccountMessageViewModel(AccountService service)
	{
		_service = service;
		// The timer is kept in a field and fires immediately, then every minute. The first tick is
		// what first fills _messages.
		_syncMessages = new Timer(async _ =>
		{
			await UpdateMessages();
		}, null, TimeSpan.Zero, TimeSpan.FromMinutes(1));
	}

	private async Task UpdateMessages()
	{
		IsLoading = true;
		_messages = await _service.GetMessagesAsync();
		IsLoading = false;
		ViewModelHasChanged();
	}

	private void ViewModelHasChanged()
	{
		OnChange?.Invoke();
	}

	public async Task MarkAsRead(int id)
	{
		// The cached message is flagged only when the service reports success. OnChange is raised
		// either way.
		if(await _service.ReadMessageAsync(id))
		{
			_messages.First(f => f.Id == id).IsRead = true;
		}
		ViewModelHasChanged();
	}
	public async Task MarkAsArchived(int id)
	{
		if (await _service.ArchiveMessageAsync(id))
		{
			_messages.First(f => f.Id == id).Archived = true;
		}
		ViewModelHasChanged();
	}

	public Action OnChange { get; set; }
	public bool IsLoaded => _messages != null;
	public bool IsLoading { get; set; }
}
