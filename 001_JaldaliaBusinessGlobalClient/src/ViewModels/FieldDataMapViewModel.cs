/*
 * Loads the full list of field data maps in the background, then on request gathers everything
 * linked to one document field, field or dynamic form field: dynamic forms, custom carrier
 * documents, document fields, fields and region fields. Layout data comes from the dynamic form
 * editor view model, field lists from the fields view model and region fields from the region
 * editor view model. Maps are linked to dynamic form fields by the pair of dynamic form field name
 * and criteria id. Each load raises OnChange around a busy flag so the view can redraw. Creates,
 * updates and deletes go through the field service and are then mirrored in the cached list.
 */
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models.BusinessModels;
using Jaldalia.Business.Models.BusinessModels.Document;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using Jaldalia.Business.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.DataSource;

namespace Jaldalia.Business.Global.Client.ViewModels;

/// <summary>
/// Any mix of the three ids may be given, and LoadAsync handles each valid one in turn.
/// </summary>
public class FieldDataMapInitParameters(int? dynamicFormFieldId = null, int? documentFieldId = null, int? fieldId = null) : ILoadParameters
{
    public int? DynamicFormFieldId { get; } = dynamicFormFieldId;
    
    public int? DocumentFieldId { get; } = documentFieldId;
   
    public int? FieldId { get; } = fieldId;

    public bool ForceReload { get; set; } = false;
    
    public bool TriggerOnChanged { get; set; } = false;
}

public class FieldDataMapViewModel : IFieldDataMapViewer, IViewModel<FieldDataMapInitParameters>
{
    private readonly RegionEditorViewModel _regionEditorViewModel;
    private readonly DynamicFormService _dynamicFormService;
    private readonly DocumentService _documentService;
    private readonly DynamicFormEditorViewModel _dynamicFormEditorViewModel;
    private readonly ILogger<FieldDataMapViewModel> _logger;
    private readonly FieldService _service;
    private readonly FieldsViewModel _fieldsViewModel;

    public FieldDataMapViewModel(
        ILogger<FieldDataMapViewModel> logger,
        FieldService service,
        FieldsViewModel fieldsViewModel,
        RegionEditorViewModel regionEditorViewModel,
        DynamicFormService dynamicFormService,
        DocumentService documentService,
        DynamicFormEditorViewModel dynamicFormEditorViewModel)
    {
        _logger = logger;
        _service = service;
        _fieldsViewModel = fieldsViewModel;
        _regionEditorViewModel = regionEditorViewModel;
        _dynamicFormService = dynamicFormService;
        _documentService = documentService;
        _dynamicFormEditorViewModel = dynamicFormEditorViewModel;

        // The task is not awaited, so construction returns before the list arrives; LoadAsync
        // loads again if the list is still null.
        _ = Task.Run(LoadFieldDataMap);
    }

