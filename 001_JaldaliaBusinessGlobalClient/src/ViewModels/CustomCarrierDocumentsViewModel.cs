/*
 * Backs an editor for custom carrier documents. The document list is fetched once through a lazy
 * task. LoadAsync converts one entry into a CustomCarrierDocument via JsonClone and fetches its
 * fields. Create, update and delete calls for fields and checkboxes go to DocumentService first,
 * and the in-memory Fields or Checkboxes lists change only when the service reports success.
 * Changes are signalled through OnChange. The field and checkbox methods dereference
 * EditingCustomCarrierDocument with the null-forgiving operator, so LoadAsync must have found a
 * document first.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels.Document;

namespace Jaldalia.Business.Global.Client.ViewModels;

public class CustomCarrierDocumentsViewModel : IViewModel<IntParameter>, ICustomCarrierDocumentViewer
{
    private readonly DocumentService _service;
    private readonly DynamicFormService _dynamicFormService;
    private readonly ILogger<CustomCarrierDocumentsViewModel> _logger;
    private readonly IFtPdfViewer _pdfViewer;
    private bool _renderPdfGrid;
    /// <summary>
    /// These partial view names are skipped by FillFieldsFromDynamicFormAsync and are matched
    /// case-insensitively.
    /// </summary>
    private readonly string[] _ignoredStampingPartials = { "_display-content", "_hyperLink", "_rawhtml" };

    public CustomCarrierDocumentsViewModel(DocumentService service, DynamicFormService dynamicFormService, ILogger<CustomCarrierDocumentsViewModel> logger, IFtPdfViewer pdfViewer)
    {
        _service = service;
        _dynamicFormService = dynamicFormService;
        _logger = logger;
        _pdfViewer = pdfViewer;
        // Lazy makes InitializeAsync and LoadAsync await the same task, so the list is requested
        // once and both share its result.
        CustomCarrierDocumentsTask = new Lazy<Task<List<CustomCarrierDocumentBase>>>(() => _service.GetCustomCarrierDocumentsAsync());
        // The task is not awaited. Its first ViewModelHasChanged call runs before the constructor
        // returns, so OnChange cannot be set yet and that first notification reaches no handler.
        InitializeAsync();
    }

    private async Task InitializeAsync()
    {
        IsLoading = true;
        ViewModelHasChanged();
        try
        {
            CustomCarrierDocuments = await CustomCarrierDocumentsTask.Value;
        }
        catch (Exception ex)
        {
            // The failure is logged and swallowed, so CustomCarrierDocuments stays null and
            // IsLoaded ends up false.
            _logger.LogError(ex, "Loading custom carrier documents failed");
        }
        IsLoading = false;
        // IsLoaded is true only when at least one document arrived; an empty list or a null list
        // gives false.
        IsLoaded = CustomCarrierDocuments?.Any() ?? false;
        ViewModelHasChanged();
    }
    public Action? OnChange { get; set; }
    public Func<Task>? OnChangeAsync { get; set; }
    public bool IsLoaded { get; private set; }
    public bool IsLoading { get; private set; }
    public CustomCarrierDocument? EditingCustomCarrierDocument { get; set; }
    public List<CustomCarrierDocumentBase>? CustomCarrierDocuments { get; set; }
    public Lazy<Task<List<CustomCarrierDocumentBase>>> CustomCarrierDocumentsTask { get; set; }
    public bool RenderPdfGrid
    {
        get => _renderPdfGrid;
        // The setter notifies the view, and RenderPdfAsync passes the current value to the sample
        // render.
        set { _renderPdfGrid = value; ViewModelHasChanged(); }
    }

    private void ViewModelHasChanged()
    {
        _logger.LogInformation("ViewModelHasChanged Invoked");
        OnChange?.Invoke();
    }

    public async Task LoadAsync(IntParameter parameter)
    {
        // If the shared lazy task faulted, awaiting it here rethrows the exception. If no document
        // has the requested id, EditingCustomCarrierDocument becomes null and no fields are
        // fetched.
        EditingCustomCarrierDocument = (await CustomCarrierDocumentsTask.Value)
            ?.FirstOrDefault(f => f.CustomCarrierDocumentId == parameter.Id)
            ?.JsonClone<CustomCarrierDocumentBase, CustomCarrierDocument>();
        
        if(EditingCustomCarrierDocument != null)
            EditingCustomCarrierDocument.Fields = await _service.GetCustomCarrierDocumentFieldsAsync(parameter.Id);
        
        // Callers can suppress the notification, for example when they refresh the view
        // themselves.
        if(parameter.TriggerOnChanged)
            ViewModelHasChanged();
    }

    public Task<byte[]> RenderPdfAsync()
    {
        // The render needs a loaded document; without one this throws before the service is
        // called.
        if (EditingCustomCarrierDocument == null) throw new ArgumentNullException(nameof(EditingCustomCarrierDocument));
        return _service.GetSamplePdfRender(EditingCustomCarrierDocument.CustomCarrierDocumentId, RenderPdfGrid);
    }

    public async Task CreateFieldAsync(CustomCarrierDocumentField field, bool triggerStateHasChanged = true)
    {
        // The document id is set before sending so the new field is attached to the edited
        // document.
        field.DocumentId = EditingCustomCarrierDocument!.CustomCarrierDocumentId;
        var createdField = await _service.CreateCustomCarrierDocumentFieldAsync(field);
        if (createdField != null)
        {
            // A non-null Checkboxes list is guaranteed here because the checkbox methods
            // dereference it with the null-forgiving operator.
            createdField.Checkboxes ??= new List<CustomCarrierDocumentFieldCheckbox>();
            EditingCustomCarrierDocument.Fields.Add(createdField);    
        }
        
        if(triggerStateHasChanged)
            ViewModelHasChanged();
    }

    public async Task<bool> UpdateFieldAsync(CustomCarrierDocumentField field)
    {
        var updated = await _service.UpdateCustomCarrierDocumentFieldAsync(field);
        if (updated)
        {
            // The cached entry with the same field id is replaced by the passed-in instance. When
            // the update fails the list is unchanged, but the view is still notified.
            EditingCustomCarrierDocument!.Fields.ReplaceFirstWith(field, (s, t) => s.CustomCarrierDocumentFieldId == t.CustomCarrierDocumentFieldId);
        }

        ViewModelHasChanged();
        return updated;
    }

    public async Task DeleteFieldAsync(int id)
    {
        // First throws InvalidOperationException when the id is not in the local list, before any
        // service call is made.
        var fieldToDelete = EditingCustomCarrierDocument!.Fields.First(f => f.CustomCarrierDocumentFieldId == id);
        if (await _service.DeleteCustomCarrierDocumentFieldAsync(id))
        {
            EditingCustomCarrierDocument?.Fields.Remove(fieldToDelete);    
        }
        
        ViewModelHasChanged();
    }



    public async Task CreateCheckboxAsync(CustomCarrierDocumentFieldCheckbox cb)
    {
        // The owning field is looked up by cb.FieldId; an unknown FieldId throws before the
        // service is called.
        var field = EditingCustomCarrierDocument!.Fields.First(f => f.CustomCarrierDocumentFieldId == cb.FieldId);
        var createdCheckbox = await _service.CreateCustomCarrierDocumentCheckboxAsync(cb);
        if (createdCheckbox != null)
        {
            field.Checkboxes!.Add(createdCheckbox);
        }
        ViewModelHasChanged();
    }

    public async Task UpdateCheckboxAsync(CustomCarrierDocumentFieldCheckbox cb)
    {
        var field = EditingCustomCarrierDocument!.Fields.First(f => f.CustomCarrierDocumentFieldId == cb.FieldId);
        if (await _service.UpdateCustomCarrierDocumentCheckboxAsync(cb))
        {
            field.Checkboxes!.ReplaceFirstWith(cb, (s, t) => s.CustomCarrierDocumentCheckboxId == t.CustomCarrierDocumentCheckboxId);
        }
        ViewModelHasChanged();
    }
    
    public async Task DeleteCheckboxAsync(CustomCarrierDocumentFieldCheckbox cb)
    {
        var field = EditingCustomCarrierDocument!.Fields.First(f => f.CustomCarrierDocumentFieldId == cb.FieldId);
        var checkboxToDelete = field.Checkboxes!.First(f => f.CustomCarrierDocumentCheckboxId == cb.CustomCarrierDocumentCheckboxId);
        if (await _service.DeleteCustomCarrierDocumentCheckboxAsync(cb.CustomCarrierDocumentCheckboxId))
        {
            field.Checkboxes!.Remove(checkboxToDelete);
        }
        ViewModelHasChanged();
    }

    public Task<string> GenerateSqlAsync(int? customCarrierDocumentId = null)
    {
        // An explicit id takes precedence. Otherwise the edited document's id is used, which is
        // null when nothing is loaded.
        customCarrierDocumentId ??= EditingCustomCarrierDocument?.CustomCarrierDocumentId;
        return _service.GetCustomCarrierDocumentFieldsSqlScriptAsync(customCarrierDocumentId);
    }

    public Task<string> QueueSqlAsync(int? customCarrierDocumentId, Models.BusinessModels.Heartbeat.DeploymentScript script)
    {
        customCarrierDocumentId ??= EditingCustomCarrierDocument?.CustomCarrierDocumentId;
        return _service.QueueCustomCarrierDocumentFieldsSqlScriptAsync(customCarrierDocumentId, script);
    }

    public async Task FillFieldsFromDynamicFormAsync(int dynamicFormId)
    {
        var dynamicForm = await _dynamicFormService.GetDynamicFormAsync(dynamicFormId, null, null);
        if(dynamicForm == null)
            throw new ApplicationException($"Something went wrong getting dynamic form {dynamicFormId}.");
        // Each created field shifts by 10 on both axes, so fields land diagonally at (10,10),
        // (20,20) and so on. Skipped entries do not advance the offset.
        var xLocation = 0;
        foreach (var dynamicFormField in dynamicForm.AllFields)
        {
            if (_ignoredStampingPartials.Contains(dynamicFormField.PartialView, StringComparer.OrdinalIgnoreCase))
                continue;
            
            // A dynamic form field is skipped when a field with the same FieldId and CriteriaId
            // already exists. Because created fields are appended to Fields, reruns and repeats
            // within one form are both skipped.
            if(EditingCustomCarrierDocument!.Fields.Any(a => a.FieldId == dynamicFormField.DocumentFieldId && a.CriteriaId == dynamicFormField.CriteriaId))
                continue;
            
            xLocation += 10;

            // False suppresses per-field notifications, so the view is refreshed once at the end
            // instead.
            await CreateFieldAsync(new()
            {
                FieldId = dynamicFormField.DocumentFieldId,
                ValueIdentifier = $"TODO {dynamicFormField.DocumentFieldName}",
                XLocation =  xLocation,
                YLocation = xLocation,
                CriteriaId = dynamicFormField.CriteriaId,
                Enabled = true,
                Page = 1
            }, false);
        }
        ViewModelHasChanged();
    }

    public Task DisplayCustomCarrierDocumentAsync(string lookup)
    {
        // The download is passed as a delegate, so the viewer decides when to invoke it. The
        // lookup string is also passed as the viewer's second argument.
        return _pdfViewer.Render(() => _service.DownloadCustomCarrierDocument(lookup), lookup, "application/pdf");
    }
}
