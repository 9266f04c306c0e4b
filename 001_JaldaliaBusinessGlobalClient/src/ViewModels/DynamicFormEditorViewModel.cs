using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.Client.Services;
using Jaldalia.Business.Global.Extensions;
using Jaldalia.Business.Models;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Models.BusinessModels.Feed;
using Jaldalia.Business.Models.ComponentModels.Claimant;
using Jaldalia.Business.Utilities.Extensions;
using Telerik.DataSource;
using System.Text;
using Jaldalia.Business.Global.Enumerators;
using Jaldalia.Business.Models.BusinessModels.Heartbeat;
using Jaldalia.Business.Models.ComponentModels;
using Criteria = Jaldalia.Business.Global.Enumerators.PcfEnums.Criteria;

namespace Jaldalia.Business.Global.Client.ViewModels
{
    public class DynamicFormEditorViewModel : IViewModel<LoadDynamicFormParameters>
    {
        private readonly DynamicFormService _service;
        private readonly DynamicFormViewModel _dynamicFormViewModel;
        private readonly FieldsViewModel _fieldsViewModel;
        private readonly ILogger<DynamicFormEditorViewModel> _logger;

        /// <summary>
        /// This is set by any layout change and read by LoadAsync to force a reload.
        /// </summary>
        private bool _layoutModified;

        /// <summary>
        /// Retrieve variables from the base ViewModel.
        /// </summary>
        public int? DynamicFormId => _dynamicFormViewModel.DynamicFormId;
        public DynamicForm Form => _dynamicFormViewModel.Form;
        public List<DynamicFormLayout>? FormLayouts { get; set;}

        public List<DynamicFormLayoutStateModifier>? LayoutStateModifiers => Form?.StateModifiers;
        public DynamicFormLayoutEditorComponent? LayoutEditorComponent { get; set; }
        public DynamicFormBase? EditingForm { get; private set; }
        public DynamicFormSection? EditingSection { get; private set; }
        public DynamicFormFieldGroup? EditingGroup { get; private set; }
        public DynamicFormField? EditingField { get; private set; }
        public DynamicFormFieldBase? EditingFieldBase { get; private set; }
        public DynamicFormLayout? EditingLayout { get; private set; }
        public DynamicFormLayoutStateModifier? EditingStateModifier { get; set; }
        public Action OnChange { get; set; }

        public bool IsLoaded { get; private set; } = false;
        public bool IsLoading { get; private set; } = false;

        public DynamicFormEditorViewModel(DynamicFormService service, 
            DynamicFormViewModel dynamicFormViewModel, 
            FieldsViewModel fieldsViewModel, 
            ILogger<DynamicFormEditorViewModel> logger)
        {
            _service = service;
            _dynamicFormViewModel = dynamicFormViewModel;
            // Changes in the base and field view models are passed on through this model's
            // OnChange.
            _dynamicFormViewModel.OnChange += ViewModelHasChanged;
            _fieldsViewModel = fieldsViewModel;
            _fieldsViewModel.OnChange += ViewModelHasChanged;
            _logger = logger;
            IsLoaded = false;
            IsLoading = false;
            // Initialization starts in the background and is not awaited. Callers must check
            // IsLoaded or IsLoading rather than assume LayoutEditorComponent is set once
            // construction returns.
            Task.Run(InitializeAsync);
        }


        /// <summary>
        /// Returns a list of DynamicForms that are associated to the supplied insuranceAgencyId
        /// </summary>
        /// <param name="insuranceAgencyId"></param>
        /// <returns></returns>
        public Dictionary<int, string>? GetInsuranceAgencyDynamicForms(int insuranceAgencyId)
        {
            // Each entry reads "Name (Product CarrierProductId)", for example "Claim (Product
            // 12)". ToDictionary throws if two forms share an id. The result is null when the
            // editor data has not loaded.
            return LayoutEditorComponent?.DynamicForms?.Where(o => o.InsuranceAgencyId == insuranceAgencyId)
                .ToDictionary(k => k.DynamicFormId, v => $"{v.Name} (Product {v.CarrierProductId})");
        }

        private async Task InitializeAsync()
        {
            IsLoading = true;
            try
            {
                ViewModelHasChanged();
                LayoutEditorComponent = await _service.GetEditorComponentsAsync();
                IsLoaded = true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading editor components.");
            }
            IsLoading = false;
            ViewModelHasChanged();
        }


