/*
 * Drives a popup for queueing a task from a manual letter. OpenPopup runs LoadAsync, which stores
 * the ids in private fields, clears the tracking lists and calls LoadDetails. LoadDetails fetches
 * the letter, narrows the task types, preselects the letter's default task and builds the
 * recipient list. TaskIdSelected fetches default tracking items for a task. CreateTask reads the
 * stored ids, chosen task, tracking items and checked recipients to post the request, so a load
 * must come first. Each state change raises OnChange so the interface can re-render.
 */
using Microsoft.AspNetCore.Components.Web;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Models;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.ExaminerModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Hashids = HashidsNet.IHashids;

namespace Jaldalia.Business.Global.Client.ViewModels;
/// <summary>
/// The <see cref="IViewModel{TParam}"/> implementation for creating a task from a manual letter.
/// </summary>
public class CreateTaskFromManualLetterViewModel : IViewModel<CreateManualLetterInitParams>
{
    private readonly IHttpClientFactory _clientFactory;
    private readonly IFtNotification _notification;
    private readonly ClaimSetPersonService _claimSetPersonService;
    private readonly ClaimSetService _claimSetService;
    private readonly CarrierInformationViewModel _carrierInformationViewModel;
    /// <summary>
    /// Awaited wherever ids must be encoded; its result turns the claimant, letter and claimant
    /// carrier product ids into the encoded segments of the API paths.
    /// </summary>
    private readonly Task<Hashids> _hashidsTask;
    private readonly ClaimSetViewModel _claimSetViewModel;
    private readonly ILogger<CreateTaskFromManualLetterViewModel> _logger;

    /// <summary>
    /// The <see cref="InsuranceAgencyLifeWaiverTask"/> items available for a manual letter task.
    /// </summary>
    public IEnumerable<InsuranceAgencyLifeWaiverTask> TaskTypes { get; set; }

    /// <summary>
    /// A <see cref="List{T}"/> of the <see cref="LifeWaiverLetterTaskDocumentTracking"/> items to be tracked.
    /// </summary>
    public IEnumerable<LifeWaiverLetterTaskDocumentTracking> TrackingItems { get; set; }

    /// <summary>
    /// The <see cref="InsuranceAgencyDocumentTrackingDefault"/> items to be displayed.
    /// </summary>
    public IEnumerable<InsuranceAgencyDocumentTrackingDefault> DefaultTrackingItems { get; set; }

    /// <summary>
    /// The <see cref="ClaimSetPerson"/> letter recipients.
    /// </summary>
    public IEnumerable<ClaimSetPerson> LetterRecipients { get; set; }

    /// <summary>
    /// Claimant CarrierProduct Id.
    /// </summary>
    public int? ClaimantCarrierProductId { get; set; }

    /// <summary>
    /// The RadioGroup Value.
    /// </summary>
    public int TaskSelectedValue { get; set; }

    /// <summary>
    /// An Action to perform when ViewModel is changed.
    /// </summary>
    public Action OnChange { get; set; }

    /// <summary>
    /// Loaded Status about whether the ViewModel is currently loaded.
    /// Used on the Interface to determine if the loading should be
    /// displayed. True means ViewModel is loaded.
    /// </summary>
    public bool IsLoaded { get; internal set; }

    /// <summary>
    /// Loading Status about whether the ViewModel is currently loading.
    /// Used on the Interface to determine if the loading should be
    /// displayed. True means ViewModel is loading.
    /// </summary>
    public bool IsLoading { get; internal set; }

    /// <summary>
    /// Visible.
    /// </summary>
    public bool Visible { get; set; }

    /// <summary>
    /// The LifeWaiver Task Selected Id.
    /// </summary>
    private int _lifeWaiverTaskId;

    /// <summary>
    /// The CarrierProduct Id.
    /// </summary>
    private int _carrierProductId;

    /// <summary>
    /// The LifeWaiver Letter Id.
    /// </summary>
    private int _letterId;

    /// <summary>
    /// The Claimant CarrierProduct Id.
    /// </summary>
    private int _claimantCarrierProductId;

    /// <summary>
    /// The Claimant Id.
    /// </summary>
    private int _claimantId;

    /// <summary>
    /// Creates a new instance of the view model.
    /// </summary>
    public CreateTaskFromManualLetterViewModel(
        ILogger<CreateTaskFromManualLetterViewModel> logger,
        IHttpClientFactory clientFactory,
        IFtNotification notification,
        ClaimSetPersonService claimSetPersonService,
        ClaimSetService claimSetService,
        CarrierInformationViewModel carrierInformationViewModel,
        Task<Hashids> hashidsTask,
        ClaimSetViewModel claimSetViewModel)
    {
        _clientFactory = clientFactory;
        _notification = notification;
        _claimSetPersonService = claimSetPersonService;
        _claimSetService = claimSetService;
        _carrierInformationViewModel = carrierInformationViewModel;
        _hashidsTask = hashidsTask;
        _claimSetViewModel = claimSetViewModel;
        _logger = logger;
    }

