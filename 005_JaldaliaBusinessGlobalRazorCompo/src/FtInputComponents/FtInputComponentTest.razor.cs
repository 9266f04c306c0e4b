/*
 * Builds a test page by writing a Blazor render tree by hand, placing each input component next to
 * a span that echoes its bound value. Each input is bound both ways. The current field value goes
 * in as a parameter, and an EventCallback created with this component as receiver writes the new
 * value back; invoking that callback re-renders the page, so the echo span updates. Repeated
 * pieces go through helpers that wrap their output in a render-tree region, so each helper can
 * number its frames from 0. Every checkbox reads and writes the same field, so after a re-render
 * they all show the same state.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

/// <summary>
/// Takes no parameters. All state lives in the private fields below, which the rendered inputs both
/// read and write.
/// </summary>
public class FtInputComponentTest : ComponentBase
{
    #region - - - - - - Fields - - - - - -

    // Checkbox Tests
    Boolean? _checkBoxTest;

    // Enum Tests
    Int32? _enumRadioSetTest;
    /// <summary>
    /// Enum selections are held as Int32? rather than as the enum type, matching the callback type
    /// both enum components are given.
    /// </summary>
    Int32? _enumSelectListTest;

    // Text boxes
    String? _textBoxTest;
    /// <summary>
    /// The second password box has its own field, so each box's echo span shows only what was typed
    /// in that box.
    /// </summary>
    String? _passwordTest;
    String? _passwordTest2;
    String? _identityTest;
    /// <summary>
    /// The plain and Required variants use separate fields so each echo span reflects its own
    /// input.
    /// </summary>
    String? _identityRequiredTest;
    String? _taxIdTest;
    String? _taxIdRequiredTest;

    #endregion

    #region - - - - - - Rendering - - - - - -

    /// <summary>
    /// Sequence numbers are literal constants that increase in source order from 0 to 136. The
    /// renderer diffs frames by these numbers, so each call site must keep the same number on every
    /// render. Computing them at runtime or reusing one would break that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        AddSpacer(builder, 0, Spacer.SpacerSize.Medium);
        // These markup strings are the whitespace Razor would emit between elements. They keep the
        // spacing of the output.
        builder.AddMarkupContent(1, "\r\n\r\n");

        // Passwords
        builder.OpenComponent<FtPassword>(2);
        // Only the first password box asks for a strength indicator. The second sets a Label
        // instead.
        builder.AddComponentParameter(3, "IncludeStrengthIndicator", true);
        builder.AddComponentParameter(4, "Value", _passwordTest);
        // The lambda only assigns the field. Because the callback's receiver is this component, a
        // re-render follows, and the echo below then shows the new text.
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<String?>(this, value => _passwordTest = value));
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n");
        // The helper opens a region at sequence 7, so its inner frames numbered 0 to 2 cannot
        // collide with the outer number 8 that follows.
        AddValueText(builder, 7, "Password value: ", _passwordTest);
        builder.AddMarkupContent(8, "\r\n");
        builder.OpenComponent<FtPassword>(9);
        builder.AddComponentParameter(10, "Label", "Confirm Password");
        builder.AddComponentParameter(11, "Value", _passwordTest2);
        builder.AddComponentParameter(12, "ValueChanged", EventCallback.Factory.Create<String?>(this, value => _passwordTest2 = value));
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n");
        AddValueText(builder, 14, "Password value: ", _passwordTest2);
        builder.AddMarkupContent(15, "\r\n\r\n");

        AddSpacer(builder, 16, Spacer.SpacerSize.Small);
        builder.AddMarkupContent(17, "\r\n\r\n");

        // Checkboxes, stacked
        AddCheckBox(builder, 18, "Pos:Left Cb:Left CheckBox", FtCheckBox.Position.Left, FtCheckBox.Position.Left);
        builder.AddMarkupContent(19, "\r\n");
        AddSpacer(builder, 20, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(21, "\r\n");
        AddCheckBox(builder, 22, "Pos:Left Cb:Center CheckBox", FtCheckBox.Position.Left, FtCheckBox.Position.Center);
        builder.AddMarkupContent(23, "\r\n");
        AddSpacer(builder, 24, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(25, "\r\n");
        AddCheckBox(builder, 26, "Pos:Left Cb:Right CheckBox", FtCheckBox.Position.Left, FtCheckBox.Position.Right);
        builder.AddMarkupContent(27, "\r\n");
        AddSpacer(builder, 28, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(29, "\r\n\r\n");

        AddCheckBox(builder, 30, "Pos:Center Cb:Left CheckBox", FtCheckBox.Position.Center, FtCheckBox.Position.Left);
        builder.AddMarkupContent(31, "\r\n");
        AddSpacer(builder, 32, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(33, "\r\n");
        AddCheckBox(builder, 34, "Pos:Center Cb:Center CheckBox", FtCheckBox.Position.Center, FtCheckBox.Position.Center);
        builder.AddMarkupContent(35, "\r\n");
        AddSpacer(builder, 36, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(37, "\r\n");
        AddCheckBox(builder, 38, "Pos:Center Cb:Right CheckBox", FtCheckBox.Position.Center, FtCheckBox.Position.Right);
        builder.AddMarkupContent(39, "\r\n");
        AddSpacer(builder, 40, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(41, "\r\n\r\n");

        AddCheckBox(builder, 42, "Pos:Right Cb:Left CheckBox", FtCheckBox.Position.Right, FtCheckBox.Position.Left);
        builder.AddMarkupContent(43, "\r\n");
        AddSpacer(builder, 44, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(45, "\r\n");
        AddCheckBox(builder, 46, "Pos:Right Cb:Center CheckBox", FtCheckBox.Position.Right, FtCheckBox.Position.Center);
        builder.AddMarkupContent(47, "\r\n");
        AddSpacer(builder, 48, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(49, "\r\n");
        AddCheckBox(builder, 50, "Pos:Right Cb:Right CheckBox", FtCheckBox.Position.Right, FtCheckBox.Position.Right);
        builder.AddMarkupContent(51, "\r\n");
        AddSpacer(builder, 52, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(53, "\r\n\r\n");

        // Checkboxes, in rows
        builder.OpenElement(54, "div");
        // The flex div lays its three checkboxes out in a row. The spacer after each row is
        // outside the div.
        builder.AddAttribute(55, "style", "display: flex");
        AddCheckBox(builder, 56, "Pos:Left Cb:Left CheckBox", FtCheckBox.Position.Left, FtCheckBox.Position.Left);
        builder.AddMarkupContent(57, "\r\n    ");
        AddCheckBox(builder, 58, "Pos:Left Cb:Center CheckBox", FtCheckBox.Position.Left, FtCheckBox.Position.Center);
        builder.AddMarkupContent(59, "\r\n    ");
        AddCheckBox(builder, 60, "Pos:Left Cb:Right CheckBox", FtCheckBox.Position.Left, FtCheckBox.Position.Right);
        builder.CloseElement();
        builder.AddMarkupContent(61, "\r\n");
        AddSpacer(builder, 62, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(63, "\r\n\r\n");

        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "style", "display: flex");
        AddCheckBox(builder, 66, "Pos:Center Cb:Left CheckBox", FtCheckBox.Position.Center, FtCheckBox.Position.Left);
        builder.AddMarkupContent(67, "\r\n    ");
        AddCheckBox(builder, 68, "Pos:Center Cb:Center CheckBox", FtCheckBox.Position.Center, FtCheckBox.Position.Center);
        builder.AddMarkupContent(69, "\r\n    ");
        AddCheckBox(builder, 70, "Pos:Center Cb:Right CheckBox", FtCheckBox.Position.Center, FtCheckBox.Position.Right);
        builder.CloseElement();
        builder.AddMarkupContent(71, "\r\n");
        AddSpacer(builder, 72, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(73, "\r\n\r\n");

        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "style", "display: flex");
        AddCheckBox(builder, 76, "Pos:Right Cb:Left CheckBox", FtCheckBox.Position.Right, FtCheckBox.Position.Left);
        builder.AddMarkupContent(77, "\r\n    ");
        AddCheckBox(builder, 78, "Pos:Right Cb:Center CheckBox", FtCheckBox.Position.Right, FtCheckBox.Position.Center);
        builder.AddMarkupContent(79, "\r\n    ");
        AddCheckBox(builder, 80, "Pos:Right Cb:Right CheckBox", FtCheckBox.Position.Right, FtCheckBox.Position.Right);
        builder.CloseElement();
        builder.AddMarkupContent(81, "\r\n");
        AddSpacer(builder, 82, Spacer.SpacerSize.Micro);
        builder.AddMarkupContent(83, "\r\n\r\n");

        // Passing null for both positions leaves those parameters unset, so FtCheckBox falls back
        // on its own defaults.
        AddCheckBox(builder, 84, "Test CheckBox", null, null);
        builder.AddMarkupContent(85, "\r\n");
        // Until any checkbox is clicked the field is null, and the span shows only the caption.
        AddValueText(builder, 86, "Is Checked: ", _checkBoxTest);
        builder.AddMarkupContent(87, "\r\n\r\n");

        AddSpacer(builder, 88, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(89, "\r\n\r\n");

        // Enums
        builder.OpenComponent<FtEnumRadioSet<ClaimantCallResultIds>>(90);
        builder.AddComponentParameter(91, "Value", _enumRadioSetTest);
        builder.AddComponentParameter(92, "ValueChanged", EventCallback.Factory.Create<Int32?>(this, value => _enumRadioSetTest = value));
        builder.CloseComponent();
        builder.AddMarkupContent(93, "\r\n");
        AddValueText(builder, 94, "Selected Enum Value: ", _enumRadioSetTest);
        builder.AddMarkupContent(95, "\r\n\r\n");

        AddSpacer(builder, 96, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(97, "\r\n\r\n");

        builder.OpenComponent<FtEnumSelectList<ClaimantCallResultIds>>(98);
        // The select list binds through NullableValue and NullableValueChanged rather than Value.
        // HasNoneItem is set so the field can be returned to null.
        builder.AddComponentParameter(99, "HasNoneItem", true);
        builder.AddComponentParameter(100, "NullableValue", _enumSelectListTest);
        builder.AddComponentParameter(101, "NullableValueChanged", EventCallback.Factory.Create<Int32?>(this, value => _enumSelectListTest = value));
        builder.CloseComponent();
        builder.AddMarkupContent(102, "\r\n");
        AddValueText(builder, 103, "Selected Enum Value: ", _enumSelectListTest);
        builder.AddMarkupContent(104, "\r\n\r\n");

        AddSpacer(builder, 105, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(106, "\r\n\r\n");

        // Text box
        builder.OpenComponent<FtTextBox>(107);
        builder.AddComponentParameter(108, "Value", _textBoxTest);
        builder.AddComponentParameter(109, "ValueChanged", EventCallback.Factory.Create<String?>(this, value => _textBoxTest = value));
        // Only the text box receives a ValueExpression: a lambda naming the bound field. This is
        // the form Blazor inputs use to identify a field for validation.
        builder.AddComponentParameter(110, "ValueExpression", (Expression<Func<String?>>)(() => _textBoxTest));
        builder.CloseComponent();
        builder.AddMarkupContent(111, "\r\n");
        AddValueText(builder, 112, "Text value: ", _textBoxTest);
        builder.AddMarkupContent(113, "\r\n\r\n");

        AddSpacer(builder, 114, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(115, "\r\n\r\n");

        // Identity numbers
        AddIdentityNumber(builder, 116, FtIdentityNumber.MaskType.Ssn, false, null, _identityTest, value => _identityTest = value);
        builder.AddMarkupContent(117, "\r\n");
        AddValueText(builder, 118, "Identity value: ", _identityTest);
        builder.AddMarkupContent(119, "\r\n\r\n");

        AddSpacer(builder, 120, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(121, "\r\n\r\n");

        AddIdentityNumber(builder, 122, FtIdentityNumber.MaskType.Tin, false, null, _taxIdTest, value => _taxIdTest = value);
        builder.AddMarkupContent(123, "\r\n");
        AddValueText(builder, 124, "Tax Identity value: ", _taxIdTest);
        builder.AddMarkupContent(125, "\r\n\r\n");

        AddSpacer(builder, 126, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(127, "\r\n\r\n");

        AddIdentityNumber(builder, 128, FtIdentityNumber.MaskType.Ssn, true, null, _identityRequiredTest, value => _identityRequiredTest = value);
        builder.AddMarkupContent(129, "\r\n");
        AddValueText(builder, 130, "Identity value: ", _identityRequiredTest);
        builder.AddMarkupContent(131, "\r\n\r\n");

        AddSpacer(builder, 132, Spacer.SpacerSize.Medium);
        builder.AddMarkupContent(133, "\r\n\r\n");

        // Only this required Tin case passes an InvalidMessage. Every other call passes null,
        // which the helper skips.
        AddIdentityNumber(builder, 134, FtIdentityNumber.MaskType.Tin, true, "Test not valid!", _taxIdRequiredTest, value => _taxIdRequiredTest = value);
        builder.AddMarkupContent(135, "\r\n");
        AddValueText(builder, 136, "Tax Identity value: ", _taxIdRequiredTest);
    }

    #endregion

    #region - - - - - - Helpers - - - - - -

    /// <summary>
    /// Static because it touches no component state. Each spacer is a single Spacer component
    /// inside its own region.
    /// </summary>
    static void AddSpacer(RenderTreeBuilder builder, Int32 sequence, Spacer.SpacerSize size)
    {
        // Inside a region, sequence numbering starts again at 0. The constants below are therefore
        // valid wherever the helper is called; the caller's sequence marks the region in the
        // parent tree.
        builder.OpenRegion(sequence);
        builder.OpenComponent<Spacer>(0);
        builder.AddComponentParameter(1, "Size", (Spacer.SpacerSize?)size);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Takes the value as Object? so that Boolean?, Int32? and String? fields all fit. AddContent
    /// renders its text form; for example, 2 gives "Selected Enum Value: 2", and null gives only
    /// the caption.
    /// </summary>
    static void AddValueText(RenderTreeBuilder builder, Int32 sequence, String caption, Object? value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "span");
        builder.AddContent(1, caption);
        builder.AddContent(2, value);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// An instance method, not static, because it binds to _checkBoxTest and creates the callback
    /// with this component as receiver.
    /// </summary>
    void AddCheckBox(RenderTreeBuilder builder, Int32 sequence, String label, FtCheckBox.Position? relativePosition, FtCheckBox.Position? checkBoxPosition)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<FtCheckBox>(0);
        builder.AddComponentParameter(1, "Label", label);
        // When a position is null, the parameter is left out entirely rather than passed as null,
        // so the component keeps its default for it.
        if (relativePosition.HasValue)
            builder.AddComponentParameter(2, "RelativePosition", relativePosition.Value);
        if (checkBoxPosition.HasValue)
            builder.AddComponentParameter(3, "CheckBoxPosition", checkBoxPosition.Value);
        // Every checkbox gets the same field and the same setter. Clicking one changes the shared
        // value that all of them render on the next pass.
        builder.AddComponentParameter(4, "NullableValue", _checkBoxTest);
        builder.AddComponentParameter(5, "NullableValueChanged", EventCallback.Factory.Create<Boolean?>(this, value => _checkBoxTest = value));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds one FtIdentityNumber. Mask, Value and ValueChanged are always set; Required and
    /// InvalidMessage are added only when asked for.
    /// </summary>
    void AddIdentityNumber(RenderTreeBuilder builder, Int32 sequence, FtIdentityNumber.MaskType mask, Boolean required, String? invalidMessage, String? value, Action<String?> setValue)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<FtIdentityNumber>(0);
        builder.AddComponentParameter(1, "Mask", mask);
        // Required is added only when true. With false the parameter is omitted and the
        // component's own default applies.
        if (required)
            builder.AddComponentParameter(2, "Required", true);
        if (invalidMessage != null)
            builder.AddComponentParameter(3, "InvalidMessage", invalidMessage);
        builder.AddComponentParameter(4, "Value", value);
        // setValue is wrapped in an EventCallback with this component as receiver, so writing the
        // field is followed by a re-render and the echo span updates.
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<String?>(this, setValue));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    #endregion
}