        /// <summary>
        /// Clears out the variables of the current instance.
        /// </summary>
        public void Unload()
        {
            FormLayouts = null;
            IsLoaded = false;

            _dynamicFormViewModel.Unload();
        }

        /// <summary>
        /// Updates the underlying variables of this View Model
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public async Task LoadAsync(LoadDynamicFormParameters args)
        {

            // Any local layout, create, update or delete sets _layoutModified. This makes the next
            // load of the base view model refetch instead of reusing cached form data. The flag is
            // only ever set to true here, so once set it forces reloads for the rest of this
            // instance's life.
            args.ForceReload = _layoutModified;
            var localFormId = DynamicFormId;

            // Layouts are refetched only when the requested form differs from the current one.
            // Reloading the same id keeps the local FormLayouts list, including local edits.
            if (localFormId != args.DynamicFormId)
            {
                // FormLayouts is cleared before the fetch. When TriggerOnChanged is set, listeners
                // see a null list while loading rather than the previous form's layouts.
                FormLayouts = null;
                if (args.TriggerOnChanged)
                    ViewModelHasChanged();


                FormLayouts = await _service.GetDynamicFormLayoutsAsync(args.DynamicFormId);
            }

            await _dynamicFormViewModel.LoadAsync(args);

        }

        private void ViewModelHasChanged()
        {
            OnChange?.Invoke();
        }
        
        /// <summary>
        /// Returns a string representing the Sql Script Generated by the API
        /// </summary>
        /// <param name="dynamicFormId"></param>
        /// <returns></returns>
        public Task<string> GenerateSqlAsync(int? dynamicFormId = null)
        {
            dynamicFormId ??= _dynamicFormViewModel.DynamicFormId;

            return _service.GetDynamicFormSqlScriptAsync(dynamicFormId);

        }

        public Task<string> QueueSqlAsync(int? dynamicFormId, DeploymentScript script)
        {
            dynamicFormId ??= _dynamicFormViewModel.DynamicFormId;

            return _service.QueueDynamicFormSqlScriptAsync(dynamicFormId, script);
        }

        /// <summary>
        /// Dynamics way of popping open a contextual editor.
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="item"></param>
        public void ShowEditor<TItem>(TItem item) where TItem : IDynamicFormComponent
        {
            _logger.LogInformation("Executing Show Edit for {Type}", typeof(TItem));
            switch (item)
            {
                // Cases are tested in order and the first match wins. A DynamicFormField is caught
                // here and opens its layout editor, not the field-base editor below.
                // DynamicFormBase is tested last.
                case DynamicFormField field:
                    // We do not want to clone this, because some Properties are immutable.

                    EditingLayout = FormLayouts?.FirstOrDefault(f => f.Id == field.DynamicFormLayoutId).JsonClone();
                    break;
                case DynamicFormFieldBase obj:
                    EditingFieldBase = obj.JsonClone();
                    // The editor works on a JSON copy, so cancelling leaves the listed item
                    // unchanged until a save replaces it.
                    if (EditingFieldBase is not null && EditingFieldBase.DynamicFormFieldId <= 0)
                        EditingFieldBase.DocumentFieldName = "\u00A0";
                    break;
                case DynamicFormFieldGroup obj:
                    EditingGroup = obj.JsonClone();
                    break;
                case DynamicFormSection obj:
                    EditingSection = obj.JsonClone();
                    break;
                case DynamicFormLayout obj:
                    EditingLayout = obj.JsonClone();
                    break;
                case DynamicFormLayoutStateModifier obj:
                    EditingStateModifier = obj.JsonClone();
                    break;
                case DynamicFormBase obj:
                    EditingForm = obj.JsonClone();
                    break;
            }

            ViewModelHasChanged();
        }

