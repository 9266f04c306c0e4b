/*
 * Wraps a checkbox with a label and CSS position settings. It reports each change through
 * callbacks and never sets its own Value, so a parent binding must pass the new state back in.
 * Value and NullableValue share one stored bool, so a bound bool? always reads back as true or
 * false, and a null write becomes false.
 */
namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

/// <summary>
/// Base class for FrontTrack blazor checkboxes. Contains logic for default settings across all checkboxes
/// </summary>
public partial class FtCheckBox : ComponentBase
{
    /// <summary>
    /// With no Id, or an Id set to null, this returns a GUID string made once per instance; an
    /// empty string is kept as it is.
    /// </summary>
    [Parameter]
    public string Id { get => _id ?? Uid; set => _id = value; }

    private string Uid { get; set; } = Guid.NewGuid().ToString();
    private string _id;
    
    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public bool Value { get; set; }

    [Parameter]
    public EventCallback<bool> ValueChanged { get; set; }

    [Parameter]
    public bool? NullableValue { get => Value; set => Value = value ?? false; }

    [Parameter]
    public EventCallback<bool?> NullableValueChanged { get; set; }

    [Parameter]
    public Position RelativePosition { get; set; }
    
    [Parameter]
    public Position CheckBoxPosition { get; set; }

    [Parameter]
    public EventCallback<bool?> OnChange { get; set; }

    /// <summary>
    /// A Position cast from an integer outside Left, Center or Right throws when this CSS name is
    /// read during rendering.
    /// </summary>
    private string RelativePositionCss =>
        RelativePosition switch
        {
            Position.Left => "left",
            Position.Center => "center",
            Position.Right => "right",
            _ => throw new ArgumentOutOfRangeException()
        };

    private string CheckBoxPositionCss =>
        CheckBoxPosition switch
        {
            Position.Left => "check-left",
            Position.Center => "check-center",
            Position.Right => "check-right",
            _ => throw new ArgumentOutOfRangeException()
        };

    private async Task Callback(ChangeEventArgs obj)
    {
        // Any value that isn't a bool, including null, returns without firing a callback. A bool
        // fires OnChange, ValueChanged and NullableValueChanged, each awaited in that order.
        if (obj.Value is not bool value)
        {
            return;
        }

        await OnChange.InvokeAsync(value);
        await ValueChanged.InvokeAsync(value);
        await NullableValueChanged.InvokeAsync(value);
    }

    public enum Position
    {
        Left,
        Center,
        Right
    }
}
