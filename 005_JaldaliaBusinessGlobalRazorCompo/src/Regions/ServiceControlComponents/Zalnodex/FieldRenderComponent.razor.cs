using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Models.BusinessModels.Letter;

namespace Jaldalia.Business.Global.RazorComponents.Regions.ServiceControlComponents.Zalnodex
{
    /// <summary>
    /// Code-behind for the FieldRenderComponent
    /// </summary>
    public class FieldRenderComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Gets or sets the Form Letter Request Input filed being rendered.
        /// </summary>
        [Parameter]
        public FormLetterInputField? Field { get; set; }

        /// <summary>
        /// Injected by the framework, so it is set before OnParametersSet subscribes and before any
        /// value-change callback can log.
        /// </summary>
        [Inject]
        private ILogger<FieldRenderComponent> Logger { get; set; } = default!;

        /// <summary>
        /// The field whose value change this component is currently subscribed to.
        /// </summary>
        private FormLetterInputField? subscribedField;

        /// <summary>
        /// Fires when the field value changes.
        /// </summary>
        private void OnValueChanged()
        {
            Logger.LogDebug("The value has been changed {Value}", Field?.GetValue());
            StateHasChanged();
        }

        /// <inheritdoc/>
        protected override void OnParametersSet()
        {
            if (!ReferenceEquals(subscribedField, Field))
            {
                if (subscribedField != null)
                {
                    subscribedField.ValueChangedAction -= OnValueChanged;
                }

                subscribedField = Field;

                if (Field != null)
                {
                    // Subscribes so a value change on the field re-renders this component, which
                    // brings up the child fields for the newly chosen value.
                    Field.ValueChangedAction += OnValueChanged;
                }
            }

            base.OnParametersSet();
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            if (subscribedField != null)
            {
                // Removes the same handler added in OnParametersSet so the field no longer holds a
                // reference to a disposed component.
                subscribedField.ValueChangedAction -= OnValueChanged;
                subscribedField = null;
            }
        }

        /// <inheritdoc/>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Field == null)
            {
                return;
            }

            builder.OpenComponent<FieldComponent>(0);
            builder.AddComponentParameter(1, "FormInputField", Field);
            builder.CloseComponent();

            // Children are keyed by the field's current value, and a null value is looked up as
            // the empty string. When no key matches, no child fields are shown.
            if (Field.Children.TryGetValue(Field.GetValue() ?? string.Empty, out var children))
            {
                // Children render in ascending SortOrder whatever order the dictionary holds them
                // in.
                foreach (var child in children.OrderBy(o => o.SortOrder))
                {
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "child-field");
                    builder.AddAttribute(4, "b-1fo8vln1au");
                    // Each child goes through the wrapper component, so nested children can open
                    // further levels.
                    builder.OpenComponent<FieldRenderComponentWrap>(5);
                    builder.AddComponentParameter(6, "Field", child);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
        }
    }
}