        /// <summary>
        /// Reaches out to the LayoutEditor's OnEditClosed to handle specific events for this model.
        /// </summary>
        /// <param name="item"></param>
        /// <typeparam name="TItem"></typeparam>
        public void EditorClosed<TItem>(TItem item) where TItem : IDynamicFormComponent
        {
            _logger.LogInformation("Executing Edit Close for {Type}", typeof(TItem));


            switch (item)
            {
                // Closing a field clears EditingLayout, because opening a field set the layout
                // editor, not a field editor.
                case DynamicFormField:
                    EditingLayout = null;
                    break;
                case DynamicFormFieldBase:
                    EditingFieldBase = null;
                    break;
                case DynamicFormFieldGroup:
                    EditingGroup = null;
                    break;
                case DynamicFormSection:
                    EditingSection = null;
                    break;
                case DynamicFormLayout obj:
                    // Listeners are told which layout changed so only that layout's state is
                    // refreshed.
                    _dynamicFormViewModel.NotifyLayoutStateHasChanged?.Invoke(obj.Id);
                    EditingLayout = null;
                    break;
                case DynamicFormLayoutStateModifier obj:
                    // A state modifier links two layouts, so both the source and the target are
                    // refreshed.
                    _dynamicFormViewModel.NotifyLayoutStateHasChanged?.Invoke(obj.SourceDynamicFormLayoutId);
                    _dynamicFormViewModel.NotifyLayoutStateHasChanged?.Invoke(obj.TargetDynamicFormLayoutId);
                    EditingStateModifier = null;
                    break;
                case DynamicFormBase:
                    EditingForm = null;
                    break;
            }

            ViewModelHasChanged();
        }

        /// <summary>
        /// Accepts an item that is either a Section, Field, or FieldGroup and finds the appropriate item to delete.
        /// </summary>
        /// <param name="item"></param>
        /// <typeparam name="TItem"></typeparam>
        /// <returns></returns>
        public Task DeleteItemAsync<TItem>(TItem item) where TItem : IDynamicFormComponent
        {
            _logger.LogInformation("Executing Delete Item Async for {Type}", typeof(TItem));
            switch (item)
            {
                case DynamicFormField obj:
                    return DeleteFieldAsync(obj.DynamicFormFieldId);
                case DynamicFormFieldBase obj:
                    return DeleteFieldAsync(obj.DynamicFormFieldId);
                case DynamicFormFieldGroup obj:
                    return DeleteGroupAsync(obj.DynamicFormFieldGroupId);
                case DynamicFormSection obj:
                    return DeleteSectionAsync(obj.DynamicFormSectionId);
                case DynamicFormLayout obj:
                    return DeleteLayoutAsync(obj.Id);
                case DynamicFormLayoutStateModifier obj:
                    return DeleteStateModifierAsync(obj.Id);
                // Unknown component types are ignored and complete at once without a service call.
                default:
                    return Task.CompletedTask;
            }
        }

        public Dictionary<int, string>? GetKofaxFormClassifications(int? insuranceAgencyId)
        {
            return LayoutEditorComponent?.KofaxFormClassifications?
                .Where(w => w.InsuranceAgencyId == insuranceAgencyId)
                .ToDictionaryWithDefault(-1, "None", k => k.KofaxFormClassificationId,
                    v => $"{v.KtmClassificationResult} ({v.Label})");
        }

        public string? GetSectionName(int sectionId)
        {
            string? toReturn = null;
            // TryGetValue leaves toReturn null when the id is missing, so an unknown section
            // yields null.
            LayoutEditorComponent?.DynamicFormSectionDropDownItems?.TryGetValue(sectionId, out toReturn);
            return toReturn;
        }

        public string? GetGroupName(int groupId)
        {
            string? toReturn = null;
            LayoutEditorComponent?.DynamicFormFieldGroupDropDownItems?.TryGetValue(groupId, out toReturn);
            return toReturn;
        }

        /// <summary>
        /// Returns a String value of a FieldValue's linked Field Name's `Label` property based on the value of FieldId
        /// </summary>
        /// <param name="fieldId"></param>
        /// <returns></returns>
        public string? GetFieldLabel(int fieldId)
        {
            var dynamicFormField = LayoutEditorComponent?.DynamicFormFields
                ?.FirstOrDefault(f => f.DynamicFormFieldId == fieldId);

            // The label is used when present; otherwise the name is used. The result is null when
            // the field is not found.
            return dynamicFormField?.Label ?? dynamicFormField?.Name;
        }

