/*
 * Backs a form-letter screen by loading the letters available for a task, then one letter's
 * details, tracking items, policy numbers and recipients for a claim set. After each state change
 * it raises OnChange so the view can re-render. The letter details path must run before
 * GetTemplateReplacementValues, GetClaimantRecipients or ToggleClaimantRecipient have data to work
 * on. Those methods read the FormLetter and Recipients that it fills. Clear resets most of that
 * state, and PreviewLetter asks the service for rendered PDF bytes.
 */
using FastTrack.Seriate.Database.Primary.Tables.Document;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.ClaimSetModels;
using Jaldalia.Business.Models.BusinessModels.InsuranceAgencies;
using Jaldalia.Business.Models.BusinessModels.Letter;
using Jaldalia.Business.Models.RequestModels.Examiner;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Models.ResponseModels.Examiner;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.Client.ViewModels;

/// <summary>
/// All collaborators arrive through the primary constructor and are copied into readonly fields, so
/// the instance holds no other dependencies.
/// </summary>
public class FormLetterViewModel(FormLetterService service, ClaimSetPersonService claimSetPersonService,
    ClaimSetService claimSetService, CarrierService carrierService, FtNotificationViewModel notificationViewModel, ILogger<FormLetterViewModel> logger) : IViewModel<IntParameter>
{
    /// <summary>
    /// Tracking defaults with this type id are treated as enclosures, and every other type id is
    /// treated as a tracking item.
    /// </summary>
    private const int EnclosuresDocumentTrackingTypeId = (int)DocumentTrackingTypeIds.Enclosure;

    private readonly ClaimSetService _claimSetService = claimSetService;
    private readonly CarrierService _carrierService = carrierService;
    private readonly FormLetterService _service = service;
    private readonly ClaimSetPersonService _claimSetPersonService = claimSetPersonService;
    private readonly FtNotificationViewModel _notificationViewModel = notificationViewModel;
    private readonly ILogger<FormLetterViewModel> _logger = logger;

    /// <summary>
    /// The Id is passed to the service as the task id. IsLoaded ends false when the response or its
    /// Letters is null.
    /// </summary>
    public async Task LoadAsync(IntParameter parameter)
    {
        IsLoading = true;

        // When TriggerOnChanged is set, listeners are notified twice: once so a loading state can
        // show, and once after the result is stored.
        if (parameter.TriggerOnChanged)
        {
            ViewModelHasChanged();
        }

        var response = await _service.GetTaskFormLettersAsync(parameter.Id);
        FormLetterDictionary = response?.Letters;

        IsLoading = false;
        IsLoaded = FormLetterDictionary != null;

        if (parameter.TriggerOnChanged)
        {
            ViewModelHasChanged();
        }
    }

    /// <summary>
    /// regionKey is forwarded as the claim set id. Any other region shows an error and returns a
    /// completed task without touching existing state.
    /// </summary>
    public Task LoadFormLetterDetailsAsync(int businessRegion, int regionKey, int formLetterId)
    {
        // For now we will only allow instantiation of Form Letters while in the Claim Set
        if (businessRegion != BusinessRegion.ClaimSet)
        {
            _notificationViewModel.Show($"The FormLetter can only be loaded in the Claim Set Business Region.", "error");
            return Task.CompletedTask;
        }

        return LoadFormLetterDetailsAsync(formLetterId, regionKey);
    }

    private async Task LoadFormLetterDetailsAsync(int formLetterId, int claimSetId)
    {
        IsLoading = true;

        // Clear Recipients on it's own because the LoadFormLetterDetailsAsync method is often called at the page level
        // and would cause any recipients already added to the Request Object to be lost
        Recipients.Clear();
        RecipientNames.Clear();
        // Notifies right away so the view drops recipients from any previously loaded letter
        // before the awaits below.
        ViewModelHasChanged();

        FormLetter = await _service.GetFormLetterDetailsAsync(formLetterId);

        if (FormLetter == null)
        {
            _notificationViewModel.Show("Unable to load selected letter.", "error");
            // IsLoading is reset on this early exit so the view does not stay in a loading state.
            IsLoading = false;
            return;
        }

        if (FormLetter?.LifeWaiverTaskId.IsValidId() == true)
        {
            // A null result becomes an empty list, and ToList materializes it once because it is
            // filtered four times below.
            var trackingDefaults = (await _carrierService.GetTaskTrackingDefaultsAsync(FormLetter.LifeWaiverTaskId))?.ToList() ?? [];
            // Checked items sort ahead of unchecked ones, then by DisplayOrder. For example, A
            // (checked, order 5) and B (unchecked, order 1) come out as A, B.
            TrackingItems = [.. trackingDefaults
                .Where((x) => x.DocumentTrackingTypeId != EnclosuresDocumentTrackingTypeId)
                .OrderBy((o) => o.IsChecked == true ? 0 : 1)
                .ThenBy((o) => o.DisplayOrder)];

            Enclosures = [.. trackingDefaults
                .Where((x) => x.DocumentTrackingTypeId == EnclosuresDocumentTrackingTypeId)
                .OrderBy((o) => o.IsChecked == true ? 0 : 1)
                .ThenBy((o) => o.DisplayOrder)];

            // The sets are cleared first so selections from a previously loaded letter do not
            // carry over. They are then seeded with the ids of defaults that are checked by
            // default.
            SelectedInsuranceAgencyDocumentTrackingDefaultIds.Clear();
            foreach (var trackingDefault in trackingDefaults.Where(
                w => w.IsChecked == true &&
                     w.DocumentTrackingTypeId != EnclosuresDocumentTrackingTypeId)
            )
            {
                SelectedInsuranceAgencyDocumentTrackingDefaultIds.Add(trackingDefault.InsuranceAgencyDocumentTrackingDefaultId);
            }

            SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures.Clear();
            foreach (var trackingDefault in trackingDefaults.Where(
                w => w.IsChecked == true &&
                     w.DocumentTrackingTypeId == EnclosuresDocumentTrackingTypeId)
            )
            {
                SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures.Add(trackingDefault.InsuranceAgencyDocumentTrackingDefaultId);
            }
        }

        PolicyNumbers = await _claimSetService.GetPolicyNumbers(claimSetId);

        Contacts = (await _claimSetPersonService.GetContacts(claimSetId))?.ToList() ?? [];

        // An empty contact list only warns, because each claimant still gets a beneficiary
        // recipient below.
        if (Contacts.Count == 0)
        {
            _notificationViewModel.Show("There are no contacts for this claim.", "warning");
        }

        // Get the list of Claimants
        LetterRecipients = GetLetterRecipients(await _claimSetService.GetClaimantsAsync(claimSetId));

        // Build the Recipients List from the list of claimants
        if (LetterRecipients.Count == 0)
        {
            _notificationViewModel.Show("There are no claimants for this claim.", "error");
            IsLoading = false;
            return;
        }

        // Each claimant gets one "Beneficiary" entry plus one entry per contact. All of them carry
        // the claimant's ClaimantCarrierProductId, which is how GetClaimantRecipients and
        // ToggleClaimantRecipient group them.
        foreach (var letterRecipient in LetterRecipients)
        {
            // Add the bene
            var bene = new FormLetterRecipient
            (
                letterRecipient.ClaimantCarrierProductId,
                "Beneficiary",
                letterRecipient.PersonId,
                letterRecipient.HasAddress,
                1
            );
           
            _logger.LogInformation("Bene: {Bene}", bene);
            Recipients.Add(bene);

            // Add the contact persons
            var contactPersons = Contacts.Select((s) => new FormLetterRecipient
                (
                    letterRecipient.ClaimantCarrierProductId,
                    s.Person?.Name ?? "",
                    s.PersonId,
                    s.Person?.Address?.Completed ?? false,
                    0
                )).ToList();

            // The IsEnabled guard skips the per-contact loop entirely when information logging is
            // off.
            if (_logger.IsEnabled(LogLevel.Information))
            {
                foreach (var formLetterRecipient in contactPersons)
                {
                    _logger.LogInformation("{FormLetterRecipient}", formLetterRecipient);
                }
            }

            var filteredContactPersons = contactPersons
                .Where(f => 
                    !Recipients.Any(
                        r => 
                            f.RecipientPersonId == r.RecipientPersonId && !ReferenceEquals(r, bene)))
                .ToList()
                .OrderBy((o) => o.RecipientName)
                .ThenBy((b) => b.RecipientPersonId);
            
            RecipientNames.AddRange(filteredContactPersons.Select((r) => r.RecipientName));
            Recipients.AddRange(contactPersons);
        }
        // One "Beneficiary" name is appended after the loop, however many claimants there are.
        RecipientNames.Add("Beneficiary");

        IsLoading = false;

        // However for the Life Waiver Letter (LifeWaiverTaskId == 586) this is an acceptable use case so
        // we erase them all
        if (FormLetter?.LifeWaiverTaskId == 586)
        {
            Recipients.Clear();
            IsLoaded = true;
            ViewModelHasChanged();
            return;
        }

        // At this point at least one claimant was found, so Recipients holds at least one
        // beneficiary entry.
        IsLoaded = FormLetter != null && Recipients.Any();
        ViewModelHasChanged();
    }

    /// <summary>
    /// Builds one recipient per person, then one extra per additional ClaimantCarrierProductId for
    /// that person. For example, person 7 with ids 10 and 11 and person 8 with id 12 yield [7/10,
    /// 8/12, 7/11]. Null or empty input returns an empty list.
    /// </summary>
    private static IList<ClaimSetLetterRecipient> GetLetterRecipients(IEnumerable<IClaimantDisplay>? claimantDetails)
    {
        var result = new List<ClaimSetLetterRecipient>();
        var tempLetterRecipients = new Dictionary<int, HashSet<int>>();
        // Materialized once because it is enumerated again for each distinct person.
        claimantDetails = claimantDetails?.ToList() ?? [];
        if (!claimantDetails.Any()) return result;

        var distinctPersonIds = claimantDetails.Select(x => x.PersonId).Distinct();

        // The loop gets the person level information for the letter recipient
        // such as firstname,lastname and address
        // ClaimantCarrierProductId happens to be set in this set of information
        foreach (var personId in distinctPersonIds)
        {
            var letterRecipient = new ClaimSetLetterRecipient();
            // Keys cannot collide here because the person ids are already distinct. The HashSet
            // drops a ClaimantCarrierProductId that repeats for the same person.
            tempLetterRecipients.Add(personId, []);
            // This ClaimantCarrierProductId is only relevant because we need a reference for the person later
            // in the next loop
            foreach (var ccp in claimantDetails.Where(y => y.PersonId == personId))
            {
                if (letterRecipient.PersonId <= 0)
                {
                    letterRecipient.PersonId = personId;
                }
                // Names take the first non-blank value among that person's rows.
                if (string.IsNullOrWhiteSpace(letterRecipient.ClaimantLastName))
                {
                    letterRecipient.ClaimantLastName = ccp.LastName;
                }
                if (string.IsNullOrWhiteSpace(letterRecipient.ClaimantFirstName))
                {
                    letterRecipient.ClaimantFirstName = ccp.FirstName;
                }
                tempLetterRecipients[personId].Add(ccp.ClaimantCarrierProductId);
                if (letterRecipient.ClaimantCarrierProductId <= 0)
                {
                    letterRecipient.ClaimantCarrierProductId = ccp.ClaimantCarrierProductId;
                }
                // HasAddress is overwritten on every row, so the last row for the person decides
                // it.
                letterRecipient.HasAddress = ccp.Address?.Completed ?? false;
            }

            result.Add(letterRecipient);
        }

        // Go through the temp record to add additional ccp ids
        foreach (KeyValuePair<int, HashSet<int>> kvp in tempLetterRecipients)
        {
            // A person with a single id already has their only record, so only sets with more than
            // one id need extra records.
            if (kvp.Value.Count > 1)
            {
                // We have multiple CCP Ids to update
                var claimSetLetter = result.FirstOrDefault(x => x.PersonId == kvp.Key);
                if (claimSetLetter is null)
                {
                    continue;
                }
                foreach (var ccpId in kvp.Value)
                {
                    // Skips the id already used on the first record and copies the person details
                    // into a new record for each remaining id.
                    if (claimSetLetter.ClaimantCarrierProductId != ccpId)
                    {
                        ClaimSetLetterRecipient newRecord = new()
                        {
                            PersonId = kvp.Key,
                            ClaimantCarrierProductId = ccpId,
                            ClaimantFirstName = claimSetLetter.ClaimantFirstName,
                            ClaimantLastName = claimSetLetter.ClaimantLastName,
                            HasAddress = claimSetLetter.HasAddress
                        };

                        result.Add(newRecord);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// OnChange holds a single Action, and when it is null the notification is a no-op.
    /// </summary>
    private void ViewModelHasChanged()
    {
        _logger.LogDebug("Executing ViewModelHasChanged");
        OnChange?.Invoke();
    }

    /// <summary>
    /// Returns an empty list when no letter is loaded. Otherwise it walks every layout's fields in
    /// order, together with the child fields chosen by each value.
    /// </summary>
    public List<TemplateReplacementValue> GetTemplateReplacementValues()
    {
        List<TemplateReplacementValue> templateReplacementValues = [];

        if (FormLetter == null)
        {
            return templateReplacementValues;
        }

        var inputFields = FormLetter.Layouts.SelectMany((s) => s.Fields);

        foreach (var formLetterInputField in inputFields)
        {
            AddTemplateReplacementValuesRecursive(templateReplacementValues, formLetterInputField);
        }

        return templateReplacementValues;
    }

    // Helper method for recursive processing
    private void AddTemplateReplacementValuesRecursive(
        ICollection<TemplateReplacementValue> templateReplacements,
        FormLetterInputField? field
    )
    {
        // Calculate the value from the Get method passing in -1 for the SelectionIndex,
        // that way we check all options if the value is a dropdown
        var replacementValue = field?.GetValue(-1) ?? string.Empty;

        // IDs must be unique in the result. A repeat is logged and skipped along with its
        // children, so the first occurrence wins.
        if (templateReplacements.FirstOrDefault((tr) => tr.TemplateReplacementId == field?.TemplateReplacementId) is not null)
        {
            _logger.LogError("A TemplateReplacement with the ID {TemplateReplacementId} already exists in the list.", field?.TemplateReplacementId);
            return;
        }

        // Add the current template replacement value
        templateReplacements.Add(new(field!.TemplateReplacementId, field.ReplacementKey, replacementValue));

        // If the current replacement value is empty or there are no children, return early
        if (replacementValue == string.Empty || field.Children.Count <= 0) return;

        // If the replacementValue is not in children no need to progress
        if (!field.Children.TryGetValue(replacementValue, out IEnumerable<FormLetterInputField>? values)) return;

        foreach (var value in values)
        {
            AddTemplateReplacementValuesRecursive(templateReplacements, value);
        }
    }

    public FormLetter? FormLetter { get; set; }
    public byte[]? PdfBytes { get; private set; }
    public bool PdfRendering { get; private set; }
    /// <summary>
    /// Properties initialized with null! stay null until LoadFormLetterDetailsAsync assigns them.
    /// </summary>
    public IList<ClaimSetLetterRecipient> LetterRecipients { get; private set; } = null!;
    private IList<ClaimSetPerson> Contacts { get; set; } = null!;
    public List<FormLetterRecipient> Recipients { get; private set; } = [];
    public List<string> RecipientNames { get; private set; } = [];
    public IEnumerable<InsuranceAgencyDocumentTrackingDefault> TrackingItems { get; private set; } = null!;
    public IEnumerable<InsuranceAgencyDocumentTrackingDefault> Enclosures { get; private set; } = null!;
    public List<string> PolicyNumbers { get; private set; } = null!;
    public Dictionary<int, string>? FormLetterDictionary { get; set; }
    public Action? OnChange { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }
    /// <summary>
    /// Requires every layout to be valid and at least one to be selected. A letter with no layouts
    /// is therefore invalid, because Any is false even though All is true.
    /// </summary>
    public bool IsValid => FormLetter?.Layouts.All((a) => a.IsValid()) == true && FormLetter?.Layouts.Any((a) => a.IsSelected) == true;
    public HashSet<int> SelectedInsuranceAgencyDocumentTrackingDefaultIds { get; private set; } = [];
    public HashSet<int> SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures { get; private set; } = [];

    /// <summary>
    /// A null parentIsEnabled counts as disabled. Enabled can stay true or become false here, but
    /// never turns from false to true. For example, an entry without an address ends disabled even
    /// when its parent is enabled.
    /// </summary>
    public void ToggleClaimantRecipient(bool? parentIsEnabled, int claimantCarrierProductId)
    {
        // Find all the children of a parent, then set them as enabled if the parent is enabled...
        // and if the specific child has addresses and was originally enabled
        foreach (var recipient in Recipients.Where((w) => w.ClaimantCarrierProductId == claimantCarrierProductId))
        {
            recipient.CanEdit = parentIsEnabled ?? false;
            recipient.Enabled = (parentIsEnabled ?? false) && (recipient is { Enabled: true, HasAddress: true });
        }

        ViewModelHasChanged();
    }

    /// <summary>
    /// Orders by SortOrder first, then by name, then by person id so entries that share a name keep
    /// a stable order.
    /// </summary>
    public IEnumerable<FormLetterRecipient> GetClaimantRecipients(int claimantCarrierProductId)
    {
        return Recipients
            .Where((w) => w.ClaimantCarrierProductId == claimantCarrierProductId)
            .OrderBy((o) => o.SortOrder)
            .ThenBy((o) => o.RecipientName)
            .ThenBy((b) => b.RecipientPersonId);
    }

    /// <summary>
    /// Enumerables are reset to empty collections while Contacts and LetterRecipients go back to
    /// null. FormLetterDictionary, PolicyNumbers, IsLoaded and IsLoading keep their values.
    /// </summary>
    public void Clear()
    {
        FormLetter = null;

        Contacts = null!;
        LetterRecipients = null!;

        TrackingItems = [];
        Enclosures = [];
        Recipients = [];
        RecipientNames = [];

        SelectedInsuranceAgencyDocumentTrackingDefaultIds = [];
        SelectedInsuranceAgencyDocumentTrackingDefaultIdsEnclosures = [];

        PdfBytes = null;

        ViewModelHasChanged();
    }

    /// <summary>
    /// PdfRendering is raised and announced before the await so the view can show rendering
    /// progress. A second notification after the await lets the view pick up PdfBytes.
    /// </summary>
    public async Task PreviewLetter(CreateFormLetterRequest requestObject)
    {
        PdfRendering = true;

        ViewModelHasChanged();

        PdfBytes = await _service.GetPreviewRenderedPdfBytes(requestObject);

        PdfRendering = false;

        ViewModelHasChanged();
    }
}
