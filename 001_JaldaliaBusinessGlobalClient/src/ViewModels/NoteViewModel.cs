/*
 * Backs a single claim note window. LoadAsync fills ClaimNoteData, Attachments and a
 * remind-caseworker checklist from NoteTaskService, the view edits them, and Save, Delete or
 * ExpireTask send them back before closing the note and calling the owner's callback. The claim
 * set id comes from ClaimSetViewModel, and the caseworker and task lists come from
 * CarrierInformationViewModel. Deleting and downloading attachments go straight to the authorized
 * HttpClient with hashed ids, and uploads use the route from GetApiUploadRoute. OnChange is raised
 * after loading and window changes so the component can re-render.
 */
using System.Net.Http.Headers;
using Fluxor;
using HashidsNet;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Global.Client.Services.Agent;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.CaseworkerModels;
using Jaldalia.Business.Models.RequestModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;
using Attachment = Jaldalia.Business.Models.BusinessModels.Attachment;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class NoteViewModel : IDisposable
{
    private readonly IFtNotification _notification;
    private readonly IHttpClientFactory _clientFactory;
    private readonly IJSRuntime _jsRuntime;
    private readonly IHashids _hashids;
    private readonly IFtPrompt _prompt;
    private readonly ILogger<NoteViewModel> _logger;
    private readonly NoteTaskService _noteTaskService;
    private readonly CarrierInformationViewModel _carrierInformationViewModel;
    private readonly ClaimSetViewModel _claimSetViewModel;
    
    
    public IEnumerable<Business.Models.BusinessModels.LifeWaiverTaskOption>? TaskOptions => _carrierInformationViewModel.TaskOptions;
    
    public IEnumerable<Caseworker>? Caseworkers => _carrierInformationViewModel.Caseworkers;
    public IEnumerable<Attachment>? Attachments { get; set; }
    public Business.Models.RequestModels.Examiner.ClaimSet.ClaimSetNote? Note { get; set; } = new();
    public List<RemindCaseWorkerSelected> RemindCaseWorkers { get; set; } = new ();
    public bool WindowIsVisible { get; set; }
    
    /// <summary>
    /// With no note loaded the type id falls back to 0, so the result then depends only on whether
    /// TaskNoteTypes holds 0.
    /// </summary>
    public bool IsTask => FtConstants.TaskNoteTypes.Contains(ClaimNoteData?.ClaimantNoteTypeId ?? 0);
    /// <summary>
    /// A null ClaimNoteData makes the lifted comparison null &gt; 0, which is false, so having no
    /// data reads as having no tracking items.
    /// </summary>
    public bool HasTrackingItems => ClaimNoteData?.DocumentTracking.Count > 0;

    /// <summary>
    /// With no note loaded this compares null against the call type id and so returns true.
    /// </summary>
    public bool IsNotCall => ClaimNoteData?.ClaimantNoteTypeId != FtConstants.PhoneCallNoteTypeId;

    public Action? OnChange { get; set; }
    public Func<Task>? OnDelete { get; set; }
    public Func<Task>? OnSave { get; set; }
    public bool IsLoaded { get; set; }
    public bool IsLoading { get; set; }
    public bool IsMinimized { get; private set; }
    public int ClaimantNoteId { get; internal set; }
    /// <summary>
    /// Example: note 42 with no data loaded gives "42 - ", because a null name interpolates as
    /// empty.
    /// </summary>
    public string Summary => $"{ClaimantNoteId} - {ClaimNoteData?.ClaimantNoteDetail.FullName}";
    
    
    public ClaimantNoteResult? ClaimNoteData { get; set; }
    
    /// <summary>
    /// Narrows the shared task options to those matching the note's LifeWaiverTaskId, and is null
    /// while the carrier view model has no options.
    /// </summary>
    public IEnumerable<Business.Models.BusinessModels.LifeWaiverTaskOption>? AvailableTaskOptions => TaskOptions?.Where(w => w.LifeWaiverTaskId == ClaimNoteData?.LifeWaiverTaskId);

    /// <summary>
    /// Dereferences ClaimNoteData with the null-forgiving operator, so it may only be read after a
    /// load has returned data; DeleteFile checks this first.
    /// </summary>
    public string HashedClaimantCarrierProductId =>
        _hashids.Encode(ClaimNoteData!.ClaimantCarrierProductId);
    
    public string HashedClaimantNoteId =>
        _hashids.Encode(ClaimantNoteId);
    
    public bool NewNote => !ClaimantNoteId.IsValidId();

    public NoteViewModel(IHttpClientFactory clientFactory, 
        IFtNotification notification, 
        IJSRuntime jsRuntime,
        IHashids hashids,
        IFtPrompt prompt,
        ILogger<NoteViewModel> logger,
        NoteTaskService noteTaskService,
        CarrierInformationViewModel carrierInformationViewModel,
        ClaimSetViewModel claimSetViewModel)
    {
        _notification = notification;
        _clientFactory = clientFactory;
        _jsRuntime = jsRuntime;
        _hashids = hashids;
        _prompt = prompt;
        _logger = logger;
        _noteTaskService = noteTaskService;
        _carrierInformationViewModel = carrierInformationViewModel;
        _claimSetViewModel = claimSetViewModel;
    }

    /// <summary>
    /// Has the same shape as the delete route in DeleteFile, and needs ClaimNoteData loaded because
    /// of the carrier product hash.
    /// </summary>
    public string GetApiUploadRoute()
    {
        return $"Document/Claim/{HashedClaimantCarrierProductId}/Note/{HashedClaimantNoteId}/File";
    }
    
    /// <summary>
    /// Refetches the whole attachment list after an upload rather than appending to it, so the view
    /// shows the server's copy.
    /// </summary>
    public async Task OnLocalUploadSuccess(IMessageResponse response)
    {
        _notification.Show(new NotificationModel()
        {
            Text = response.Message,
            ThemeColor = "success"
        });
        
        Attachments = await _noteTaskService.GetClaimNoteAttachments(_claimSetViewModel.ClaimSetId, ClaimantNoteId);
    }
    
    public void OnLocalUploadError(string obj)
    {
        _notification.Show(new NotificationModel()
        {
            Text = obj,
            ThemeColor = "error"
        });
    }
    
    /// <summary>
    /// Sets the id before loading so that the parameterless overload, and later Save, Delete and
    /// attachment calls, all use it.
    /// </summary>
    public Task LoadAsync(int claimantNoteId)
    {
        ClaimantNoteId = claimantNoteId;
        
        return LoadAsync();
    }

    public async Task LoadAsync()
    {
        _logger.LogInformation("Beginning load of ClaimantNote: {ClaimantNoteId}", ClaimantNoteId);
        
        // An id of 0 skips loading entirely, which is what a call after CloseNote hits because
        // CloseNote zeroes the id.
        if (ClaimantNoteId != 0)
        {
            // Clears the old note and shows the window, then raises OnChange before the awaits so
            // the view renders a loading state instead of stale data.
            IsLoading = true;
            ClaimNoteData = null;
            Attachments = null;
            WindowIsVisible = true;
            // Clearing before refilling stops caseworkers from an earlier note being carried over
            // or listed twice.
            RemindCaseWorkers.Clear();
            OnChange?.Invoke();
            
            ClaimNoteData = await _noteTaskService.GetClaimNoteData(ClaimantNoteId);
                
            Attachments = await _noteTaskService.GetClaimNoteAttachments(_claimSetViewModel.ClaimSetId, ClaimantNoteId);
        
            // Setup the remind caseworkers
            foreach (var caseWorker in Caseworkers?
                .Where(w => w.Products?.Any(a => a.CarrierProductId == ClaimNoteData?.CarrierProductId) == true) 
                     ?? Enumerable.Empty<Business.Models.BusinessModels.CaseworkerModels.Caseworker>())
            {
                // Only caseworkers with a product matching the note's CarrierProductId are listed,
                // and a null Caseworkers or Products yields none. Selected is true when the note
                // already reminds that caseworker, false when it does not, and null if no note
                // data came back; Save sends only entries that are exactly true.
                RemindCaseWorkers.Add(new RemindCaseWorkerSelected
                {
                    CaseWorkerId = caseWorker.CaseworkerId,
                    LastNameFirst = caseWorker.LastNameFirst,
                    Selected = ClaimNoteData?.RemindCaseWorker.Any(a => a.CaseWorkerId == caseWorker.CaseworkerId)
                });
            }

            IsLoading = false;
            // IsLoaded stays false when the service returned no note, even though loading has
            // finished.
            IsLoaded = ClaimNoteData != null;
            OnChange?.Invoke();
        }
    }

    /// <summary>
    /// Hides the window but keeps ClaimNoteData and the id, so OpenNote can show the same edits
    /// without a reload.
    /// </summary>
    public void MinimizeNote()
    {
        WindowIsVisible = false;
        IsMinimized = true;
        OnChange?.Invoke();
    }

    /// <summary>
    /// Unlike MinimizeNote, this drops the data and zeroes the id, so a later parameterless
    /// LoadAsync does nothing until a new id is given.
    /// </summary>
    public void CloseNote()
    {
        ClaimNoteData = null;
        IsMinimized = false;
        WindowIsVisible = false;
        ClaimantNoteId = 0;
        OnChange?.Invoke();
    }

    public void OpenNote()
    {
        WindowIsVisible = true;
        IsMinimized = false;
        OnChange?.Invoke();
    }

    /// <summary>
    /// On success the note is closed before OnSave is awaited, so the callback sees the window
    /// already reset. On failure the note stays open and OnSave is not called.
    /// </summary>
    public async Task ExpireTask()
    {
         var response = await _noteTaskService.ExpireTask(ClaimantNoteId, _claimSetViewModel.ClaimSetId);
         
        if (!response.Successful)
        {
            _notification.Show(response.Message ?? "Error expiring task, please try again later.", "error");
            return;
        }

        _notification.Show(response.Message ?? "Task has been marked for expiration.", "success");
        CloseNote();
        await OnSave!();
    }
    
    /// <summary>
    /// Delete is passed as the confirm callback, so nothing is removed unless the user confirms in
    /// the prompt.
    /// </summary>
    public void PromptDelete()
    {
        _prompt.Show("Delete Note", "Are you sure you would like to delete this note?", Delete);
    }

    public async Task Delete()
    {
        if (ClaimNoteData == null || _claimSetViewModel.ClaimSetId == 0)
        {
            return;
        }
        
        var response = await _noteTaskService.DeleteNote(ClaimNoteData, _claimSetViewModel.ClaimSetId);


        if (response.Successful)
        {
            _notification.Show(new NotificationModel()
            {
                Text = "Note deleted successfully.",
                ThemeColor = "success"
            });
            // CloseNote runs before OnDelete, so the owner refreshes with this window already
            // cleared.
            CloseNote();
            await OnDelete!();
        }
    }

    /// <summary>
    /// Copies the edited ClaimNoteData into a fresh ClaimSetNote request, split into note fields, a
    /// minimal task part and a reminder part, instead of sending the loaded result itself.
    /// </summary>
    public async Task Save()
    {
        if (ClaimNoteData == null || _claimSetViewModel.ClaimSetId == 0)
        {
            return;
        }

        var remindCaseWorkers = new List<Business.Models.RequestModels.Examiner.ClaimSet.RemindCaseWorker>();

        // Example: three listed caseworkers with Selected set to true, null and false produce one
        // RemindCaseWorker entry.
        foreach (var selCaseWorker in RemindCaseWorkers.Where(w => w.Selected == true))
        {
            var caseWorker = new Business.Models.RequestModels.Examiner.ClaimSet.RemindCaseWorker
            {
                CaseWorkerId = selCaseWorker.CaseWorkerId
            };
            
            remindCaseWorkers.Add(caseWorker);
        }

        var claimSetNote = new Business.Models.RequestModels.Examiner.ClaimSet.ClaimSetNote()
        {
            ClaimantNoteId = ClaimNoteData.ClaimantNoteId,
            ClaimantNoteTypeId = ClaimNoteData.ClaimantNoteTypeId,
            PriorityId = ClaimNoteData.PriorityId,
            Note = ClaimNoteData.NewNote,
            DocumentTracking = ClaimNoteData.DocumentTracking,
            ClaimantTask = new Business.Models.RequestModels.Examiner.ClaimSet.ClaimantTaskMinimal()
            {
                Reviewed = ClaimNoteData.Reviewed,
                TaskStatusId = ClaimNoteData.TaskStatusId,
                ExpirationDate = ClaimNoteData.ExpirationDate
            },
            Reminder = new Business.Models.RequestModels.Examiner.ClaimSet.Reminder()
            {
                Remind = ClaimNoteData.Remind,
                RemindDate = ClaimNoteData.RemindDate,
                RemindComplete = ClaimNoteData.RemindComplete,
                RemindCaseworkerId = ClaimNoteData.RemindCaseworkerId,
                RemindCompleteDateTime = ClaimNoteData.RemindCompleteDateTime,
                RemindCreator = ClaimNoteData.RemindCreator,
                RemindDismissed = ClaimNoteData.ReminderIsDismissed,
                RemindCaseWorkers = remindCaseWorkers
                
            }
        };
        
        // On failure ClaimNoteData is kept and the window stays open, so the user's edits survive
        // for another attempt.
        var response = await _noteTaskService.UpdateNote(claimSetNote, _claimSetViewModel.ClaimSetId, ClaimNoteData.ClaimantCarrierProductId);

        if (response.Successful)
        {
            _notification.Show(new NotificationModel()
            {
                Text = "Note updated successfully.",
                ThemeColor = "success" 
            });
            
            CloseNote();
        
            await OnSave!();
        }
        else
        {
            _notification.Show(new NotificationModel()
            {
                Text = "Error updating note.",
                ThemeColor = "error"
            });
        }
    }
    
    /// <summary>
    /// Returns early without data because HashedClaimantCarrierProductId would dereference a null
    /// ClaimNoteData.
    /// </summary>
    public async Task DeleteFile(Attachment attachment)
    {
        if (ClaimNoteData == null)
        {
            return;
        }
        
        var client = _clientFactory.CreateClient(HttpClientNames.Authorized);

        var hashedAttachmentId = _hashids.Encode(attachment.AttachmentId);
        
        // This route puts the hashed carrier product id in the claim slot, as the upload route does.
        var response = await client.DeleteAsync($"Document/Claim/{HashedClaimantCarrierProductId}/Note/{HashedClaimantNoteId}/File/{hashedAttachmentId}");
        
        if (response.IsSuccessStatusCode)
        {
            _notification.Show(new NotificationModel()
            {
                Text = "Attachment deleted.",
                ThemeColor = "success"
            });
        }
        else
        {
            _notification.Show(new NotificationModel()
            {
                Text = "Error deleting attachment.",
                ThemeColor = "error"
            });
        }
        
        // The list is refetched whether or not the delete succeeded, so the view matches the
        // server either way before OnChange re-renders it.
        Attachments = await _noteTaskService.GetClaimNoteAttachments(_claimSetViewModel.ClaimSetId, ClaimantNoteId);
        
        OnChange?.Invoke();
    }
    
    public async Task DownloadFile(Attachment attachment)
    {
        // Get the file from the API then make the JS call to download it
        var client = _clientFactory.CreateClient(HttpClientNames.Authorized);

        var hashedAttachmentId = _hashids.Encode(attachment.AttachmentId);
        
        // The download route needs only the hashed attachment id, unlike the note-scoped delete
        // route.
        var response = await client.GetAsync($"Document/Attachment/{hashedAttachmentId}");
        
        if (response.IsSuccessStatusCode)
        {
            // The whole file is read into memory and handed to JavaScript as one base64 string.
            var fileBytes = await response.Content.ReadAsByteArrayAsync();
            
            MediaTypeHeaderValue contentType = response.Content.Headers.ContentType!;

            
            var fileName = attachment.Name;
            
            // If it exists, use the file name from the content headers
            if (response.Content.Headers.TryGetValues("filename", out var values))
            {
                // When the header carries several values, only the first is used.
                fileName = values.First();
            }
            
            await _jsRuntime.InvokeVoidAsync("downloadFromByteArray", new
            {
                ByteArray = Convert.ToBase64String(fileBytes),
                FileName = fileName,
                ContentType = contentType
            });
        }
        else
        {
            _notification.Show(new NotificationModel()
            {
                Text = "Error downloading attachment.",
                ThemeColor = "error"
            });
        }
    }

    public void Dispose()
    {
        // Dropping the handler means that load or delete calls still running after disposal raise
        // no re-render.
        OnChange = null;
        ClaimNoteData = null;
        Attachments = null;
        RemindCaseWorkers.Clear();
    }
}