        /// <summary>
        /// Returns a concatenated string
        /// </summary>
        /// <param name="fieldId"></param>
        /// <returns></returns>
        public string? GetFieldDetails(int fieldId)
        {
            var dynamicFormField = LayoutEditorComponent?.DynamicFormFields
                ?.FirstOrDefault(f => f.DynamicFormFieldId == fieldId);

            var documentField = LayoutEditorComponent?.DocumentFields
                ?.FirstOrDefault(f => f.Name == dynamicFormField?.DocumentFieldName);

            // Without a matching field, the label lookup also finds nothing, so this returns null.
            if (dynamicFormField is null)
            {
                return GetFieldLabel(fieldId);
            }
            

            // The delimiter stays empty until a part is written, so parts are joined without a
            // leading separator. For example: "KofaxField: K1 / CriteriaId: 3 - Label /
            // DocumentField: 7 - Name". With no parts, an empty string is returned.
            var delimiter = string.Empty;

            // This StringBuilder can be up to 3 `parameters` in length. As such, 256 is probably overkill, but I can't imagine the max length being much shorter
            // I also like the efficiency of pre-defining the max length for string operations like this.
            var bldr = new StringBuilder(256);

            if (dynamicFormField.KofaxFieldName.HasContent())
            {
                bldr.Append("KofaxField: ");
                bldr.Append(dynamicFormField.KofaxFieldName);
               delimiter = " / ";
            }

            if (dynamicFormField.CriteriaId.HasValue)
            {
                bldr.Append(delimiter);
                bldr.Append("CriteriaId: ");
                bldr.Append(dynamicFormField.CriteriaId);

                // The numeric id is always shown; the readable label is appended only when the
                // value is a defined Criteria member.
                if (Enum.IsDefined(typeof(Criteria), dynamicFormField.CriteriaId))
                {
                    bldr.Append(" - ");
                    bldr.Append(((Criteria)dynamicFormField.CriteriaId.Value).ToLabel());
                }

                delimiter = " / ";
            }


            if (documentField != null)
            {
                bldr.Append(delimiter);
                bldr.Append("DocumentField: ");
                bldr.Append(documentField.Id);
                bldr.Append(" - ");
                bldr.Append(documentField.Name);
            }

            return bldr.ToString();
        }

        /// <summary>
        /// Returns the DynamicFormFieldId based on the DynamicFormLayout correlated to the passed layoutId.
        /// </summary>
        /// <param name="layoutId"></param>
        /// <returns></returns>
        public int GetLayoutFieldId(int layoutId)
        {
            // This throws if FormLayouts is null or no layout has the id.
            return FormLayouts.FirstOrDefault(f => f.Id == layoutId).DynamicFormFieldId;
        }

        /// <summary>
        /// Creates a new layout using the `_service.AddLayoutAsync(layout)` then once the operation is complete 
        /// adds the created layout to this instance's `FormLayouts` property and clears the currently defined `EditingLayout` property.
        /// </summary>
        /// <param name="layout"></param>
        public async Task CreateLayoutAsync(DynamicFormLayout layout)
        {
            var localLayout = await _service.AddLayoutAsync(layout);
            if (localLayout != null)
            {
                EditingLayout = null;
                // The layout is added locally only when the service returned it. Other lists in
                // the form then rely on the forced reload.
                _layoutModified = true;
                FormLayouts?.Add(localLayout);
            }

            // The editor is closed even when creation returned nothing, so a failed create does
            // not leave the dialog open.
            EditingLayout = null;
            ViewModelHasChanged();
        }

        /// <summary>
        /// Updates an existing Layout with the new values.
        /// </summary>
        /// <param name="layout"></param>
        public async Task UpdateLayoutAsync(DynamicFormLayout layout)
        {
            // FormLayouts and the matching fields are updated only after the service call
            // completes. A thrown error leaves local state and the editor as they were.
            await _service.UpdateLayoutAsync(layout);

            _layoutModified = true;

            FormLayouts.ReplaceFirstWith(layout, (s, t) => s.Id == t.Id);

            if (Form is not null)
            {
                // Rendered fields hold their own copies of the layout values, so each field using
                // this layout is updated to show the change without a reload.
                var fields = Form.AllFields.Where(w => w.DynamicFormLayoutId == layout.Id);

                foreach (var field in fields)
                {
                    field.CssClassOverride = layout.CssClass;
                    field.Order = layout.Order;
                    field.Required = layout.Required;
                    field.ValidationMessage = layout.ValidationMessage;
                }
            }
            ViewModelHasChanged();
            // Passing the layout goes through the DynamicFormLayout case, which notifies listeners
            // for this layout id and clears EditingLayout.
            EditorClosed(layout);
        }

