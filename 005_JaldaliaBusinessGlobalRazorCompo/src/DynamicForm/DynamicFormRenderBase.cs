/*
 * Loads a dynamic form definition into the view model, shows it (in a window when IsModal is set),
 * validates it, screenshots it through JavaScript and submits it. A caller starts with either
 * RenderDynamicForm overload, which loads the form and then calls RenderForm to build the
 * EditContext. On submit, HandleValidSubmit re-validates the visible fields and captures the form
 * image. It then goes to SubmitForm either directly or through the script captcha callback, and
 * ViewModel.SubmitForm reports back through SubmitResult. The _submitting flag drives ButtonLabel
 * from a passed validation until the result arrives. Script can also push field values through the
 * static SetFieldValue, which reaches only the most recently initialized instance.
 */
using global::Microsoft.AspNetCore.Components.Forms;
using global::Microsoft.AspNetCore.Components;
using global::Microsoft.JSInterop;
using global::Jaldalia.Business.Global.Client.Services;
using global::Jaldalia.Business.Global.Client.ViewModels;
using global::Jaldalia.Business.Global.Client;
using global::Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    public class DynamicFormRenderBase : ComponentViewModelBase<DynamicFormViewModel>
    {
        [Inject] private DynamicFormService DynamicFormService { get; set; }
        [Inject] private IJSRuntime BaseJsRuntime { get; set; }
        [Inject] private IFtNotification BaseNotification { get; set; }
        [Inject] private ILogger<DynamicFormRenderBase> Logger { get; set; }

        /// <summary>
        /// Copied into WindowIsVisible each time RenderForm runs, so the default of true opens the
        /// window whenever a form is rendered.
        /// </summary>
        [Parameter] public bool IsModal { get; set; } = true;
        /// <summary>
        /// When true, submission waits for the verifyCaptcha script to call back with a string;
        /// when false, the form is submitted with an empty string instead.
        /// </summary>
        [Parameter] public bool SubmitCaptcha { get; set; } = true;


        protected EditForm EditingForm;
        protected EditContext EditContext;
        protected bool WindowIsVisible;
        /// <summary>
        /// Set by RenderDynamicForm; when present it runs after a successful submit in place of the
        /// default "Form submitted." notification.
        /// </summary>
        private Func<Task> _onSuccess;
        /// <summary>
        /// Stays null until RenderDynamicForm sets it; RenderForm turns null into "Submit".
        /// </summary>
        private string _submitButtonLabel;
        private bool _submitting;
        /// <summary>
        /// Static, so it points at whichever instance ran OnInitialized last. SetFieldValue from
        /// script reaches only that component, until it leaves the page and Dispose lets it go.
        /// </summary>
        private static Func<int, string, Task> _changeValueActionAsync;

        /// <summary>
        /// Renders nothing by itself, so any visible markup comes from a derived component that
        /// overrides this.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }

        /// <summary>
        /// When true, OnParametersSet calls RenderForm on every parameter update; RenderForm does
        /// nothing while the view model has no form.
        /// </summary>
        [Parameter]
        public bool PreRendered { get; set; }

        protected IFtNotification Notification
        {
            get
            {
                return BaseNotification;
            }

        }
        protected IJSRuntime JsRuntime
        {
            get
            {
                return BaseJsRuntime;
            }
        }


        /// <summary>
        /// Label on submit button.
        /// </summary>
        protected string ButtonLabel
        {
            get
            {
                if (_submitting)
                {
                    return "Please Wait...";
                }
                else
                {
                    return _submitButtonLabel;
                }
            }
        }

        public List<DynamicFormSection> ActiveSections
        {
            get
            {
                // Yields null when the view model or form is missing. Otherwise it keeps sections
                // that have at least one visible field, counting both direct fields and fields
                // inside groups, sorted by Order. For example, a section whose direct fields are
                // all hidden but whose group holds one visible field is kept.
                return ViewModel?.Form?.Sections
                    .Where(w => w.Fields.Any(a => a.Visible) || w.Groups.SelectMany(s => s.Fields).Any(a => a.Visible))
                    .OrderBy(o => o.Order)
                    .ToList();
            }
        }

        protected ElementReference FormWrapper { get; set; }

        protected override void OnParametersSet()
        {
            if (PreRendered)
            {
                RenderForm();
            }
            base.OnParametersSet();
        }

        protected override void OnInitialized()
        {
            // Each initialization overwrites the shared delegate, so a second form on the page
            // takes script updates away from the first.
            _changeValueActionAsync = LocalChangeValueAsync;
            base.OnInitialized();
        }

        /// <summary>
        /// Lets go of the script's action only when it still points at this instance, so a form
        /// initialized later keeps it.
        /// </summary>
        public override void Dispose()
        {
            if (_changeValueActionAsync?.Target == this)
            {
                _changeValueActionAsync = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Renders a dynamic form.
        /// </summary>
        /// <param name="classificationLabel">Classification label.</param>
        /// <param name="formName">Form label.</param>
        /// <param name="submitButtonLabel">Submit button label.</param>
        /// <param name="documentTypeName">Document type name.</param>
        /// <param name="documentKeyId">Document key value; (ex. DeviceEventId)</param>
        /// <param name="onSuccess">Task to run after form has successfully submitted.</param>
        public async Task RenderDynamicForm(string classificationLabel, string formName, string documentTypeName, int? documentKeyId, string submitButtonLabel, Func<Task> onSuccess)
        {
            // Resolves the numeric form id from the three names, then defers to the id-based
            // overload for loading and rendering.
            int dynamicFormId = await DynamicFormService.GetDynamicFormId(classificationLabel, formName, documentTypeName);
            Logger.LogDebug("Dynamic form Id returned: {dynamicFormId}", dynamicFormId);
            await RenderDynamicForm(dynamicFormId, documentKeyId,submitButtonLabel, onSuccess);
        }

        /// <summary>
        /// Render Dynamic Form.
        /// </summary>
        /// <param name="dynamicFormId">Dynamic form identifier.</param>
        /// <param name="submitButtonLabel">Submit button label.</param>
        /// <param name="documentKeyId">Document key value; (ex. DeviceEventId)</param>
        /// <param name="onSuccess">Task to run after form has successfully submitted.</param>
        public async Task RenderDynamicForm(int dynamicFormId, int? documentKeyId, string submitButtonLabel, Func<Task> onSuccess)
        {
            // The label must be assigned before RenderForm, which fills in "Submit" only when it
            // is still null.
            await ViewModel.LoadAsync(new LoadDynamicFormParameters(dynamicFormId, null, documentKeyId));
            _onSuccess = onSuccess;
            _submitButtonLabel = submitButtonLabel;
            RenderForm();
        }

        protected virtual void RenderForm()
        {
            // Returns without building an EditContext or showing the window when loading produced
            // no form.
            if (ViewModel.Form is null)
            {
                return;
            }

            if (_submitButtonLabel is null)
            {
                _submitButtonLabel = "Submit";
            }

            // A fresh EditContext on each render ties validation to the form instance that was
            // just loaded.
            EditContext = new EditContext(ViewModel.Form);
            WindowIsVisible = IsModal;

            StateHasChanged();
        }

        /// <summary>
        /// CaptureForm appends one entry per successful capture, and RemoveLastCapturedForm removes
        /// entries by index; the whole list is sent with each submission.
        /// </summary>
        internal List<string> PngFileDataUrlList { get; } = new List<string>();

        internal async Task CaptureForm()
        {
            Logger.LogDebug("Capturing form.");

            try
            {
                string formWrapperIdMessage = $"Form Wrapper ID: {FormWrapper.Id}";

                Logger.LogDebug(formWrapperIdMessage);

                // The string returned by the captureForm script is stored as is. Any failure,
                // including a null result hitting Length, is logged and swallowed, so submission
                // continues without that image.
                string png = await JsRuntime.InvokeAsync<string>("captureForm", FormWrapper);

                string pngImageLengthMessage = $"PNG Length: {png.Length}";

                Logger.LogDebug(pngImageLengthMessage);

                Logger.LogDebug("Before add to PngFileDataUrlList Image Count {count}.", PngFileDataUrlList.Count);

                PngFileDataUrlList.Add(png);

                Logger.LogDebug("After add to PngFileDataUrlList Image Count {count}.", PngFileDataUrlList.Count);
            }
            catch (Exception ex)
            {
                Logger.LogError("Capture Form Exception: {ex}", ex.ToString());
            }
        }

        internal void RemoveLastCapturedForm(int index)
        {
            Logger.LogDebug("Removing last captured form image.");

            // Removes the entry at the given index, not necessarily the last one; an index outside
            // the list throws ArgumentOutOfRangeException.
            PngFileDataUrlList.RemoveAt(index);

            Logger.LogDebug("Image Count {count}", PngFileDataUrlList.Count);
        }

        protected async Task HandleValidSubmit()
        {
            Logger.LogDebug("Handle Valid Submit - Invalid Fields Checking");
            // Only fields already flagged invalid are re-validated, all at once, and the list is
            // then rebuilt from the updated flags.
            var invalidFields = ViewModel.Form.AllVisibleFields.Where(a => !a.IsValid).ToList();

            if (invalidFields.Any())
            {
                var fieldValidationTasks = new List<Task>();

                foreach (var invalidField in invalidFields)
                {
                    fieldValidationTasks.Add(ViewModel.ValidateFieldAsync(invalidField));
                }

                await Task.WhenAll(fieldValidationTasks);

                // check the visible fields again
                invalidFields = ViewModel.Form.AllVisibleFields.Where(a => !a.IsValid).ToList();
            }

            if (invalidFields.Any())
            {
                // Each invalid field contributes its error message, or its label when the message
                // is null; duplicates are dropped and the rest are joined with spaces. For
                // example, two fields saying "Required" and one unlabeled-message field "Email"
                // give "Required Email".
                string errorMessages = string.Join(" ", invalidFields.Select(s => s.ErrorMessage ?? s.Label).Distinct());

                foreach (var invalidField in invalidFields)
                {
                    Logger.LogDebug($"Error occured for the following field:{invalidField.Label} value: {invalidField.Value} error message:{invalidField.ErrorMessage}.", invalidField.Label, invalidField.Value, invalidField.ErrorMessage);
                }

                Notification.Show(errorMessages, "error");

                return;
            }

            // Setting the flag and re-rendering before the capture switches the button to "Please
            // Wait..." while the slower script calls run.
            _submitting = true;

            Logger.LogDebug("Handle Valid Submit - State Has Changed");
            StateHasChanged();
            Logger.LogDebug("Handle Valid Submit - Capture Form");

            // The capture happens before submission so that the new image is in PngFileDataUrlList
            // when SubmitForm passes the list on.
            await CaptureForm();

            if (SubmitCaptcha)
            {
                // SubmitForm is handed over as the callback, so the form is submitted only if the
                // captcha script invokes it with its string.
                await GenerateCaptcha(SubmitForm);
            }
            else
            {
                await SubmitForm(string.Empty);
            }
        }

        private Task SubmitForm(string arg)
        {
            // SubmitResult is passed as the completion callback, so the outcome of the view
            // model's submit decides what happens to the window and notifications.
            return ViewModel.SubmitForm(arg, PngFileDataUrlList, SubmitResult);
        }

        private async Task SubmitResult(bool success, string message)
        {
            // Cleared on both outcomes so the button label returns and the user can resubmit after
            // an error.
            _submitting = false;

            if (!success)
            {
                // A null message from the view model falls back to a generic retry text; the
                // window stays open.
                message = message ?? "An error occurred while submitting your form. Please try again.";
                Notification.Show(message, "error");
                StateHasChanged();

                return;
            }

            if (_onSuccess is not null)
            {
                await _onSuccess();
            }
            else
            {
                Notification.Show("Form submitted.", "success");
            }

            // The window closes after success whether the caller's callback or the default
            // notification ran.
            WindowIsVisible = false;

            StateHasChanged();
        }

        private async Task GenerateCaptcha(Func<string, Task> postCaptchaAction)
        {
            // The delegate reaches the verifyCaptcha script wrapped by
            // CallBackInteropWrapper.Create; this call itself does not submit anything.
            await JsRuntime.InvokeVoidAsync("verifyCaptcha", CallBackInteropWrapper.Create(postCaptchaAction));
        }

        /// <summary>
        /// Left empty, so view model change notifications cause no extra work here.
        /// </summary>
        public override void OnViewModelChange()
        {

        }

        /// <summary>
        /// Method used by JS to invoke the set field value action.
        /// </summary>
        /// <param name="dynamicFormFieldId">Dynamic form layout Id to return.</param>
        /// <param name="value">Value to set.</param>
        [JSInvokable("setFieldValue")]
        public static async Task SetFieldValue(int dynamicFormFieldId, string value)
        {
            // The delegate is null before any instance initializes and after the owning instance
            // is disposed; in those cases the call from script is silently ignored.
            if (_changeValueActionAsync is not null)
            {
                await _changeValueActionAsync(dynamicFormFieldId, value);
            }
        }

        /// <summary>
        /// Action assigned to _changeValueActionAsync on initialization.
        /// </summary>
        /// <param name="dynamicFormLayoutId">Dynamic form layout Id.</param>
        /// <param name="value">value.</param>
        private async Task LocalChangeValueAsync(int dynamicFormLayoutId, string value)
        {
            Logger.LogDebug("{Action} invoked with values {layoutId}, {value}", nameof(LocalChangeValueAsync), dynamicFormLayoutId, value);

            // The id from script is compared with DynamicFormLayoutId across all fields, visible
            // or not; a missing form or no match ends the call.
            var field = ViewModel.Form?.AllFields.FirstOrDefault(f => f.DynamicFormLayoutId == dynamicFormLayoutId);

            if (field is null || field.DynamicFormLayoutId is null)
            {
                return;
            }

            Logger.LogDebug("Setting layout Id {layoutId} to {value}", dynamicFormLayoutId, value);
            // The value is assigned and then validated so that the field's IsValid and
            // ErrorMessage reflect the pushed value before the next submit check.
            field.Value = value;

            Logger.LogDebug("Invoking {action}", nameof(this.ViewModel.ValidateFieldAsync));
            await ViewModel.ValidateFieldAsync(field);
        }
    }
}
