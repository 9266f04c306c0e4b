/*
 * Models for claimant notes and the records attached to them, shaped for System.Text.Json. A
 * ClaimantNoteResult holds one note with its reminder, sharing and task fields. It also owns
 * nested objects: caller details in ClaimantNoteDetail, a list of document-tracking rows, reminder
 * recipients, and an optional ClaimantCall. Most JSON names are set explicitly and match the
 * property names. The exceptions are in DocumentTracking, and members marked JsonIgnore exist only
 * in memory.
 */
using System.Text.Json.Serialization;

/// <summary>
/// Simple label and value pair; the constructor is the only place both are set together, and
/// neither is checked for null.
/// </summary>
public class KeyValuePairForList
{
    public KeyValuePairForList(string label, string value)
    {
        Label = label;
        Value = value;
    }

    public string Label { get; set; }

    public string Value { get; set; }
}

/// <summary>
/// One claimant note as exchanged over JSON. The non-nullable ints ClaimantNoteId,
/// ClaimantCarrierProductId and CaseWorkerId read as 0 when the JSON omits them. The nullable
/// members stay null when omitted.
/// </summary>
public class ClaimantNoteResult
{
    [JsonPropertyName("ClaimantNoteId")] public int ClaimantNoteId { get; set; }

    [JsonPropertyName("ClaimantCarrierProductId")] public int ClaimantCarrierProductId { get; set; }

    [JsonPropertyName("CarrierProductId")] public int? CarrierProductId { get; set; }

    [JsonPropertyName("CarrierProductName")] public string? CarrierProductName { get; set; }

    [JsonPropertyName("ClaimantNoteTypeId")] public int? ClaimantNoteTypeId { get; set; }

    [JsonPropertyName("CaseWorkerId")] public int CaseWorkerId { get; set; }

    [JsonPropertyName("ClaimantLifeWaiverTaskId")]
    public int? ClaimantLifeWaiverTaskId { get; set; }

    [JsonPropertyName("LifeWaiverTaskId")] public int? LifeWaiverTaskId { get; set; }

    [JsonPropertyName("TaskStatusId")] public int? TaskStatusId { get; set; }

    [JsonPropertyName("Reviewed")] public bool? Reviewed { get; set; }

    [JsonPropertyName("ExpirationDate")] public DateTime? ExpirationDate { get; set; }

    [JsonPropertyName("Notes")] public string? Notes { get; set; }

    [JsonPropertyName("RemindCaseWorker")]
    public List<RemindCaseWorkerSelected>? RemindCaseWorker { get; set; }

    /// <summary>
    ///     Property 'Remind' has been renamed to 'HasReminder' to disambiguate with 'RemindComplete'.  'Remind' will always
    ///     equal 'HasReminder'.
    /// </summary>
    [JsonPropertyName("HasReminder")]
    public bool? HasReminder { get; set; }

    [JsonPropertyName("ReminderIsDismissed")]
    public bool? ReminderIsDismissed { get; set; }

    [JsonPropertyName("RemindDate")] public DateTime? RemindDate { get; set; }

    [JsonPropertyName("RemindCreator")] public bool? RemindCreator { get; set; }

    [JsonPropertyName("RemindCaseworkerId")]
    public int? RemindCaseworkerId { get; set; }

    /// <summary>
    ///     Property 'Remind' has been renamed to 'HasReminder' to disambiguate with 'RemindComplete'.  'Remind' will always
    ///     equal 'HasReminder'.
    /// </summary>
    [JsonIgnore]
    public bool? Remind
    {
        get => HasReminder;
        set => HasReminder = value;
    }

    [JsonPropertyName("RemindComplete")] public bool? RemindComplete { get; set; }

    [JsonPropertyName("RemindCompleteDateTime")]
    public DateTime? RemindCompleteDateTime { get; set; }

    [JsonPropertyName("IsQaComplete")] public bool? IsQaComplete { get; set; }

    /// <summary>
    /// Not nullable and not initialized, so it stays null unless the JSON supplies it or code
    /// assigns it.
    /// </summary>
    [JsonPropertyName("ClaimantNoteDetail")]
    public ClaimantNoteDetail ClaimantNoteDetail { get; set; }

    [JsonPropertyName("DocumentTracking")] public List<DocumentTracking>? DocumentTracking { get; set; }

    [JsonPropertyName("SharedWithVocationalSpecialist")]
    public bool? SharedWithVocationalSpecialist { get; set; }

