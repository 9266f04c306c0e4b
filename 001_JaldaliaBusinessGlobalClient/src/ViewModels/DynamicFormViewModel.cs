/*
 * Loads a dynamic form definition through DynamicFormService and keeps it as the current form, so
 * the UI can validate fields, apply show/hide and required rules between fields, and submit or
 * stamp the filled form. LoadAsync comes first: Form and DynamicFormId are the shared state, and
 * most other methods return early or empty while Form is null. Validating a field runs the state
 * modifiers whose source is that field. These recompute the targets' visibility and required
 * flags, re-validate fields further down the chain and report each changed layout through
 * NotifyLayoutStateHasChanged. Submission and stamping turn the form's fields into document values
 * through MapFormValuesToDocumentValues.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Document;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Models.ComponentModels;
using Jaldalia.Business.Models.ResponseModels;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class DynamicFormViewModel : IViewModel<LoadDynamicFormParameters>
{
    /// <summary>
    /// True only when the last LoadAsync ended with a non-null Form, so a form rejected for
    /// recursive modifiers reads as not loaded.
    /// </summary>
    public bool IsLoaded { get; protected set; }

    public bool IsLoading { get; protected set; }

    public bool ShowHiddenFields { get; set; }

    protected readonly DynamicFormService                 _service;
    protected readonly ILogger<DynamicFormViewModel>      _logger;
    protected readonly IFtNotification _notification;

    public DynamicFormViewModel(DynamicFormService service, ILogger<DynamicFormViewModel> logger, IFtNotification notification)
    {
        _service      = service;
        _logger       = logger;
        _notification = notification;

        IsLoaded              = false;
        IsLoading             = false;
    }

    /// <summary>
    /// Raised through ViewModelHasChanged after loads (when requested) and after each public field
    /// validation, so the view can re-render.
    /// </summary>
    public Action? OnChange { get; set; }

    /// <summary>
    /// Id of the form last requested; LoadAsync compares against it to skip refetching, and the
    /// value lookups send it to the service.
    /// </summary>
    public int? DynamicFormId { get; private set; }

    public DynamicForm? Form { get; set; }

    /// <summary>
    /// Receives the layout id of each field whose state a modifier recomputed.
    /// </summary>
    public Action<int>? NotifyLayoutStateHasChanged { get; set; }

    private void ViewModelHasChanged()
    {
        OnChange?.Invoke();
    }

    /// <summary>
    /// Clearing DynamicFormId makes the next LoadAsync fetch again even for the same id.
    /// </summary>
    public void Unload()
    {
        Form          = null;
        DynamicFormId = null;
        IsLoaded      = false;
    }

    public async Task LoadAsync(LoadDynamicFormParameters args)
    {
        // Fetches only for a valid id that differs from the current one or when ForceReload is
        // set; loading id 5 twice without ForceReload fetches once, and the second call only
        // resets the flags below.
        if(args.DynamicFormId.IsValidId() && (args.DynamicFormId != DynamicFormId || args.ForceReload))
        {
            // The old form is dropped before the await, so the first change notification lets the
            // view show a loading state instead of stale fields.
            Form = null;

            IsLoaded  = false;
            IsLoading = true;

            if(args.TriggerOnChanged)
            {
                ViewModelHasChanged();
            }

            DynamicFormId = args.DynamicFormId;
            Form          = await _service.GetDynamicFormAsync(DynamicFormId, args.ClaimantCarrierProductId, args.DocumentKeyId);

            // The exception escapes before the flags below are reset, so IsLoading remains true
            // and no closing notification is raised.
            if(Form is null)
            {
                throw new ApplicationException($"Unable to fetch DynamicForm by Id {DynamicFormId}");
            }

            // Combo-text fields with no entries get LowValue empty entries, e.g. LowValue 3 gives
            // three null entries; zero or a negative LowValue adds none.
            foreach(DynamicFormField field in Form.AllFields)
            {
                if("_combo-text".Equals(field.PartialView) && !field.Values.Any())
                {
                    _logger.LogDebug("Adding values");
                    for(var i = 0; i < field.LowValue; i++)
                    {
                        field.AddValue(null);
                    }
                }
            }

            // Stored on the form because submission and stamping read the key from Form, not from
            // the load arguments.
            Form.DocumentKeyId = args.DocumentKeyId;

            // A form whose modifiers form a loop is discarded, since validating a field would
            // otherwise follow the chain of targets indefinitely.
            if(StateModifierIsRecursive(Form.StateModifiers))
            {
                _notification.Show("This dynamic form is not configured properly, there is a recursive loop for the State Modifiers.", "error");
                Form = null;
            }
        }

        IsLoading = false;
        IsLoaded  = Form != null;

        if(args.TriggerOnChanged)
        {
            ViewModelHasChanged();
        }
    }

    /// <summary>
    /// Builds an adjacency map from source layout id to target layout ids, keeping duplicates, and
    /// runs a depth-first search from each source. For example, rules A→B and B→A report a cycle.
    /// The log line looks up the field whose layout id is the node where the search found the
    /// cycle; First throws if no field has it.
    /// </summary>
    public bool StateModifierIsRecursive(List<DynamicFormLayoutStateModifier> modifiers)
    {
        Dictionary<int, List<int>> graph = new();

        foreach(DynamicFormLayoutStateModifier modifier in modifiers)
        {
            if(!graph.ContainsKey(modifier.SourceDynamicFormLayoutId))
            {
                graph[modifier.SourceDynamicFormLayoutId] = new List<int>();
            }

            graph[modifier.SourceDynamicFormLayoutId].Add(modifier.TargetDynamicFormLayoutId);
        }

        HashSet<int> visited       = new();
        HashSet<int> recursionStack = new();

        foreach(int node in graph.Keys)
        {
            if(IsCyclicUtil(node, visited, recursionStack, graph))
            {
                _logger.LogError("Field {FieldLabel} is recursive for State Modifiers.", Form.AllFields.First(f => f.DynamicFormLayoutId == node).Label);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// visited marks nodes already explored, and recursionStack holds the current search path;
    /// reaching a neighbour that is still on the path means a back edge. With A→B→A: A is pushed, B
    /// is pushed by recursion, and B's neighbour A is found on the stack, so the result is true.
    /// </summary>
    private bool IsCyclicUtil(int node, ISet<int> visited, ISet<int> recursionStack, IReadOnlyDictionary<int, List<int>> graph)
    {
        if(!visited.Contains(node))
        {
            visited.Add(node);
            recursionStack.Add(node);

            if(graph.TryGetValue(node, out List<int>? neighbors))
            {
                foreach(var neighbor in neighbors)
                {
                    if(!visited.Contains(neighbor) && IsCyclicUtil(neighbor, visited, recursionStack, graph))
                    {
                        return true;
                    }
                    if(recursionStack.Contains(neighbor))
                    {
                        return true;
                    }
                }
            }
        }
        // Popping the node on the way out keeps shared targets from counting as loops: with A→C
        // and B→C, C is off the stack before B's branch reaches it.
        recursionStack.Remove(node);
        return false;
    }

    /// <summary>
    /// Public entry point that raises OnChange once, after the whole cascade of dependent
    /// validations has finished.
    /// </summary>
    public async Task ValidateFieldAsync(DynamicFormField formField)
    {
        await InternalValidateFieldAsync(formField);

        ViewModelHasChanged();
    }

    private async Task InternalValidateFieldAsync(DynamicFormField? formField)
    {
        if(formField is null)
        {
            return;
        }

        // Combo-text entries are flattened into Value with commas, e.g. "a" and "b" give "a,b";
        // null entries join as empty text.
        if("_combo-text".Equals(formField.PartialView))
        {
            formField.Value = string.Join(",", formField.Values.Select(s => s.Value));
        }

        // Modifiers run before the server check, so targets have their new visibility and required
        // state before the server returns Validated and ErrorMessage.
        await ProcessFieldModifiers(formField);
        formField.IsModified = true;

        DynamicFormFieldValidationResult result = await _service.ValidateFieldAsync(formField);

        formField.Validated    = result.IsValid;
        formField.ErrorMessage = result.Message;
    }

    /// <summary>
    /// Collects the modifiers whose source is this field and processes them concurrently through
    /// Task.WhenAll.
    /// </summary>
    private async Task ProcessFieldModifiers(DynamicFormField formField)
    {
        if(Form is null || formField?.DynamicFormLayoutId is null)
        {
            return;
        }

        DynamicFormLayoutStateModifier[] stateModifiersForField = Form.StateModifiers.Where(w => w.SourceDynamicFormLayoutId == formField.DynamicFormLayoutId)
                                                                      .ToArray();

        if(!stateModifiersForField.Any())
        {
            return;
        }

        await Task.WhenAll(stateModifiersForField.Select(stateModifier => ProcessStateModifier(formField, stateModifier)));
    }

    /// <summary>
    /// Recomputes the target's state from all modifiers that point at the target, not just the one
    /// that triggered it, so several source fields combine with OR.
    /// </summary>
    private async Task ProcessStateModifier(DynamicFormField formField, DynamicFormLayoutStateModifier stateModifier)
    {
        DynamicFormField? target = Form.AllFields.FirstOrDefault(w => w.DynamicFormLayoutId == stateModifier.TargetDynamicFormLayoutId);

        if(target is null)
        {
            return;
        }

        _logger.LogInformation("Updating Field {FieldLabel}.", target.Label);

        var parentStateModifiers = Form.StateModifiers.Where(w => w.TargetDynamicFormLayoutId == target.DynamicFormLayoutId)
                                       .ToList();

        // Both flags start false, so a target governed only by Visible rules ends hidden when none
        // of its sources match.
        var anyVisible  = false;
        var anyRequired = false;

        foreach(DynamicFormLayoutStateModifier parentStateModifier in parentStateModifiers)
        {
            DynamicFormField? sourceField = Form.AllFields.FirstOrDefault(w => w.DynamicFormLayoutId == parentStateModifier.SourceDynamicFormLayoutId);
            if(sourceField is null)
            {
                continue;
            }

            string? fieldValue = sourceField.Value;

            // This checks the partial view of sourceField. For an address, the comparison uses
            // the state part of the address.
            if("_address".Equals(sourceField.PartialView, StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = sourceField.AddressValue?.State;
            }

            bool valueMatches;
            bool fieldValueMatches;

            // A "||" separator lists alternatives compared case-insensitively, e.g. "TX||CA"
            // matches "ca". The Values check covers multi-value fields and counts only checked
            // entries.
            if(parentStateModifier.SourceFieldValue.Contains("||"))
            {
                var validValues = parentStateModifier.SourceFieldValue.Split("||");

                _logger.LogDebug("Value for {FieldName} has been changed to {Value}", sourceField.Name, fieldValue);
                valueMatches = validValues.Any(validValue => validValue.Equals(fieldValue, StringComparison.OrdinalIgnoreCase));
                _logger.LogDebug("If the value in the field is any of these, then we have to {Action} the target field. {Values}", (StateModification)parentStateModifier.TargetFieldStateModificationId, string.Join(',', validValues));

                fieldValueMatches = sourceField.Values.Any(fieldValues => validValues.Any(validValue => validValue.Equals(fieldValues.Value, StringComparison.OrdinalIgnoreCase)) && fieldValues.Checked);
                _logger.LogDebug("Did any match? {Match}", fieldValueMatches);
            }
            else
            {
                valueMatches      = parentStateModifier.SourceFieldValue.Equals(fieldValue, StringComparison.OrdinalIgnoreCase);
                fieldValueMatches = sourceField.Values.Any(a => parentStateModifier.SourceFieldValue.Equals(a.Value, StringComparison.OrdinalIgnoreCase) && a.Checked);
            }

            var combinedValueMatches     = valueMatches || fieldValueMatches;
            StateModification state = (StateModification)parentStateModifier.TargetFieldStateModificationId;

            // A Hidden rule adds visibility when its value does not match, and a Visible rule adds
            // it when the value does match; the required pair works the same way. For example,
            // with Hidden when "No" and a source value of "Yes", anyVisible becomes true. Other
            // modification ids leave both flags unchanged.
            switch(state)
            {
                case StateModification.Hidden:
                    anyVisible |= !combinedValueMatches;
                    _logger.LogInformation("Setting {FieldLabel} to Visible? {AnyVisible} (anyVisible |= !valueMatches)", target.Label, anyVisible);
                    break;
                case StateModification.Visible:
                    anyVisible |= combinedValueMatches;
                    _logger.LogInformation("Setting {FieldLabel} to Visible? {AnyVisible} (anyVisible |= valueMatches)", target.Label, anyVisible);
                    break;
                case StateModification.NotRequired:
                    anyRequired |= !combinedValueMatches;
                    _logger.LogInformation("Setting {FieldLabel} to Required? {AnyRequired} (anyRequired |= !valueMatches)", target.Label, anyRequired);
                    break;
                case StateModification.Required:
                    anyRequired |= combinedValueMatches;
                    _logger.LogInformation("Setting {FieldLabel} to Required? {AnyRequired} (anyRequired |= valueMatches)", target.Label, anyRequired);
                    break;
            }
        }

        // The flag is written only if a rule of that kind exists, so a target with only visibility
        // rules keeps its configured Required, and the reverse holds too.
        if(parentStateModifiers.Any(a => a.TargetFieldStateModificationId == (int)StateModification.Required || a.TargetFieldStateModificationId == (int)StateModification.NotRequired))
        {
            target.Required = anyRequired;
        }

        if(parentStateModifiers.Any(a => a.TargetFieldStateModificationId == (int)StateModification.Visible || a.TargetFieldStateModificationId == (int)StateModification.Hidden))
        {
            target.Visible = anyVisible;
        }

        // The target's own modifiers start the next step: their targets are validated again, which
        // processes their modifiers in turn. The load-time cycle check rejects forms where this
        // chain would loop.
        IEnumerable<DynamicFormLayoutStateModifier> childStateModifiers = Form.StateModifiers.Where(w => w.SourceDynamicFormLayoutId == target.DynamicFormLayoutId);

        foreach(DynamicFormLayoutStateModifier childStateModifier in childStateModifiers)
        {
            DynamicFormField? targetField = Form.AllFields.FirstOrDefault(w => w.DynamicFormLayoutId == childStateModifier.TargetDynamicFormLayoutId);
            if(targetField is { })
            {
                await InternalValidateFieldAsync(targetField);
            }
        }

        // Only fields with a layout id trigger the layout notification.
        if(target.DynamicFormLayoutId.HasValue)
        {
            NotifyLayoutStateHasChanged.Invoke(target.DynamicFormLayoutId.Value);
        }
    }

    /// <summary>
    /// Builds a document pending review with the captcha and images, submits it, then passes the
    /// success flag and message to onSubmitted; a null callback is replaced by a completed task.
    /// </summary>
    public async Task SubmitForm(String captcha, List<string> pngFileDataUrlList, Func<bool, string?, Task> onSubmitted)
    {
        if(Form is null)
        {
            return;
        }

        DynamicDocument document = new()
        {
            DocumentTypeId         = Form.DocumentTypeId,
            DynamicFormId          = Form.DynamicFormId,
            DocumentKeyId          = Form.DocumentKeyId,
            CreatedDate            = DateTime.Now,
            DocumentStatusId       = (int)DocumentStatusIds.PendingReview,
            IsActive               = true,
            PngFile                = pngFileDataUrlList,
            Captcha                = captcha,
            KofaxFormClassificationId = Form.KofaxFormClassificationId
        };
        
        MapFormValuesToDocumentValues(Form, document);

        IApiResponse<DynamicDocument> response = await _service.SubmitDynamicFormAsync(document);

        await (onSubmitted?.Invoke(response.Successful, response.Message) ?? Task.CompletedTask);
    }

    /// <summary>
    /// Skips display-only partial views (case-insensitive) and formats each other field by its
    /// partial view. Dates become MM/dd/yyyy, checkboxes become "1" or "0", and checked
    /// combo-checkbox labels are joined with "|", e.g. "Red|Blue". A null result is stored as an
    /// empty string.
    /// </summary>
    public static void MapFormValuesToDocumentValues(DynamicForm form, DynamicDocument document)
    {
        var formFields = form.AllFields.ToList();

        document.DocumentValues = new List<Models.BusinessModels.Document.DocumentValue>(formFields.Count);

        foreach(DynamicFormField field in formFields)
        {
            if(RenderFormFields.Contains(field.PartialView, StringComparer.OrdinalIgnoreCase))
            {
                continue;
            }

            string value = field.PartialView switch
            {
                "_textdate" => field.DateValue?.ToString("MM/dd/yyyy"),
                "_checkbox" => field.BooleanValue ? "1" : "0",
                "_email" => field.Value,
                "_combo-checkbox" => string.Join("|", field.Values.Where(w => w.Checked).Select(s => s.Label)),
                _ => field.Value
            } ?? string.Empty;

            // The option whose Value equals the text exactly (case-sensitive) supplies the start
            // and end range; without one both ranges stay null.
            DynamicFormFieldValue? valueOption = field.Values.FirstOrDefault(f => value.Equals(f.Value)); 

            Models.BusinessModels.Document.DocumentValue documentValue = new()
            {
                Value              = value,
                CriteriaId         = field.CriteriaId,
                DocumentKeyId      = document.DocumentKeyId,
                DocumentTypeId     = document.DocumentTypeId,
                StartRange         = valueOption?.StartValue,
                EndRange           = valueOption?.EndValue,
                FieldId            = field.DocumentFieldId,
                HighValue          = field.HighValue,
                LowValue           = field.LowValue,
                RangeUnitId        = field.RangeUnitId,
                ValueUnitId        = field.ValueUnitId,
                Name               = field.Name,
                Address            = field.AddressValue,
                DynamicFormFieldId = field.DynamicFormFieldId
            };

            document.DocumentValues.Add(documentValue);
        }
    }

    public async Task<int?> GetDynamicFormIdByNameAsync(string formName, string? classificationLabel)
    {
        return await _service.GetDynamicFormIdAsync(formName, classificationLabel);
    }

    /// <summary>
    /// Builds the same document as SubmitForm but with status None and no captcha or images, and
    /// returns the stamped bytes; with no loaded form it returns an empty array.
    /// </summary>
    public async Task<byte[]> GetStampedDynamicDocumentBytes()
    {
        if(Form is null)
        {
            return Array.Empty<byte>();
        }

        DynamicDocument document = new()
        {
            DocumentTypeId = Form.DocumentTypeId,
            DynamicFormId  = Form.DynamicFormId,
            DocumentKeyId  = Form.DocumentKeyId,
            CreatedDate    = DateTime.Now,
            DocumentStatusId = (int)DocumentStatusIds.None,
            IsActive       = true,
            KofaxFormClassificationId = Form.KofaxFormClassificationId
        };

        MapFormValuesToDocumentValues(Form, document);

        return await _service.StampCustomCarrierDocumentAsync(document);
    }
    
    public async Task<IEnumerable<ILabelValue>> GetFieldKeyValuesAsync(DynamicFormField? formField, string userInput)
    {
        // Lookups need a field, a loaded form id and user input with content; otherwise they
        // return an empty sequence without calling the service.
        if(formField is null || !DynamicFormId.HasValue || !userInput.HasContent())
        {
            return Enumerable.Empty<ILabelValue>();
        }

        return await _service.GetDynamicValuesAsync(DynamicFormId.Value, formField.DynamicFormFieldId, userInput);
    }

    /// <summary>
    /// Every value of a combo-box field of the loaded form, for the combo box to filter and page.
    /// </summary>
    public async Task<IEnumerable<ILabelValue>> GetFormFieldComboboxLabeValuesAsync(int dynamicFormFieldId)
    {
        // Before any form has loaded there is no form id to query, so the result is empty.
        if (!DynamicFormId.HasValue)
        {
            return [];
        }

        return await _service.GetDynamicValuesAsync(DynamicFormId.Value, dynamicFormFieldId, string.Empty);
    }

    /// <summary>
    /// Partial views that only render content and hold no user value, so they are left out of
    /// document values.
    /// </summary>
    private static readonly string[] RenderFormFields = {"_rawhtml", "_display-content", "_hyperLink"};

    
}