    /// <summary>
    /// IsLoaded becomes true only when the service returns a list, so a null result leaves it
    /// false.
    /// </summary>
    private async Task LoadFieldDataMap()
    {
        IsLoading = true;
        StateHasChanged();

        FieldDataMaps = await _service.GetFieldDataMapsAsync();

        IsLoaded = FieldDataMaps is not null;

        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// The null-conditional call lets state change before any view has set OnChange.
    /// </summary>
    private void StateHasChanged()
    {
        OnChange?.Invoke();
    }

    #region Public Methods

    public List<FieldDataMap> FieldDataMaps { get; set; }
    public IEnumerable<DynamicFormBase> RelatedDynamicForms { get; internal set; }
    public IEnumerable<CustomCarrierDocumentBase> RelatedCustomCarrierDocuments { get; internal set; }
    public IEnumerable<DocumentField> RelatedDocumentFields { get; internal set; }
    public IEnumerable<FieldBase> RelatedFields { get; internal set; }
    public IEnumerable<Models.BusinessModels.Region.RegionFieldBase> RelatedBusinessRegionFields { get; internal set; }

    /// <summary>
    /// Only the related collections and the window flag are reset; the cached FieldDataMaps list
    /// stays for the next LoadAsync.
    /// </summary>
    public void ClearData()
    {
        RelatedDynamicForms = null;
        RelatedCustomCarrierDocuments = null;
        RelatedDocumentFields = null;
        RelatedFields = null;
        RelatedBusinessRegionFields = null;
        MapWindowVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// The three branches are not exclusive: they run in the order document field, field, dynamic
    /// form field, and a later one overwrites any Related property it sets. A property a branch
    /// leaves unset keeps its earlier value, so callers can use ClearData first.
    /// </summary>
    public async Task LoadAsync(FieldDataMapInitParameters param)
    {
        if (FieldDataMaps is null)
            await LoadFieldDataMap();
        
        MapWindowVisible = true;
        
        IsLoading = true;
        StateHasChanged();

        if (param.DocumentFieldId.IsValidId())
        {
            _logger.LogDebug("Loading from {InitProperty}:{Value}", nameof(param.DocumentFieldId),
                param.DocumentFieldId);
            await LoadByDocumentFieldIdAsync(param.DocumentFieldId.Value);
        }

        if (param.FieldId.IsValidId())
        {
            _logger.LogDebug("Loading from {InitProperty}:{Value}", nameof(param.FieldId), param.FieldId);
            await LoadByFieldIdAsync(param.FieldId.Value);
        }

        if (param.DynamicFormFieldId.IsValidId())
        {
            _logger.LogDebug("Loading from {InitProperty}:{Value}", nameof(param.DynamicFormFieldId),
                param.DynamicFormFieldId);
            await LoadByDynamicFormFieldIdAsync(param.DynamicFormFieldId.Value);
        }
        
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// First throws InvalidOperationException when the layout editor has no dynamic form field with
    /// this id. If no document field has a matching name, RelatedDocumentFields and
    /// RelatedCustomCarrierDocuments keep their previous values.
    /// </summary>
    private async Task LoadByDynamicFormFieldIdAsync(int dynamicFormFieldId)
    {
        var dynamicFormField =
            _dynamicFormEditorViewModel.LayoutEditorComponent.DynamicFormFields.First(f => f.DynamicFormFieldId == dynamicFormFieldId);

        var documentField =
            _dynamicFormEditorViewModel.LayoutEditorComponent.DocumentFields.FirstOrDefault(f => f.Name == dynamicFormField.DocumentFieldName);

        if (documentField is not null)
        {
            RelatedDocumentFields = [documentField];
            RelatedCustomCarrierDocuments =
                await _documentService.GetRelatedCustomCarrierDocumentsAsync(documentField.Id);
        }
        
        RelatedDynamicForms = await _dynamicFormService.GetAllRelatedDynamicForms(dynamicFormFieldId);

        // A map belongs to the field only when both the name and the criteria id match, so the
        // same name under another criteria id is left out.
        List<FieldDataMap> fieldDataMappings = FieldDataMaps.Where(w => 
                w.DynamicFormFieldName == dynamicFormField.Name
                && w.CriteriaId == dynamicFormField.CriteriaId)
            .ToList();

        // Only maps whose FieldId passes IsValidId add ids, which makes the null-forgiving Value
        // read hold.
        int[] fieldIds = fieldDataMappings.Where(w => w.FieldId.IsValidId()).Select(s => s.FieldId!.Value).ToArray();

        // Left as a lazy query, so it is evaluated against FieldsList each time the view
        // enumerates it.
        RelatedFields = _fieldsViewModel.FieldsList.Where(w => fieldIds.Contains(w.Id));

        // A region field is related when some map shares its region id, insurance agency id and
        // field id; this is checked map by map for every region field.
        RelatedBusinessRegionFields = _regionEditorViewModel.RegionFields.Where(w => fieldDataMappings.Any(a =>
            a.RegionId == w.RegionId
            && a.InsuranceAgencyId == w.InsuranceAgencyId
            && a.FieldId == w.FieldId));
    }

    /// <summary>
    /// First throws when the id is not among the layout editor's document fields. Dynamic form
    /// fields are tied to the document field by name.
    /// </summary>
    private async Task LoadByDocumentFieldIdAsync(int documentFieldId)
    {
        var documentField = _dynamicFormEditorViewModel.LayoutEditorComponent.DocumentFields.First(f => f.Id == documentFieldId);
        RelatedDocumentFields = [documentField];
        
        var relatedDynamicFormFields = _dynamicFormEditorViewModel.LayoutEditorComponent.DynamicFormFields.Where(w => w.DocumentFieldName == documentField.Name);

        List<DynamicFormBase> relatedDynamicForms = [];

        List<FieldDataMap> fieldDataMappings = [];

        // Each dynamic form field bound to this document field adds its forms and its maps; a null
        // list from the service is skipped.
        foreach (var dynamicFormField in relatedDynamicFormFields)
        {
            var relatedDynForms = await _dynamicFormService.GetAllRelatedDynamicForms(dynamicFormField.DynamicFormFieldId);
            if (relatedDynForms is not null)
            {
                relatedDynamicForms.AddRange(relatedDynForms);
            }
            
            fieldDataMappings.AddRange(FieldDataMaps.Where(w => 
                w.DynamicFormFieldName == dynamicFormField.Name
                && w.CriteriaId == dynamicFormField.CriteriaId));
        }
        
        int[] fieldIds = fieldDataMappings.Where(w => w.FieldId.IsValidId()).Select(s => s.FieldId!.Value).ToArray();

        RelatedFields = _fieldsViewModel.FieldsList.Where(w => fieldIds.Contains(w.Id));

        RelatedDynamicForms = relatedDynamicForms;

        RelatedBusinessRegionFields = _regionEditorViewModel.RegionFields.Where(w => fieldDataMappings.Any(a =>
            a.RegionId == w.RegionId
            && a.InsuranceAgencyId == w.InsuranceAgencyId
            && a.FieldId == w.FieldId));

        // Carrier documents are looked up by the document field id itself rather than through the
        // dynamic form fields.
        RelatedCustomCarrierDocuments = await _documentService.GetRelatedCustomCarrierDocumentsAsync(documentFieldId);
    }

    /// <summary>
    /// fieldDataMappings stays a deferred query, so it is scanned again for each region field and
    /// each dynamic form field tested below.
    /// </summary>
    private async Task LoadByFieldIdAsync(int fieldId)
    {
        var fieldDataMappings = FieldDataMaps.Where(w => w.FieldId == fieldId);

        RelatedFields = _fieldsViewModel.FieldsList.Where(f => f.Id == fieldId);

        RelatedBusinessRegionFields = _regionEditorViewModel.RegionFields.Where(w => fieldDataMappings.Any(a =>
            a.RegionId == w.RegionId
            && a.InsuranceAgencyId == w.InsuranceAgencyId
            && a.FieldId == w.FieldId));

        // Goes from the field to its maps, then to every dynamic form field whose name and
        // criteria id pair appears in one of them.
        var relatedDynamicFormFields = _dynamicFormEditorViewModel.LayoutEditorComponent.DynamicFormFields
            .Where(dynamicFormField => fieldDataMappings.Any(fieldDataMap => 
                fieldDataMap.DynamicFormFieldName == dynamicFormField.Name
                && fieldDataMap.CriteriaId == dynamicFormField.CriteriaId));

        List<DynamicFormBase> relatedDynamicForms = [];
        List<DocumentField> relatedDocumentFields = [];
        List<CustomCarrierDocumentBase> relatedCustomCarrierDocuments = [];

        // For each such dynamic form field, its forms are gathered, its document field is found by
        // name, and that document field's carrier documents are fetched; null results are skipped.
        foreach (var dynamicFormField in relatedDynamicFormFields)
        {
            List<DynamicFormBase> relatedDynForms = await _dynamicFormService.GetAllRelatedDynamicForms(dynamicFormField.DynamicFormFieldId);
            if (relatedDynForms is not null)
            {
                relatedDynamicForms.AddRange(relatedDynForms);
            }

            var relatedDocumentField = _dynamicFormEditorViewModel.LayoutEditorComponent.DocumentFields
                .FirstOrDefault(f => f.Name == dynamicFormField.DocumentFieldName);

            if (relatedDocumentField is not null)
            {
                relatedDocumentFields.Add(relatedDocumentField);

                var relatedCustomCarrierDocs =
                    await _documentService.GetRelatedCustomCarrierDocumentsAsync(relatedDocumentField.Id);

                if (relatedCustomCarrierDocs is not null)
                {
                    relatedCustomCarrierDocuments.AddRange(relatedCustomCarrierDocs);
                }
            }
        }

        // Several dynamic form fields can reach the same document field or form, so DistinctBy
        // keeps the first item per key. For example, two dynamic form fields bound to one document
        // field add it twice and it is kept once.
        RelatedCustomCarrierDocuments = relatedCustomCarrierDocuments.DistinctBy(d => d.CustomCarrierDocumentId);
        RelatedDocumentFields = relatedDocumentFields.DistinctBy(d => d.Id);
        RelatedDynamicForms = relatedDynamicForms.DistinctBy(d => d.DynamicFormId);
    }
    #endregion

    #region View State
    /// <summary>
    /// A single delegate, so assigning a new handler replaces the previous one.
    /// </summary>
    public Action OnChange { get; set; }

    public bool IsLoaded { get; internal set; }

    public bool IsLoading { get; internal set; }

    /// <summary>
    /// Set by LoadAsync and cleared by ClearData.
    /// </summary>
    public bool MapWindowVisible { get; set; }
    
    public bool PrefillFromDynamicFormWindowVisible { get; set; }
    #endregion

    /// <summary>
    /// The dynamic form editor is unloaded before the prefill window opens.
    /// </summary>
    public void ShowPrefillFromDynamicFormWindow()
    {
        _dynamicFormEditorViewModel.Unload();
        
        PrefillFromDynamicFormWindowVisible = true;
        
        StateHasChanged();
    }

    #region Non View Public Methods

    /// <summary>
    /// The object returned by the service is the one cached, not the argument; nothing is added
    /// while the list has not yet loaded.
    /// </summary>
    public async Task CreateFieldDataMapAsync(FieldDataMap field)
    {
        var result = await _service.CreateFieldDataMapAsync(field);
        if (result is not null)
            FieldDataMaps?.Add(result);

        StateHasChanged();
    }

    public async Task UpdateFieldDataMapAsync(FieldDataMap field)
    {
        await _service.UpdateFieldDataMapAsync(field);
        // The service result is not checked, so once the call returns the cached entry with the
        // same Id is swapped for the passed object.
        FieldDataMaps?.ReplaceFirstWith(field, (s, t) => s.Id == t.Id);

        StateHasChanged();
    }

    public async Task DeleteFieldDataMapAsync(FieldDataMap field)
    {
        // Removal happens only when the service reports success. List.Remove matches with Equals,
        // so unless FieldDataMap overrides it the argument must be the instance held in the list.
        if (await _service.DeleteFieldDataMapAsync(field.Id))
            FieldDataMaps.Remove(field);

        StateHasChanged();
    }

    /// <summary>
    /// The nullable agency id is passed to the service unchanged.
    /// </summary>
    public Task<string> GenerateSqlAsync(int? insuranceAgencyId)
    {
        return _service.GenerateFieldDataMapSqlScript(insuranceAgencyId);
    }

    public Task<string> QueueSqlAsync(int? insuranceAgencyId, DeploymentScript script)
    {
        return _service.QueueFieldDataMapSqlScript(insuranceAgencyId, script);
    }
    #endregion
}
