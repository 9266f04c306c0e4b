/*
 * Renders a dynamic form either inside a CpWindow modal or inline, and nothing of the form appears
 * until FormIsReady sees the form, ActiveSections and EditContext all set. Both paths build an
 * EditForm over the shared EditContext, then one Section component for each active section, then a
 * submit button, and a valid submit goes to HandleValidSubmit. The inline path stores the wrapping
 * div in FormWrapper, and both paths store the EditForm instance in EditingForm.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    public class DynamicFormRender : DynamicFormRenderBase
    {
        /// <summary>
        /// Added as a valueless attribute to every element this class renders, so styles keyed on
        /// it match the generated markup.
        /// </summary>
        private const string ScopeAttribute = "b-0ootajjazs";
        private const string RecaptchaSiteKey = "YOUR_RECAPTCHA_SITE_KEY";

        [Inject]
        private IFtPdfViewer PdfViewer { get; set; }

        /// <summary>
        /// All three must be non-null, because the sections loop and the EditForm both dereference
        /// them during rendering.
        /// </summary>
        private bool FormIsReady => base.ViewModel.Form != null && ActiveSections != null && EditContext != null;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The modal branch returns before the readiness check, so the window can show before
            // the form loads; RenderModalContent then checks FormIsReady itself and leaves the
            // window body empty.
            if (IsModal)
            {
                builder.OpenComponent<CpWindow>(0);
                builder.AddComponentParameter(1, "WindowTitle", base.ViewModel.Form?.Name);
                builder.AddComponentParameter(2, "Width", "1200px");
                builder.AddComponentParameter(3, "CanMaximize", false);
                builder.AddComponentParameter(4, "CanMinimize", false);
                builder.AddComponentParameter(5, "Visible", WindowIsVisible);
                // Keeps WindowIsVisible in step when the window closes itself, and because the
                // callback targets this component, that change re-renders it.
                builder.AddComponentParameter(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => WindowIsVisible = value));
                builder.AddComponentParameter(7, "ChildContent", (RenderFragment)RenderModalContent);
                builder.CloseComponent();
                return;
            }

            if (!FormIsReady)
            {
                return;
            }

            // The inline path uses sequence numbers from 31 upward, apart from the modal branch's
            // 0 to 7, so the diff never matches frames across the two branches.
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "id", "capture");
            builder.AddAttribute(33, "class", "form-wrap dynamic-form-wrap");
            builder.AddAttribute(34, ScopeAttribute);
            // FormWrapper is assigned only after this render has been applied and only on the
            // inline path, so it is not set while the form shows as a modal.
            builder.AddElementReferenceCapture(35, value => FormWrapper = value);

            builder.OpenComponent<EditForm>(36);
            builder.AddComponentParameter(37, "EditContext", EditContext);
            builder.AddComponentParameter(38, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            builder.AddComponentParameter(39, "ChildContent", (RenderFragment<EditContext>)(context => content =>
            {
                RenderSections(content, 40);
                content.AddMarkupContent(41, "\r\n                ");
                RenderSubmitButton(content, 42);
            }));
            // EditingForm is set once the EditForm instance exists, which lets other members reach
            // the form after the first render.
            builder.AddComponentReferenceCapture(43, value => EditingForm = (EditForm)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void RenderModalContent(RenderTreeBuilder builder)
        {
            if (!FormIsReady)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "capture");
            builder.AddAttribute(2, "class", "content form-wrap dynamic-form-wrap");
            builder.AddAttribute(3, ScopeAttribute);

            builder.OpenComponent<EditForm>(4);
            builder.AddComponentParameter(5, "EditContext", EditContext);
            builder.AddComponentParameter(6, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
            // In the modal, the submit button also sits inside the EditForm so that a submit fires
            // OnValidSubmit.
            builder.AddComponentParameter(7, "ChildContent", (RenderFragment<EditContext>)(context => content =>
            {
                RenderSections(content, 8);
                content.AddMarkupContent(10, "\r\n                ");
                RenderSubmitButton(content, 11);
            }));
            builder.AddComponentReferenceCapture(9, value => EditingForm = (EditForm)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void RenderSections(RenderTreeBuilder builder, int sequence)
        {
            // The region gives the callee its own sequence space, so its local numbers from 0
            // cannot collide with the caller's numbers.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-wrap");
            builder.AddAttribute(2, ScopeAttribute);
            foreach (var section in ActiveSections)
            {
                // Every Section shares sequence 3 and has no key, so across re-renders the
                // components are matched to sections by their position in ActiveSections.
                builder.OpenComponent<Section>(3);
                builder.AddComponentParameter(4, "FormSection", section);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void RenderSubmitButton(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "data-sitekey", RecaptchaSiteKey);
            builder.AddAttribute(2, "data-callback", "onSubmit");
            builder.AddAttribute(3, "data-action", "submit");
            builder.AddAttribute(4, "class", "btn btn-primary");
            builder.AddAttribute(5, "type", "submit");
            builder.AddAttribute(6, ScopeAttribute);
            // The button is type submit inside the EditForm, so clicking it runs validation and,
            // if that passes, OnValidSubmit.
            builder.AddContent(7, ButtonLabel);
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