        /// <summary>
        /// Delete's a layout from the database and upon success  will remove it from the Forms `FormLayouts`
        /// property.
        /// </summary>
        /// <param name="layoutId"></param>
        public async Task DeleteLayoutAsync(int layoutId)
        {

            var layoutToRemove = FormLayouts?.FirstOrDefault(f => f.Id == layoutId);

            // The local lookup runs first, so an unknown id throws before any service call is
            // made.
            if (layoutToRemove == null)
            {
                throw new ApplicationException("Section requested to deleted doesn't exist in the form.");
            }

            await _service.DeleteLayoutAsync(layoutId);

            // The local entry is removed only after the service delete returns; a failed delete
            // keeps it.
            FormLayouts?.Remove(layoutToRemove);

            _layoutModified = true;

            ViewModelHasChanged();
        }

        /// <summary>
        /// Creates a new Section using the passed arg, then at the completion of the operation, updates
        /// the LayoutEditorComponent property to append the "Section" to the `.Sections` property, and clears the current
        /// `EditingSection` property. Finally, it updates the DropDown components so users may attach fields to the new section.
        /// </summary>
        /// <param name="section"></param>
        public async Task<DynamicFormSection?> CreateSectionAsync(DynamicFormSection section)
        {
            var created = await _service.CreateSectionAsync(section);

            if (created != null)
            {
                EditingSection = null;
                // Regenerating the dropdowns lets fields be attached to the new section at once.
                LayoutEditorComponent?.DynamicFormSections?.Add(created);
                
                LayoutEditorComponent?.RegenerateDropDowns<DynamicFormSection>();
            }
            
            ViewModelHasChanged();

            return created;
        }

        /// <summary>
        /// Updates a Section using the passed arg, then at the completion of the operation, updates
        /// the LayoutEditorComponent property to update the `.Sections` property, and clears the current
        /// `UpdatingSection` property.
        /// </summary>
        /// <param name="section"></param>
        public async Task UpdateSectionAsync(DynamicFormSection section)
        {
            await _service.UpdateSectionAsync(section);
            EditingSection = null;
            if (Form != null)
            {
                // Sections already rendered in the open form get the edited display values, and
                // all matches are updated.
                foreach (var itm in Form.Sections.Where(s => s.DynamicFormSectionId == section.DynamicFormSectionId))
                {
                    itm.Name = section.Name;
                    itm.Label = section.Label;
                    itm.ToolTip = section.ToolTip;
                    itm.CssClass = section.CssClass;
                    itm.Miscellaneous = section.Miscellaneous;
                }
            }
            ViewModelHasChanged();
        }

        public async Task CreateStateModifierAsync(DynamicFormLayoutStateModifier stateModifier)
        {
            var createdStateModifier = await _service.AddDynamicFormLayoutStateModifierAsync(stateModifier);
            // Unlike layouts, a failed create throws here and leaves EditingStateModifier open.
            if (createdStateModifier == null)
            {
                throw new ApplicationException("Unable to create new StateModifier.");
            }

            EditingStateModifier = null;
            // A new instance is stored with only the listed properties copied from the service
            // result.
            LayoutStateModifiers?.Add(new DynamicFormLayoutStateModifier
            {
                Id = createdStateModifier.Id,
                SourceDynamicFormLayoutId = createdStateModifier.SourceDynamicFormLayoutId,
                TargetFieldStateModificationId = createdStateModifier.TargetFieldStateModificationId,
                TargetDynamicFormLayoutId = createdStateModifier.TargetDynamicFormLayoutId,
                SourceFieldValue = createdStateModifier.SourceFieldValue,
            });

            ViewModelHasChanged();
        }

        public async Task UpdateStateModifierAsync(DynamicFormLayoutStateModifier stateModifier)
        {
            await _service.UpdateDynamicFormLayoutStateModifierAsync(stateModifier);

            EditingStateModifier = null;

            LayoutStateModifiers?.ReplaceFirstWith(stateModifier, (s, t) => s.Id == t.Id);

            ViewModelHasChanged();
        }

