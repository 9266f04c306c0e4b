/*
 * Steps a wizard through a dynamic form's active sections, with _wizardStep holding the index of
 * the section shown. Step changes from the wizard control and from the Next and Previous helpers
 * all pass through one handler. That handler validates the current section when moving forward and
 * removes a captured form when moving back. The new index is stored only if the change was not
 * cancelled.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.WebUtilities;
using Telerik.Blazor.Components;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    public partial class DynamicFormWizardRender : DynamicFormRenderBase
    {
        /// <summary>
        /// Zero-based index into ActiveSections, reset to 0 when the form is rendered.
        /// </summary>
        private int _wizardStep;

        private async Task OnWizardStep(WizardStepChangeEventArgs args)
        {
            Logger.LogDebug("Wizard step from {CurrentStep} to {TargetStep}", _wizardStep, args.TargetIndex);
            await JsRuntime.InvokeVoidAsync("scrollToTop");

            // Check if going forward and validate current step
            if (args.TargetIndex > _wizardStep)
            {
                // Validate current section before proceeding
                var currentSection = ActiveSections[_wizardStep];
                // Only the section being left is checked, so a jump from step 1 to 3 validates
                // ActiveSections[1] alone.
                await OnWizardStep(args, currentSection);
            }

            // If going back, remove any captured forms
            if (args.TargetIndex < _wizardStep)
            {
                Logger.LogDebug("Removing image at index {wizardStep}", args.TargetIndex);
                // Going from step 2 back to step 1 removes the form captured at index 1.
                RemoveLastCapturedForm(args.TargetIndex);
            }

            // The overload sets IsCancelled on failed validation, keeping the wizard on its
            // current step.
            if (!args.IsCancelled) _wizardStep = args.TargetIndex;
        }

        private async Task OnWizardStep(WizardStepChangeEventArgs args, Models.BusinessModels.Dynamic.Form.DynamicFormSection section)
        {
            // Only fields already marked invalid are revalidated before AllFieldsValid decides.
            var notValidFields = section.AllVisibleFields.Where(x => !x.IsValid).ToList();
            foreach (var field in notValidFields)
            {
                await ViewModel.ValidateFieldAsync(field);
            }

            if (!section.AllFieldsValid)
            {
                Notification.Show("Please fill out all required fields before continuing.", "warning");
                args.IsCancelled = true;
                section.IsSectionValid = false;
                return;
            }

            section.IsSectionValid = true;

            // Reached only once the section has passed validation.
            await CaptureForm();
            _ = JsRuntime.InvokeVoidAsync("scrollToTop");
            StateHasChanged();
        }


        private Task OnWizardNext()
        {
            var args = new WizardStepChangeEventArgs
            {
                TargetIndex = _wizardStep + 1
            };
            return OnWizardStep(args);
        }

        private Task OnWizardPrevious()
        {
            var args = new WizardStepChangeEventArgs
            {
                TargetIndex = _wizardStep - 1
            };
            return OnWizardStep(args);
        }

        protected override void RenderForm()
        {
            _wizardStep = 0;
            base.RenderForm();
        }
    }
}
