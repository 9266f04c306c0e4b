/*
 * Loads the note and task entries for one claim set through the note-task service. It remembers
 * which claim set is loaded, so a repeat load for the same id does nothing unless forced. When the
 * parameter asks for it, OnChange fires before the fetch and again after it.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using Jaldalia.Business.Models.BusinessModels.Policy;
using Jaldalia.Business.Models.ComponentModels.Notes;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class ClaimSetNotesDocsLettersViewModel(NoteTaskService noteTaskService, ILogger<ClaimSetNotesDocsLettersViewModel> logger) : IViewModel<IntParameter>
{
    private readonly NoteTaskService _noteTaskService = noteTaskService;
    public List<ClaimantProductNoteTaskRender>? Notes;
    private readonly ILogger<ClaimSetNotesDocsLettersViewModel> _logger = logger;
    private int _claimSetId;
    public Action OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }

    public async Task LoadAsync(IntParameter parameter)
    {
        // The remembered id starts at 0, so a first load for id 0 is skipped unless ForceReload is
        // set. A load for id 12 right after id 12 is skipped as well.
        if (_claimSetId != parameter.Id || parameter.ForceReload)
        {
            _claimSetId = parameter.Id;
            IsLoading = true;
            IsLoaded = false;
            // Notes is cleared first so a view never shows the previous claim set's entries while
            // the new ones load.
            Notes = null;
            if (parameter.TriggerOnChanged)
            {
                ViewModelHasChanged();
            }

            Notes = await _noteTaskService.GetNotesAsync(parameter.Id);

            IsLoading = false;
            IsLoaded = Notes != null;

            if (parameter.TriggerOnChanged)
            {
                ViewModelHasChanged();
            }
        }
    }

    public void ViewModelHasChanged()
    {
        _logger.LogDebug("Executing ViewModelHasChanged");
        OnChange?.Invoke();
    }
}