        public async Task DeleteStateModifierAsync(int stateModifierId)
        {
            // The lookup is by id, and the found instance is passed to the service and then
            // removed from the list.
            var stateToRemove = LayoutStateModifiers?.FirstOrDefault(f => f.Id == stateModifierId);

            if (stateToRemove == null)
            {
                throw new ApplicationException("State Modifier requested to deleted doesn't exist in the form.");
            }

            await _service.DeleteDynamicFormLayoutStateModifierAsync(stateToRemove);

            LayoutStateModifiers?.Remove(stateToRemove);

            ViewModelHasChanged();
        }
        /// <summary>
        /// Adds a FormField via the FormField Service, then at the completion appends the "Field" to the `LayoutEditorComponent.DynamicFormFields` value, as well as clears the `EditingFieldBase` value.
        /// It then regenerates the DropDowns so the newly added values exist in such scenarios.
        /// </summary>
        public async Task CreateFieldAsync(DynamicFormFieldBase field)
        {
            var localField = await _service.AddFieldAsync(field);
            if (localField != null)
            {
                LayoutEditorComponent?.DynamicFormFields?.Add(localField);
                LayoutEditorComponent?.RegenerateDropDowns<DynamicFormFieldBase>();
                EditingFieldBase = null;
                
            }
            ViewModelHasChanged();
        }

        /// <summary>
        /// Updates a FormField via the FormField Service, then at the completion , will 'replace' the original item with the updated item.
        /// It also clears the `EditingFieldBase` property, as the form is no longer being editing.
        /// It then regenerates the DropDowns so the newly added values exist in such scenarios.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public async Task<bool> UpdateFieldAsync(DynamicFormFieldBase field)
        {
            // Failures are logged and reported as false instead of thrown. The editors then stay
            // open and the local lists stay unchanged.
            try
            {
                await _service.EditFieldAsync(field);

                // This throws into the catch if LayoutEditorComponent or its field list is null.
                LayoutEditorComponent.DynamicFormFields.ReplaceFirstWith(field, (s, t) 
                    => s.DynamicFormFieldId == t.DynamicFormFieldId);

                LayoutEditorComponent.RegenerateDropDowns<DynamicFormFieldBase>();

                // Both editor properties are cleared because either may have been used to open
                // this field.
                EditingField = null;
                EditingFieldBase = null;

                ViewModelHasChanged();

                return true;
            }
            catch (Exception ex) {
                _logger.LogError(ex, "Error updating field.");
            }

            return false;

        }

        /// <summary>
        /// Deletes a section from the `layoutEditorComponent` instance using the `_service.DeleteSectionAsync(int)` then at the completion of the operation, removes the `DynamicFormSection`
        /// from the `.DynamicFormSections` property and recompiles the dropdowns for such a list.
        /// </summary>
        /// <param name="sectionId"></param>
        public async Task DeleteSectionAsync(int sectionId)
        {


            var sectionToRemove = LayoutEditorComponent?.DynamicFormSections
                ?.FirstOrDefault(f => f.DynamicFormSectionId == sectionId);

            if (sectionToRemove == null)
            {
                throw new ApplicationException("Section requested to deleted doesn't exist in the form.");
            }

            // The service is called only after the section is known locally; it is removed locally
            // only after success.
            await _service.DeleteSectionAsync(sectionId);

            LayoutEditorComponent?.DynamicFormSections?.Remove(sectionToRemove);

            LayoutEditorComponent?.RegenerateDropDowns<DynamicFormSection>();

            ViewModelHasChanged();
        }

        /// <summary>
        /// Deletes a field from the `layoutEditorComponent` instance using the `_service.DeleteFieldAsync(int)` then at the completion of the operation, removes the `DynamicFormFieldBase`
        /// from the `.DynamicFormFields` property and recompiles the dropdowns for such a list.
        /// </summary>
        /// <param name="dynamicFormFieldId"></param>
        public async Task DeleteFieldAsync(int dynamicFormFieldId)
        {
            

            var fieldToRemove = LayoutEditorComponent?.DynamicFormFields
                ?.FirstOrDefault(f => f.DynamicFormFieldId == dynamicFormFieldId);

            if (fieldToRemove == null)
            {
                throw new ApplicationException("Field requested to deleted doesn't exist in the form.");
            }

            // The local entry is removed only after the service delete returns.
            await _service.DeleteFieldAsync(dynamicFormFieldId);

            LayoutEditorComponent?.DynamicFormFields?.Remove(fieldToRemove);

            LayoutEditorComponent?.RegenerateDropDowns<DynamicFormFieldBase>();

            ViewModelHasChanged();
        }

