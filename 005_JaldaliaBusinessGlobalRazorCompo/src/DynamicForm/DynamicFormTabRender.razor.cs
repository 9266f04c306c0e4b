/*
 * Renders a dynamic form as a tab strip with one tab per active section, either inside a CpWindow
 * popup when IsModal is set or inline under an h3 heading. Its state comes from
 * DynamicFormRenderBase: ViewModel.Form, ActiveSections and EditContext must all be non-null
 * before any form markup appears, and WindowIsVisible, FormWrapper and EditingForm are written
 * back from here. Both branches wrap the form in a CascadingValue named RenderType, send valid
 * submissions to HandleValidSubmit and end with a submit button whose text is ButtonLabel.
 */
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    /// <summary>
    /// Tab-strip layout of the shared dynamic form renderer; it adds no state of its own and only
    /// decides how the base class's sections are laid out.
    /// </summary>
    public class DynamicFormTabRender : DynamicFormRenderBase
    {
        /// <summary>
        /// Builds either the modal tree or the inline tree on each render; the two branches use
        /// separate sequence numbers, so switching IsModal replaces the whole subtree instead of
        /// patching it.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // In the modal case the window itself is always rendered, even before the form data is
            // ready; only its body waits for the null checks further down.
            if (IsModal)
            {
                __builder.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.CpWindow>(0);
                // Form may still be null here, so the null-conditional gives the window a null
                // title until the form is loaded.
                __builder.AddComponentParameter(1, "WindowTitle", ViewModel.Form?.Name);
                __builder.AddComponentParameter(2, "CanMaximize", false);
                __builder.AddComponentParameter(3, "CanMinimize", false);
                // Visible and VisibleChanged together form a two-way binding: when the window
                // closes itself, the callback writes false back into WindowIsVisible and the
                // component re-renders.
                __builder.AddComponentParameter(4, "Visible", WindowIsVisible);
                __builder.AddComponentParameter(5, "VisibleChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => WindowIsVisible = __value, WindowIsVisible)));
                __builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    // Without this guard, the foreach over ActiveSections and the EditForm setup
                    // would fail on a form that is not loaded yet; the window then shows an empty
                    // body.
                    if (ViewModel.Form is not null && ActiveSections is not null && EditContext is not null)
                    {
                        // Any descendant that declares a cascading parameter named RenderType
                        // receives the integer 1 from here; the inline branch cascades the same
                        // value.
                        __builder2.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<int>>(7);
                        __builder2.AddComponentParameter(8, "Value", 1);
                        __builder2.AddComponentParameter(9, "Name", "RenderType");
                        __builder2.AddAttribute(10, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                        {
                            __builder3.OpenElement(11, "div");
                            __builder3.AddAttribute(12, "id", "capture");
                            __builder3.AddAttribute(13, "class", "content form-wrap dynamic-form-wrap");
                            __builder3.AddAttribute(14, "b-vn6wnyfu7m");
                            // FormWrapper is assigned only after the element is rendered, so it is
                            // still unset during the first render and is usable from OnAfterRender
                            // onward.
                            __builder3.AddElementReferenceCapture(15, (__value) => {
                                FormWrapper = __value;
                            }
                            );
                            // The EditForm is driven by the base class's EditContext instead of a
                            // Model, so validation state lives in that shared context and survives
                            // re-renders.
                            __builder3.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(16);
                            __builder3.AddComponentParameter(17, "EditContext", EditContext);
                            // HandleValidSubmit runs only when a submit passes EditContext
                            // validation; an invalid submit leaves it uncalled.
                            __builder3.AddComponentParameter(18, "OnValidSubmit", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, HandleValidSubmit));
                            __builder3.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder4) =>
                                {
                                    __builder4.OpenComponent<global::Telerik.Blazor.Components.TelerikTabStrip>(20);
                                    __builder4.AddComponentParameter(21, "TabPosition", global::Telerik.Blazor.TabPosition.Top);
                                    __builder4.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
                                    {
                                        // Tabs appear in the order of ActiveSections; an empty
                                        // list still renders the tab strip and the button, just
                                        // with no tabs.
                                        foreach (DynamicFormSection _section in ActiveSections)
                                        {
                                            __builder5.OpenComponent<global::Telerik.Blazor.Components.TabStripTab>(23);
                                            // In the modal layout the tab caption is the section's
                                            // Label, while the inline layout uses the section's
                                            // Name.
                                            __builder5.AddComponentParameter(24, "Title", _section.Label);
                                            __builder5.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                                __builder6.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.DynamicForm.Section>(26);
                                                // The section heading is suppressed because the tab
                                                // caption already shows it.
                                                __builder6.AddComponentParameter(27, "ShowTitle", (bool?)false);
                                                __builder6.AddComponentParameter(28, "FormSection", _section);
                                                // Keying each Section by its Name lets the renderer
                                                // match Section instances to sections by identity
                                                // when ActiveSections changes, instead of by
                                                // position.
                                                __builder6.SetKey(_section.Name);
                                                __builder6.CloseComponent();
                                            }
                                            ));
                                            __builder5.CloseComponent();
                                        }
                                    }
                                    ));
                                    __builder4.CloseComponent();
                                    __builder4.AddMarkupContent(29, "\r\n                        ");
                                    // Because the button has type submit and sits inside the
                                    // EditForm, clicking it triggers validation and then
                                    // OnValidSubmit.
                                    __builder4.OpenElement(30, "button");
                                    __builder4.AddAttribute(31, "data-sitekey", "RECAPTCHA_SITE_KEY");
                                    __builder4.AddAttribute(32, "data-callback", "onSubmit");
                                    __builder4.AddAttribute(33, "data-action", "submit");
                                    __builder4.AddAttribute(34, "class", "btn btn-primary");
                                    __builder4.AddAttribute(35, "type", "submit");
                                    __builder4.AddAttribute(36, "b-vn6wnyfu7m");
                                    // ButtonLabel is added as text content, so any markup in it is
                                    // escaped rather than rendered.
                                    __builder4.AddContent(37, ButtonLabel);
                                    __builder4.CloseElement();
                                }
                            ));
                            // EditingForm, like FormWrapper, is only set once the EditForm
                            // component has been rendered.
                            __builder3.AddComponentReferenceCapture(38, (__value) => {
                                EditingForm = (Microsoft.AspNetCore.Components.Forms.EditForm)__value;
                            }
                            );
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                        }
                        ));
                        __builder2.CloseComponent();
                    }
                }
                ));
                __builder.CloseComponent();
            }
            else if (ViewModel.Form is not null && ActiveSections is not null && EditContext is not null)
            {
                __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<int>>(39);
                __builder.AddComponentParameter(40, "Value", 1);
                __builder.AddComponentParameter(41, "Name", "RenderType");
                __builder.AddAttribute(42, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenElement(43, "div");
                    __builder2.AddAttribute(44, "id", "capture");
                    __builder2.AddAttribute(45, "class", "form-wrap dynamic-form-wrap");
                    __builder2.AddAttribute(46, "b-vn6wnyfu7m");
                    __builder2.AddElementReferenceCapture(47, (__value) => {
                        FormWrapper = __value;
                    }
                    );
                    __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(48);
                    __builder2.AddComponentParameter(49, "EditContext", EditContext);
                    __builder2.AddComponentParameter(50, "OnValidSubmit", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, HandleValidSubmit));
                    __builder2.AddAttribute(51, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) =>
                        {
                            // With no window title bar here, the form name is shown as a heading
                            // inside the EditForm instead.
                            __builder3.OpenElement(52, "h3");
                            __builder3.AddAttribute(53, "b-vn6wnyfu7m");
                            // Form is known to be non-null at this point because of the guard on
                            // the else branch.
                            __builder3.AddContent(54, ViewModel.Form.Name);
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(55, "\r\n                    ");
                            __builder3.OpenComponent<global::Telerik.Blazor.Components.TelerikTabStrip>(56);
                            __builder3.AddComponentParameter(57, "TabPosition", global::Telerik.Blazor.TabPosition.Top);
                            __builder3.AddAttribute(58, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                            {
                                foreach (DynamicFormSection _section in ActiveSections)
                                {
                                    __builder4.OpenComponent<global::Telerik.Blazor.Components.TabStripTab>(59);
                                    // The inline layout captions each tab with the section's Name,
                                    // which is also the key used below.
                                    __builder4.AddComponentParameter(60, "Title", _section.Name);
                                    __builder4.AddAttribute(61, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                        __builder5.OpenComponent<global::Jaldalia.Business.Global.RazorComponents.DynamicForm.Section>(62);
                                        __builder5.AddComponentParameter(63, "ShowTitle", (bool?)false);
                                        __builder5.AddComponentParameter(64, "FormSection", _section);
                                        // The same Name-based key as in the modal branch, so a
                                        // section keeps its Section instance across re-renders in
                                        // this layout too.
                                        __builder5.SetKey(_section.Name);
                                        __builder5.CloseComponent();
                                    }
                                    ));
                                    __builder4.CloseComponent();
                                }
                            }
                            ));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(65, "\r\n                    ");
                            __builder3.OpenElement(66, "button");
                            __builder3.AddAttribute(67, "data-sitekey", "RECAPTCHA_SITE_KEY");
                            __builder3.AddAttribute(68, "data-callback", "onSubmit");
                            __builder3.AddAttribute(69, "data-action", "submit");
                            __builder3.AddAttribute(70, "class", "btn btn-primary");
                            __builder3.AddAttribute(71, "type", "submit");
                            __builder3.AddAttribute(72, "b-vn6wnyfu7m");
                            __builder3.AddContent(73, ButtonLabel);
                            __builder3.CloseElement();
                        }
                    ));
                    // The reference is captured on the EditForm in this branch as well, so code
                    // that uses EditingForm works the same whichever layout was rendered.
                    __builder2.AddComponentReferenceCapture(74, (__value) => {
                        EditingForm = (Microsoft.AspNetCore.Components.Forms.EditForm)__value;
                    }
                    );
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
            }
        }
    }
}
