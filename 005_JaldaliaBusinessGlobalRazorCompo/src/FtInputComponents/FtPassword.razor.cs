/*
 * Password field that keeps the real characters in _passwordCharList while the input shows a
 * masked string built from them. A browser-side handler reaches MaskedPasswordChanged through an
 * entry in InvokableFunctions.AsyncFunctions, stored under a per-instance id. The handler reports
 * the cursor index, selection length, key and input value. The component then edits its list to
 * match, grades strength and remasks. UpdateMask leaves only the character before the cursor
 * visible and restarts a one-shot timer that masks everything.
 */
using System.Linq.Expressions;
using Jaldalia.Business.Global.Client.ViewModels;

namespace Jaldalia.Business.Global.RazorComponents.FtInputComponents;

public partial class FtPassword : ComponentBase, IDisposable
{
    private List<char> _passwordCharList = new List<char>();
    [Inject] private IInvokableFunctions InvokableFunctions { get; set; } = null!;
    [Parameter] public string Label { get; set; } = "Password";
    [Parameter] public string? Value { get; set; } = null;
    [Parameter] public EventCallback<string?> ValueChanged { get; set; }
    [Parameter] public bool IncludeStrengthIndicator { get; set; } = false;
    [Parameter] public EventCallback<string> OnChange { get; set; }
    [Parameter] public EventCallback OnBlur { get; set; }
    [Parameter] public int MaskDelay { get; set; } = 1;

    private string Password
    {
        get => new string(_passwordCharList.ToArray());

        set
        {
            _passwordCharList = value.ToList();
            
            UpdateMask();
        }
    }

    private void UpdateMask()
    {
        // With list "abc" and cursor 3 the mask reads "••c"; every other position is a bullet.
        _maskedPassword = new string(_passwordCharList.Select((s, i) => i == _cursorIndex - 1 ? s : '•').ToArray());
        StateHasChanged();
        
        // Each keystroke pushes the single firing to MaskDelay seconds later, and the infinite
        // period stops it from repeating.
        _timer?.Change(TimeSpan.FromSeconds(MaskDelay), Timeout.InfiniteTimeSpan);
    }
    
    private void CompletelyMask(object? a)
    {
        // The timer callback runs off the render thread, so the state change is marshalled through
        // InvokeAsync.
        _ = InvokeAsync(() =>
        {
            _maskedPassword = new string('•', _passwordCharList.Count);
            StateHasChanged();
        });
    }
    
    
    private string Icon => _isVisible ? "visibility" : "visibility_off";
    
    private string PrimaryCssClass => _isVisible ? "hidden" : string.Empty;
    private string SecondaryCssClass => _isVisible ? string.Empty : "hidden";

    protected override Task OnInitializedAsync()
    {
        InvokableFunctions.AsyncFunctions[_asyncFunctionId] = MaskedPasswordChanged;

        _timer = new Timer(CompletelyMask);
        
        return base.OnInitializedAsync();
    }

    private async Task MaskedPasswordChanged(object arg)
    {
        // The arg is read dynamically, and a missing or non-int Index or Length becomes 0.
        var position = ((dynamic)arg).Index as int? ?? 0;
        var highlightedTextLength = ((dynamic)arg).Length as int? ?? 0;
        var key = ((dynamic)arg).Key as string;

        // An event with no key or no value only records the cursor and selection. The next edit
        // uses them as the state before the change.
        if (key == null)
        {
            _cursorIndex = position;
            _highlightedTextLength = highlightedTextLength;
            return;
        }
        
        var stringValue = ((dynamic)arg).Value as string;

        if (stringValue == null)
        {
            _cursorIndex = position;
            _highlightedTextLength = highlightedTextLength;
            return;
        }

        // Delete and Backspace are handled on their own only when nothing is selected. Delete
        // removes the character at the new position, and Backspace removes the one before the
        // recorded cursor.
        if (_highlightedTextLength == 0)
        {
            if (key == FtConstants.Delete && _passwordCharList.Count > position)
            {
                _passwordCharList.RemoveAt(position);
                _cursorIndex = position;
                _highlightedTextLength = highlightedTextLength;
                await SetStrengthAsync();
                UpdateMask();
                return;
            }
            
            int cursorBack = _cursorIndex - 1;
            if (key == FtConstants.Backspace && _passwordCharList.Count > cursorBack && cursorBack >= 0)
            {
                _passwordCharList.RemoveAt(cursorBack);
                _cursorIndex = position;
                _highlightedTextLength = highlightedTextLength;
                await SetStrengthAsync();
                UpdateMask();
                return;
            }
        }
        
        // Selected characters are removed at the old cursor. Then as many characters as the input
        // grew by are copied from the input value at the same indices. For example, list "abcdef"
        // with cursor 1 and selection 3 leaves "aef", and a four-character input value then adds
        // one char, taken from index 1.
        for (int i = 0; i < _highlightedTextLength; i++)
        {
            _passwordCharList.RemoveAt(_cursorIndex);
        }
        
        int addedChars = stringValue.Length - _passwordCharList.Count;
        
        for (int i = 0; i < addedChars; i++)
        {
            int index = _cursorIndex + i;
            _passwordCharList.Insert(index, stringValue[index]);
        }
        _cursorIndex = position;
        _highlightedTextLength = highlightedTextLength;
        await SetStrengthAsync();
        UpdateMask();
    }
    
    public void Dispose()
    {
        InvokableFunctions.AsyncFunctions.Remove(_asyncFunctionId);
    }

    private void ToggleVisibility()
    {
        _isVisible = !_isVisible;
    }
    
    private async Task SetStrengthAsync()
    {
        // Value is refreshed and both callbacks are raised before grading, so bindings update even
        // while the indicator stays hidden.
        Value = Password;
        await ValueChanged.InvokeAsync(Value);
        await OnChange.InvokeAsync(Value);
        
        if (!Password.HasContent())
        {
            _strengthText = null;
            _strengthCss = "hidden";
            return ;
        }

        // Fewer than 8 characters shows no grade. Over 15 characters with a number, an uppercase
        // letter and a non-alphanumeric char is Strong. 12 or more with a number and an uppercase
        // letter is Good, so "Abcdefgh1234" is Good and "abcdefghijkl" is Weak.
        if (Password.Length < 8)
        {
            _strengthText = null;
            _strengthCss = "hidden";
            return;
        }

        var hasUppercase = false;
        var hasNumber = false;
        var hasSpecialChar = false;
        
        foreach (var c in Password)
        {
            hasUppercase |= char.IsUpper(c);
            hasNumber |= char.IsNumber(c);
            hasSpecialChar |= !char.IsLetterOrDigit(c);
        }
        
        if (Password.Length > 15 & hasNumber & hasUppercase & hasSpecialChar)
        {
            _strengthText = "Strong";
            _strengthCss = "strong";
        }
        else if (Password.Length >= 12 & hasNumber & hasUppercase)
        {
            _strengthText = "Good";
            _strengthCss = "good";
        }
        else
        {
            _strengthCss = "weak";
            _strengthText = "Weak";
        }
    }

    
    private async Task PasswordChanged(string? value)
    {
        Password = value;
        await SetStrengthAsync();
    }
    
    private string? _maskedPassword;
    private string? _strengthText;
    private bool _isVisible;
    private string _strengthCss = "hidden";
    private readonly string _asyncFunctionId = Guid.NewGuid().ToString("N");
    private Timer? _timer = null;
    private int _cursorIndex;
    private int _highlightedTextLength;
}
