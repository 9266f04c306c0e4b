/*
 * Keeps a fixed pool of five note windows and routes note opening into it. The constructor starts
 * PopulateNoteWindows on a background task. That task waits for the hashids service, builds the
 * windows from the shared services and subscribes to their change, save and delete events.
 * NoteWindows stays null until the task has finished. Add reopens the window that already shows a
 * note; otherwise it loads the note into the first free window, or refuses when all five are
 * taken. Window events come out as this model's OnChange and, for saves and deletes, also
 * OnSaveAction.
 */
using HashidsNet;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Utilities.Extensions;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;


namespace Jaldalia.Business.Global.Client.ViewModels;

public class NotesContainerViewModel : IViewModel
{
    private readonly IFtNotification _notification;
    private readonly IJSRuntime _jsRuntime;
    private readonly Task<IHashids> _hashidsTask;
    private readonly ILoggerFactory _logFactory;
    private readonly IFtPrompt _prompt;
    private readonly ILogger<NotesContainerViewModel> _logger;
    private readonly NoteTaskService _noteTaskService;
    private readonly CarrierInformationViewModel _carrierInformationViewModel;
    private readonly IHttpClientFactory _clientFactory;
    private readonly ClaimSetViewModel _claimSetViewModel;

    public NotesContainerViewModel(
        IFtNotification notification,
        IJSRuntime jsRuntime,
        Task<IHashids> hashidsTask,
        ILoggerFactory logFactory,
        IFtPrompt prompt,
        NoteTaskService noteTaskService,
        CarrierInformationViewModel carrierInformationViewModel,
        IHttpClientFactory clientFactory,
        ClaimSetViewModel claimSetViewModel)
    {
        _notification = notification;
        _jsRuntime = jsRuntime;
        _hashidsTask = hashidsTask;
        _logFactory = logFactory;
        _prompt = prompt;
        _logger = logFactory.CreateLogger<NotesContainerViewModel>();
        _noteTaskService = noteTaskService;
        _carrierInformationViewModel = carrierInformationViewModel;
        _clientFactory = clientFactory;
        _claimSetViewModel = claimSetViewModel;

        // Not awaited, so the constructor returns before the windows exist.
        Task.Run(PopulateNoteWindows);
    }

    #region Properties

    public Func<Task>? OnSaveAction { get; set; }
    public Action? OnChange { get; set; }
    public NoteViewModel[] NoteWindows { get; private set; } = null!;


    #endregion


    private async Task PopulateNoteWindows()
    {
        var hashIdService = await _hashidsTask;
        // Five windows mean at most five notes can be open at once, which is the limit Add
        // reports.
        NoteWindows = new[]
        {
            new NoteViewModel(_clientFactory, _notification, _jsRuntime, hashIdService, _prompt, _logFactory.CreateLogger<NoteViewModel>(), _noteTaskService, _carrierInformationViewModel, _claimSetViewModel),
            new NoteViewModel(_clientFactory, _notification, _jsRuntime, hashIdService, _prompt, _logFactory.CreateLogger<NoteViewModel>(), _noteTaskService, _carrierInformationViewModel, _claimSetViewModel),
            new NoteViewModel(_clientFactory, _notification, _jsRuntime, hashIdService, _prompt, _logFactory.CreateLogger<NoteViewModel>(), _noteTaskService, _carrierInformationViewModel, _claimSetViewModel),
            new NoteViewModel(_clientFactory, _notification, _jsRuntime, hashIdService, _prompt, _logFactory.CreateLogger<NoteViewModel>(), _noteTaskService, _carrierInformationViewModel, _claimSetViewModel),
            new NoteViewModel(_clientFactory, _notification, _jsRuntime, hashIdService, _prompt, _logFactory.CreateLogger<NoteViewModel>(), _noteTaskService, _carrierInformationViewModel, _claimSetViewModel)
        };

        foreach (var note in NoteWindows)
        {
            // Re-raising each window's events lets whoever watches this container re-render when
            // any note changes.
            note.OnChange += StateHasChanged;
            note.OnDelete += InternalSaveDeleteAction;
            note.OnSave += InternalSaveDeleteAction;
        }
    }

    private void StateHasChanged()
    {
        OnChange?.Invoke();
    }


    /// <summary>
    /// Save and delete share this handler: OnChange fires first, then OnSaveAction runs, or the
    /// task completes at once if no action is set.
    /// </summary>
    private Task InternalSaveDeleteAction()
    {
        OnChange?.Invoke();
        return OnSaveAction?.Invoke() ?? Task.CompletedTask;
    }

    public async Task Add(int noteId)
    {      
        _logger.LogDebug("ADD ClaimNoteId:{NoteId}", noteId);

        // A window that already holds this note is reopened, so the same note is not loaded into
        // two windows.
        var note = NoteWindows.FirstOrDefault(a => a.ClaimantNoteId == noteId);

        if (note != null)
        {
            note.OpenNote();
            OnChange?.Invoke();
        }
        else
        {
            // A ClaimantNoteId of 0 marks a free window; the first free one in array order is
            // used.
            note = NoteWindows.FirstOrDefault(f => f.ClaimantNoteId == 0);

            if (note == null)
            {
                _notification.Show("You can't have more than 5 notes open at one time. Please close one before continuing.", "info");
                return;
            }

            await note.LoadAsync(noteId);
            // OnChange fires only after the load has finished, so the view re-renders with the
            // loaded note.
            OnChange?.Invoke();
        }
    }

    public bool IsLoaded => true;
    public bool IsLoading => true;
}