        /// <summary>
        /// Creates a Group using the `_service.CreateGroupAsync(fieldGroup)` then at the completion of the operation, adds the new group to the `layoutEditorComponent` instance's `.DynamicFormFieldGroups` property and recompiles the dropdowns for such a list.
        /// Afterwards, it will clear the property `EditingGroup.`
        /// </summary>
        public async Task CreateGroupAsync(DynamicFormFieldGroup fieldGroup)
        {
            var returned = await _service.CreateGroupAsync(fieldGroup);
            if (returned != null)
            {
                EditingGroup = null;
                // Unlike the other steps, this line has no null check, so it throws if the editor
                // data is not loaded.
                LayoutEditorComponent.DynamicFormFieldGroups.Add(returned);
                LayoutEditorComponent?.RegenerateDropDowns<DynamicFormFieldGroup>();
            }

            ViewModelHasChanged();
        }

        /// <summary>
        /// Updates a FormGroup via the FormField Service, then at the completion , will 'replace' the original item with the updated item.
        /// It also clears the `EditingGroup` property, as the form is no longer being editing.
        /// It then regenerates the DropDowns so the newly added values exist in such scenarios.
        /// </summary>
        /// <param name="fieldGroup"></param>
        public async Task UpdateGroupAsync(DynamicFormFieldGroup fieldGroup)
        {
            // Local changes apply only when the service reports success. The change notice is
            // raised either way.
            if (await _service.UpdateGroupAsync(fieldGroup))
            {
                EditingGroup = null;

                LayoutEditorComponent.DynamicFormFieldGroups.ReplaceFirstWith(fieldGroup, (s,t) => s.DynamicFormFieldGroupId == t.DynamicFormFieldGroupId);

                LayoutEditorComponent?.RegenerateDropDowns<DynamicFormFieldGroup>();

                // Groups in every section of the open form get the edited display values.
                Form?.Sections.ForEach(f =>
                {
                    var itms = f.Groups.Where(w => w.DynamicFormFieldGroupId == fieldGroup.DynamicFormFieldGroupId);

                    foreach (var itm in itms)
                    {
                        itm.Name = fieldGroup.Name;
                        itm.Label = fieldGroup.Label;
                        itm.ToolTip = fieldGroup.ToolTip;
                        itm.CssClass = fieldGroup.CssClass;
                        itm.Miscellaneous = fieldGroup.Miscellaneous;
                    }
                });
            }

            ViewModelHasChanged();
        }
        /// <summary>
        /// Deletes a group from the `layoutEditorComponent` instance using the `_service.DeleteGroupAsync(int)` then at the completion of the operation, removes the `DynamicFormFieldGroup`
        /// from the `.DynamicFormFieldGroups` property and recompiles the dropdowns for such a list.
        /// </summary>
        /// <param name="groupId"></param>
        public async Task DeleteGroupAsync(int groupId)
        {

            var group = LayoutEditorComponent?.DynamicFormFieldGroups
                ?.FirstOrDefault(f => f.DynamicFormFieldGroupId == groupId);

            // Dropdowns are rebuilt from the list before the removal. The removed group's dropdown
            // entry is therefore deleted directly below.
            LayoutEditorComponent?.RegenerateDropDowns<DynamicFormFieldGroup>();

            if (group == null)
            {
                throw new ApplicationException("Group requested to deleted doesn't exist in the form.");
            }

            await _service.DeleteGroupAsync(groupId);

            LayoutEditorComponent?.DynamicFormFieldGroups?.Remove(group);
            LayoutEditorComponent?.DynamicFormFieldGroupDropDownItems?.Remove(groupId);

            
            ViewModelHasChanged();
        }

        /// <summary>
        /// Adds FormField Value through the service, then will append the value to the `EditingField.Values` list, as well as appending it to all fields
        /// in the form that share the same `DocumentFieldName` and `CriteriaId` as the search parameters.
        /// </summary>
        /// <param name="value"></param>
        public async Task AddFieldValueAsync(DynamicFormFieldValue value)
        {

            // Local lists change only when the service returns the created value.
            var response = await _service.AddDynamicFormFieldValueAsync(value);
            if (response != null)
            {
                EditingField?.Values.Add(response);

                //Only add to those that match the criteriaId
                foreach (var itm in Form.AllFields.Where(f => f.DocumentFieldName == value.DocumentFieldName && f.CriteriaId == value.CriteriaId))
                {
                    itm.Values.Add(response);
                }
            }

            ViewModelHasChanged();
        }

