/*
 * Holds the current system messages from SystemMessageService, fetching them at construction and
 * then every five minutes until Dispose cancels the loop. The list starts empty. IsLoaded and
 * IsLoading are fixed, so the view never shows a loading state. A dismissed message is removed
 * locally only after the service reports success.
 */
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class SystemMessagesViewModel : IViewModel, IDisposable
{
    private readonly SystemMessageService _service;
    private readonly CancellationTokenSource _cancellationTokenSource;

    public SystemMessagesViewModel(SystemMessageService service)
    {
        SystemMessages = Enumerable.Empty<SystemMessage>();
        _service = service;
        _cancellationTokenSource = new CancellationTokenSource();
        // Not awaited; a failed refresh is retried on the next cycle.
        StartRefreshLoopAsync(_cancellationTokenSource.Token);
    }

    public Action OnChange { get; set; }
    public bool IsLoaded { get; } = true;
    public bool IsLoading { get; } = false;
    public IEnumerable<SystemMessage> SystemMessages { get; private set; }

    private async Task Refresh()
    {
        SystemMessages = await _service.GetNotifications();
        OnChange?.Invoke();
    }

    public async Task Dismiss(int id)
    {
        if (await _service.Dismiss(id))
        {
            // This filter is lazy, and the next refresh replaces it with the service's list.
            SystemMessages = SystemMessages.Where(w => w.Id != id);
            OnChange?.Invoke();
        }
    }

    private async Task StartRefreshLoopAsync(CancellationToken cancellationToken)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                await Refresh();
            }
            catch (Exception)
            {
                // Keep the previous messages and try again after the delay.
            }
            await Task.Delay(TimeSpan.FromMinutes(5), cancellationToken);
        }
    }

    public void Dispose()
    {
        _cancellationTokenSource.Cancel();
        _cancellationTokenSource.Dispose();
    }
}
