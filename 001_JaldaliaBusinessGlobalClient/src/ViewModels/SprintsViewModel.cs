/*
 * Loads the sprint list from SprintService in the background at construction and reloads the whole
 * list after each create, update or delete.
 */
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using System.Threading.Tasks;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class SprintsViewModel : IViewModel
{
    private readonly SprintService _sprintService;

    public SprintsViewModel(SprintService sprintService)
    {
        _sprintService = sprintService;
        Task.Run(Load);
        IsLoaded = false;
        IsLoading = false;
    }

    private async Task Load()
    {
        IsLoading = true;
        Sprints = await _sprintService.GetSprintsAsync();
        // Handlers run before the flags below change, so during this call IsLoading still reads
        // true.
        OnChange?.Invoke();
        IsLoaded = true;
        IsLoading = false;
    }

    public IEnumerable<Sprint> Sprints { get; private set; }
    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public async Task CreateSprintAsync(Sprint sprint)
    {
        await _sprintService.CreateSprintAsync(sprint);
        await Load();
    }

    public async Task UpdateSprintAsync(Sprint sprint)
    {
        await _sprintService.UpdateSprintAsync(sprint);
        await Load();
    }

    public async Task DeleteSprint(int sprintId)
    {
        await _sprintService.DeleteSprintAsync(sprintId);
        await Load();
    }
}
