/*
 * Text input for SSN, TIN or bank routing numbers that trims the value, strips it of non-digits
 * and checks it against the selected mask. InternalOnChange validates the value on the first
 * render and on blur. It sets _isValid and pushes the result through ValueChanged. _isValid and
 * _showNumber drive the CSS classes and the icon that the markup reads.
 */
namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtIdentityNumber : ComponentBase
{
    [Parameter] public string? Id { get; set; }

    [Parameter]
    public string? Value
    {
        get => _value;
        set => _value = value?.Trim();
    }

    
    [Parameter] public EventCallback<string?> ValueChanged { get; set; }
    [Parameter] public string? InvalidMessage { get; set; }
    [Parameter] public bool Required { get; set; } = false;
    [Parameter] public EventCallback OnChange { get; set; }
    [Parameter] public MaskType Mask { get; set; } = MaskType.Ssn;

    
    
    
    private bool _showNumber;
    private string? _value;
    

    protected override void OnParametersSet()
    {
        // This runs on every parameter update, so a bound value such as " 123-45-6789" goes back
        // through the setter, is trimmed, and is then passed through RemoveNonDigit.
        Value = Value.RemoveNonDigit();
        base.OnParametersSet();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            if (Value?.Length > 0)
            {
                InternalOnChange(Value);
            }
        }

        base.OnAfterRender(firstRender);
    }

    private async Task OnLocalChange(object arg)
    {
        if (arg is not string value)
        {
            return;
        }
        
        await ValueChanged.InvokeAsync(value);
        await OnChange.InvokeAsync(value);
    }
    /// <summary>
    /// An empty value is reported as null and _isValid is left as it is. A value that fails the
    /// mask check is sent back unchanged, and a value that passes is sent through RemoveNonDigit
    /// first.
    /// </summary>
    private Task InternalOnChange(string value)
    {
        if (!value.HasContent())
        {
            return ValueChanged.InvokeAsync(null);
        }

        // A mask with no branch here throws ArgumentOutOfRangeException.
        _isValid = Mask switch
        {
            MaskType.Ssn => value.IsValidSsnPattern(),
            MaskType.Tin => value?.Length == 9,
            MaskType.BankRouting => value?.Length == 9,
            _ => throw new ArgumentOutOfRangeException()
        };
        
        if (!_isValid)
        {
            return ValueChanged.InvokeAsync(value);
        }
        
        return ValueChanged.InvokeAsync(value.RemoveNonDigit());
    }
    
    private bool _isValid = true;
    
    /// <summary>
    /// The "password" class hides the number only when it has at least 9 characters and the user
    /// has not chosen to show it.
    /// </summary>
    private string ShowIdentificationNumberClass => _showNumber ? "" : (Value?.Length >= 9 ? "password" : "");

    private string RequiredClass => Required && !_isValid ? "k-invalid" : string.Empty;
    private string DynamicClass => string.Join(" ", RequiredClass, ShowIdentificationNumberClass);

    private string VisibilityIcon => ShowIdentificationNumberClass == "password" ? "visibility" : "visibility_off";

    private string MaskFormat => Mask switch
    {
        MaskType.Ssn => "000-00-0000",
        MaskType.Tin => "00-0000000",
        MaskType.BankRouting => "000000000",
        _ => throw new ArgumentOutOfRangeException()
    };

    private void ToggleVisibility(bool show)
    {
        _showNumber = show;
    }

    private void OnBlur()
    {
        // On blur, a value shorter than 9 characters stays visible, and one of 9 or more is hidden
        // again.
        ToggleVisibility((Value?.Length ?? 0) < 9);
        InternalOnChange(Value);
    }

    public enum MaskType
    {
        Ssn,
        Tin,
        BankRouting
    }
    
}