    [JsonPropertyName("SharedWithCaseOwner")]
    public bool? SharedWithCaseOwner { get; set; }

    [JsonPropertyName("SharedWithBenefitsSpecialist")]
    public bool? SharedWithBenefitsSpecialist { get; set; }

    [JsonPropertyName("ServiceAdminSelected")]
    public bool? ServiceAdminSelected { get; set; }

    [JsonPropertyName("LifeWaiverTaskOptionId")]
    public int? LifeWaiverTaskOptionId { get; set; }

    [JsonPropertyName("PriorityId")] public int? PriorityId { get; set; }

    [JsonPropertyName("ClaimantCall")] public ClaimantCall? ClaimantCall { get; set; }

    /// <summary>
    /// Marked JsonIgnore, so this value never leaves the process in serialized form and is never
    /// filled by deserialization.
    /// </summary>
    [JsonIgnore] public string? NewNote { get; set; }
}

/// <summary>
/// Call record linked to a note by ClaimantNoteId. CallTypeId and IsCompleted are required value
/// types and default to 0 and false; the rest may be null.
/// </summary>
public class ClaimantCall
{
    [JsonPropertyName("ClaimantCallId")] public int ClaimantCallId { get; set; }

    [JsonPropertyName("ClaimantNoteId")] public int ClaimantNoteId { get; set; }

    [JsonPropertyName("CallTypeId")] public int CallTypeId { get; set; }

    [JsonPropertyName("Duration")] public int? Duration { get; set; }

    [JsonPropertyName("IsScheduled")] public bool? IsScheduled { get; set; }

    [JsonPropertyName("IsCompleted")] public bool IsCompleted { get; set; }

    [JsonPropertyName("CompletedDate")] public DateTime? CompletedDate { get; set; }

    [JsonPropertyName("ScheduledDate")] public DateTime? ScheduledDate { get; set; }

    [JsonPropertyName("ScheduledTime")] public string? ScheduledTime { get; set; }

    [JsonPropertyName("TimeOfDay")] public string? TimeOfDay { get; set; }

    [JsonPropertyName("ReferringNoteId")] public int? ReferringNoteId { get; set; }

    [JsonPropertyName("ClaimantCallResultId")]
    public int? ClaimantCallResultId { get; set; }

    [JsonPropertyName("Contact")] public string? Contact { get; set; }
}

public class ClaimantNoteDetail
{
    [JsonPropertyName("FirstName")] public string? FirstName { get; set; }

    [JsonPropertyName("LastName")] public string? LastName { get; set; }

    [JsonPropertyName("ContactPhone")] public string? ContactPhone { get; set; }

    [JsonPropertyName("AlternatePhone")] public string? AlternatePhone { get; set; }

    /// <summary>
    /// Joins the two names with one space and no null checks. First "X" with a null last name gives
    /// "X ", and both null give a single space.
    /// </summary>
    [JsonIgnore] public string FullName => FirstName + " " + LastName;
}

/// <summary>
/// Only two properties carry explicit JSON names: DocumentTrackId maps to "LWDocumentTrackId", and
/// InsuranceAgencyDocumentTrackingDefaultId to "InsuranceagencyDocumentTrackingDefaultId". The
/// other properties use their own names.
/// </summary>
public class DocumentTracking
{
    public string? DisplayName { get; set; }

    public string? LongDisplay { get; set; }

    [JsonPropertyName("LWDocumentTrackId")]
    public int DocumentTrackId { get; set; }

    public bool? Returned { get; set; }

    public bool? Incomplete { get; set; }

    public int DocumentTrackTypeId { get; set; }

    public int LifeWaiverTaskId { get; set; }

    public int? TaskDocumentId { get; set; }

    public int ClaimantLifeWaiverTaskId { get; set; }

    public int? CustomCarrierDocumentId { get; set; }

    [JsonPropertyName("InsuranceagencyDocumentTrackingDefaultId")]
    public int? InsuranceAgencyDocumentTrackingDefaultId { get; set; }

    /// <summary>
    /// Integer view of Incomplete, not of Returned. It reads 1 when Incomplete is true and 0 when
    /// it is false or null. Writing 1 sets Incomplete to true; any other number, such as 2, sets it
    /// to false. It is public, so it is serialized too. On input, whichever of the two keys is read
    /// last decides Incomplete.
    /// </summary>
    public int ReturnedState
    {
        get => Incomplete.GetValueOrDefault() ? 1 : 0;
        set => Incomplete = value == 1;
    }
}