        /// <summary>
        /// Updates FormField Value through the service, then will find all items where the `DocumentFieldName` and `CriteriaId` match, then `replace` each of those items with the new item passed in the parameters. 
        /// </summary>
        /// <param name="value"></param>
        public async Task UpdateFieldValueAsync(DynamicFormFieldValue value)
        {
            if (await _service.UpdateDynamicFormFieldValueAsync(value))
            {
                // Matches are by value id, and only the first match in each list is replaced.
                EditingField?.Values.ReplaceFirstWith(value, (s, t) => s.DynamicFormFieldValueId == t.DynamicFormFieldValueId);

                foreach (var itm in Form.AllFields.Where(f => f.DocumentFieldName == value.DocumentFieldName && f.CriteriaId == value.CriteriaId))
                {
                    itm.Values.ReplaceFirstWith(value, (s, t) => s.DynamicFormFieldValueId == t.DynamicFormFieldValueId);
                }
            }

            ViewModelHasChanged();
        }

        /// <summary>
        /// Deleted a FormField Value through the service, then will `Remove` the item from the `.Values` property of the `EditingField.
        /// Also searches the `Form.AllFields` items where the `DocumentFieldName` and `CriteriaId` match and removes any matches from its `.Values` property.
        /// </summary>
        /// <param name="value"></param>
        public async Task DeleteFieldValueAsync(DynamicFormFieldValue value)
        {
            // No success check is made here. Local removal follows unless the service throws.
            await _service.DeleteDynamicFormFieldValueAsync(value);

            // Removal from EditingField uses the list's own equality, while the other fields are
            // matched by value id.
            EditingField?.Values.Remove(value);

            foreach (var itm in Form.AllFields.Where(f => f.DocumentFieldName == value.DocumentFieldName && f.CriteriaId == value.CriteriaId))
            {
                var found = itm.Values.FirstOrDefault(f => f.DynamicFormFieldValueId == value.DynamicFormFieldValueId);
                if (found != null)
                {
                    itm.Values.Remove(found);
                }
            }

            ViewModelHasChanged();
        }

        /// <summary>
        /// Creates a starter-Form with a 'default' section in the database, then at the completion of the request will append the value to the `LayoutEditorComponent` instance.
        /// It will also clear the property `EditingForm`, signifying the form is no longer in editing mode.
        /// </summary>
        /// <param name="form"></param>
        public async Task CreateFormAsync(DynamicFormBase form)
        {
            var returned = await _service.CreateDynamicFormAsync(form);
            // The returned form is added as is, without a null check.
            LayoutEditorComponent?.DynamicForms?.Add(returned);
            EditingForm = null;
            ViewModelHasChanged();
        }

        /// <summary>
        /// Updates a FormBase via the FormField Service, then at the completion , will 'replace' the original item with the updated item.
        /// It also clears the `EditingForm` property, as the form is no longer being editing.
        /// </summary>
        /// <param name="form"></param>
        public async Task UpdateFormAsync(DynamicFormBase form)
        {
            await _service.UpdateDynamicFormAsync(form);
            
            LayoutEditorComponent?.DynamicForms?.ReplaceFirstWith(form, (s, t) => s.DynamicFormId == t.DynamicFormId);

            EditingForm = null;

            ViewModelHasChanged();
        }

        /// <summary>
        /// This method is used to determine if all forms in the current dynamic form should be visible.
        /// It sets the show hidden field on the dynamic form view model based on the passed in boolean or null value.
        /// It then calls the notify layout state changed function for the layout of every hidden field.
        /// </summary>
        /// <param name="b"></param>
        public void ShowHiddenFields(bool? b)
        {
            // A null argument counts as false and hides hidden fields.
            _dynamicFormViewModel.ShowHiddenFields = b.GetValueOrDefault();

            // Only fields that are not visible and have a layout id are refreshed. Visible fields
            // are unaffected by this toggle.
            foreach (var itm in _dynamicFormViewModel.Form.AllFields.Where(w => !w.Visible))
            {
                if(itm.DynamicFormLayoutId.HasValue)
                    _dynamicFormViewModel.NotifyLayoutStateHasChanged?.Invoke(itm.DynamicFormLayoutId.Value);
            }
        }
    }
}