    /// <inheritdoc/>
    public async Task LoadAsync(CreateManualLetterInitParams param)
    {
        // Raising OnChange before the load lets the interface show its loading state while
        // LoadDetails awaits the API calls.
        IsLoading = true;
        OnChange?.Invoke();

        // Kept in fields because LoadDetails, TaskIdSelected and CreateTask read them later
        // instead of taking them as arguments.
        _letterId = param.LetterId;
        _carrierProductId = param.CarrierProductId;
        _claimantCarrierProductId = param.ClaimantCarrierProductId;
        _claimantId = param.ClaimantId;
        // Clearing first matters: TaskIdSelected returns early when TrackingItems is non-empty, so
        // items left from a previous letter would stop the next task's defaults from loading.
        TrackingItems = [];
        DefaultTrackingItems = [];
        await LoadDetails();

        IsLoading = false;
        IsLoaded = true;
        OnChange?.Invoke();
    }

    public async Task OpenPopup(
        int letterId,
        int carrierProductId,
        int claimantCarrierProductId,
        int claimantId)
    {
        await LoadAsync(new CreateManualLetterInitParams
        (
            letterId,
            carrierProductId,
            claimantCarrierProductId,
            claimantId
        ));

        // Set only after the await, so the popup opens with this letter's data already loaded.
        Visible = true;
        OnChange?.Invoke();
    }

    private async Task LoadDetails()
    {
        var httpClient = _clientFactory.CreateClient(HttpClientNames.Authorized);
        // Null when the carrier information has no tasks; otherwise a deferred filter to tasks of
        // this carrier product flagged for manual letters, evaluated each time TaskTypes is
        // enumerated.
        TaskTypes = _carrierInformationViewModel.Tasks?.Where(w => w.CarrierProductId == _carrierProductId && w.AllowForManualLetterTask);

        // Encode Id's
        var hashids = await _hashidsTask;
        string claimantIdEncoded = hashids.Encode(_claimantId);
        string letterIdEncoded = hashids.Encode(_letterId);

        var queueSource = await httpClient
            .GetFromApiAsync<LifeWaiverLetter>
            (
                $"Examiner/Claimant/{claimantIdEncoded}/ManualLetter/{letterIdEncoded}"
            );

        // The letter's own tracking items replace the empty list only when the call succeeds and
        // returns at least one; otherwise TrackingItems stays empty and the selected task's
        // defaults are used instead.
        if (queueSource.Successful)
        {
            if (queueSource.Result?.TrackingItems?.Any() == true)
            {
                TrackingItems = queueSource.Result.TrackingItems;
            }
        }

        // Falls back to -1 when the result or its DefaultTaskId is null; for example a letter with
        // DefaultTaskId 5 preselects task 5 and loads its defaults below, while -1 skips that
        // load.
        TaskSelectedValue = queueSource?.Result?.DefaultTaskId ?? -1;

        if (TaskSelectedValue > 0)
        {
            await TaskIdSelected(TaskSelectedValue);
        }

        // Recipients are rebuilt only when the claim set view model is loaded; otherwise
        // LetterRecipients keeps whatever value it already had.
        if (_claimSetViewModel.IsLoaded)
        {
            // We need both parties.
            IEnumerable<IClaimantDisplay> claimants = await _claimSetService.GetClaimantsAsync(_claimSetViewModel.ClaimSetId) ?? [];

            // Contacts are unchecked so no recipient starts out selected for the new letter.
            var currentContacts = _claimSetViewModel.ClaimSetContacts?.ToList() ?? [];
            foreach (var contact in currentContacts)
            {
                contact.IsChecked = false;
            }

            // Claimant rows for this claimant are reduced to one per PersonId and turned into
            // unchecked entries; Union then appends the current contacts, dropping any that
            // compare equal under ClaimSetPerson's equality.
            LetterRecipients = claimants
                .Where(f => f.ClaimantId == _claimantId)
                .DistinctBy(d => d.PersonId)
                .Select(s => new ClaimSetPerson
                {
                    ClaimSetId = _claimSetViewModel.ClaimSetId,
                    PersonId = s.PersonId,
                    Person = new Person
                    {
                        PersonId = s.PersonId,
                        FirstName = s.FirstName,
                        LastName = s.LastName
                    },
                    IsChecked = false
                })
                .Union(currentContacts)
                .ToList();
        }

        OnChange?.Invoke();
    }

