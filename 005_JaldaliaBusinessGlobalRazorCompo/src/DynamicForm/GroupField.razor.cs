/*
 * Renders a DynamicFormField as a labelled radio group, with an edit button in front of it when
 * the cascaded EditMode is true. Each choice in FormField.Values becomes an InputRadio, sorted by
 * value, and a selection is written straight back into FormField.Value.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Jaldalia.Business.Models.BusinessModels.Dynamic.Form;
using Jaldalia.Business.Utilities.Extensions;

namespace Jaldalia.Business.Global.RazorComponents.DynamicForm
{
    public class GroupField : ComponentBase
    {
        /// <summary>
        /// Falls back to false when no ancestor cascades a bool, so the edit button shows only
        /// under an explicit cascade.
        /// </summary>
        [CascadingParameter]
        protected bool EditMode { get; set; }

        [Parameter]
        public DynamicFormField FormField { get; set; }
        
        [Parameter]
        public string BulmaColumnCss { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (EditMode)
            {
                builder.OpenComponent<DynamicFormEditButton<DynamicFormField>>(0);
                builder.AddComponentParameter(1, "FormField", FormField);
                builder.CloseComponent();
            }

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "columns is-mobile");

            builder.OpenElement(4, "div");
            // A null BulmaColumnCss leaves just "column " as the class.
            builder.AddAttribute(5, "class", "column " + BulmaColumnCss);
            builder.OpenElement(6, "label");
            builder.AddContent(7, FormField.Label);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(8, "\r\n    ");

            // InputRadioGroup inherits InputBase's need for a cascading EditContext, so this
            // component has to sit inside an EditForm.
            builder.OpenComponent<InputRadioGroup<string>>(9);
            builder.AddComponentParameter(10, "Name", FormField.Name);
            builder.AddComponentParameter(11, "Value", FormField.Value);
            builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<string>(this, value => FormField.Value = value));
            // The expression tells the EditContext which field is being edited, so validation
            // messages and modified state attach to FormField.Value.
            builder.AddComponentParameter(13, "ValueExpression", (Expression<Func<string>>)(() => FormField.Value));
            builder.AddComponentParameter(14, "ChildContent", (RenderFragment)(options =>
            {
                // The sort is by text, so the values "10" and "2" come out in the order "10", "2".
                foreach (var option in FormField.Values.OrderBy(o => o.Value))
                {
                    options.OpenElement(15, "div");
                    options.AddAttribute(16, "class", "column radio " + BulmaColumnCss);
                    options.OpenComponent<InputRadio<string>>(17);
                    options.AddComponentParameter(18, "Value", option.Value);
                    options.CloseComponent();
                    options.CloseElement();
                }
            }));
            builder.CloseComponent();

            builder.CloseElement();
        }
    }
}