    public async Task TaskIdSelected(int lifeWaiverTaskId)
    {
        _logger.LogDebug("TaskIdSelected({LifeWaiverTaskId})", lifeWaiverTaskId);

        // Stored before the early return, so CreateTask sends the last selected task even when no
        // defaults are fetched for it.
        _lifeWaiverTaskId = lifeWaiverTaskId;

        // Defaults are skipped for non-positive ids and when the letter already supplied tracking
        // items, because CreateTask sends the letter's items in that case.
        if (lifeWaiverTaskId <= 0 || TrackingItems?.Any() == true)
        {
            _logger.LogDebug(
                "lifeWaiverTaskId <= 0 == {Arg1} || TrackingItems?.Any() == true == {Arg2}, returning.",
                lifeWaiverTaskId <= 0, TrackingItems?.Any() == true
            );

            return;
        }

        // Encode Id's
        var hashids = await _hashidsTask;
        string claimantCarrierProductIdEncoded = hashids.Encode(_claimantCarrierProductId);
        var httpClient = _clientFactory.CreateClient(HttpClientNames.Authorized);

        // Reset before the request so a failed call leaves an empty list rather than the previous
        // task's defaults.
        DefaultTrackingItems = new List<InsuranceAgencyDocumentTrackingDefault>();

        var response = await httpClient.GetFromApiAsync<List<InsuranceAgencyDocumentTrackingDefault>>
        (
            $"/Examiner/Claim/{claimantCarrierProductIdEncoded}/TaskDefaultTrackingItems/{lifeWaiverTaskId}"
        );

        if (response.Successful
            && response.Result is not null
            && response.Result.Any())
        {
            // Sorted for display; items with DisplayOrder 3, 1, 2 come out as 1, 2, 3.
            DefaultTrackingItems = response.Result.OrderBy(a => a.DisplayOrder).ToList();
        }
        else
        {
            // An empty or null message falls back to fixed text, so the user always sees why no
            // defaults appeared.
            var warningMessage = string.IsNullOrEmpty(response?.Message)
            ? "No Default Tracking Items."
            : response.Message;

            _notification.Show(warningMessage, "error");
        }

        OnChange?.Invoke();
    }

    public async Task CreateTask()
    {
        var request = new ExaminerQueueLetterTaskRequest
        {
            LifeWaiverLetterId = _letterId,
            LifeWaiverTaskId = _lifeWaiverTaskId,
        };

        var httpClient = _clientFactory.CreateClient(HttpClientNames.Authorized);

        // The letter's own tracking items take priority; each is sent checked, with its tracking
        // name used as text, short text and label.
        if (TrackingItems?.Any() is true)
        {
            request.TrackingItems = TrackingItems.Select(s => new InsuranceAgencyDocumentTrackingDefault
            {
                CustomCarrierDocumentId = s.Attached ? 897634 : null,
                Text = s.TrackingName,
                ShortText = s.TrackingName,
                IsChecked = true,
                Label = s.TrackingName,
                InsuranceAgencyDocumentTrackingDefaultId = s.InsuranceAgencyDocumentTrackingDefaultId.Value
            }).ToList();
        }
        else
        {

            // Otherwise only the defaults the user checked are sent; a null IsChecked counts as
            // unchecked, and an empty list is sent when DefaultTrackingItems is null.
            request.TrackingItems = DefaultTrackingItems?.Where(
                a => a.IsChecked.GetValueOrDefault()).ToList()
                    ?? [];
        }

        // Only checked recipients are sent, identified by PersonId.
        request.RecipientPersonIds = [.. LetterRecipients.Where(
            a => a.IsChecked.GetValueOrDefault()).Select(
                a => a.PersonId)];

        // Encode Id's
        var hashids = await _hashidsTask;
        string claimantCarrierProductIdEncoded = hashids.Encode(_claimantCarrierProductId);

        var response = await httpClient.PostToApiAsync<ExaminerQueueLetterTaskRequest>
        (
            $"Examiner/Claim/{claimantCarrierProductIdEncoded}/QueueLetterTask",
            request
        );

        // On success the popup closes and its lists are cleared; on failure it stays open with the
        // user's selections so the request can be retried.
        if (response.Successful)
        {
            _notification.Show("Manual Letter Successfully Queued for Printing", "success");
            CloseWindow();
        }
        else
        {
            _notification.Show(response.Message ?? "Failed to Queue Items.", "error");
        }

        OnChange?.Invoke();
    }

    public void CloseWindow()
    {
        Visible = false;
        // Emptying the lists here, as in LoadAsync, keeps the next letter from inheriting this
        // one's tracking items.
        TrackingItems = [];
        DefaultTrackingItems = [];
        OnChange?.Invoke();
    }
}

/// <summary>
/// Create Manual Letter ViewModel Load Parameters.
/// </summary>
public class CreateManualLetterInitParams : ILoadParameters
{
    /// <summary>
    /// LifeWaiver Letter Id.
    /// </summary>
    public int LetterId { get; }

    /// <summary>
    /// CarrierProduct Id.
    /// </summary>
    public int CarrierProductId { get; }

    /// <summary>
    /// Claimant CarrierProduct Id.
    /// </summary>
    public int ClaimantCarrierProductId { get; }

    /// <summary>
    /// Claimant Id.
    /// </summary>
    public int ClaimantId { get; }

    public CreateManualLetterInitParams(
        int letterId,
        int carrierProductId,
        int claimantCarrierProductId,
        int claimantId
        )
    {
        // Only the four ids are set here; ForceReload and TriggerOnChanged stay false unless set
        // after construction.
        LetterId = letterId;
        CarrierProductId = carrierProductId;
        ClaimantCarrierProductId = claimantCarrierProductId;
        ClaimantId = claimantId;
    }

    /// <inheritdoc/>
    public bool ForceReload { get; set; }

    /// <inheritdoc/>
    public bool TriggerOnChanged { get; set; }
}
