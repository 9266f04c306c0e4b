// Part of a stand-in for Telerik UI for Blazor: the window and the wizard.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components;

/// <summary>A dialog shown while Visible, with WindowTitle, WindowActions and WindowContent; Modal adds an overlay.</summary>
public class TelerikWindow : ComponentBase
{
    /// <summary>
    /// The minimized and maximized states live only in these private fields, toggled by
    /// WindowAction, with no parameter to read or set them, unlike Telerik, whose window exposes
    /// them through State and StateChanged.
    /// </summary>
    private bool _maximized;
    private bool _minimized;

    [Parameter] public bool Visible { get; set; }
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
    [Parameter] public bool Modal { get; set; }
    [Parameter] public bool Centered { get; set; }
    [Parameter] public bool CloseOnOverlayClick { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? MinWidth { get; set; }
    [Parameter] public string? MinHeight { get; set; }
    [Parameter] public string? MaxWidth { get; set; }
    [Parameter] public string? MaxHeight { get; set; }
    [Parameter] public string? Top { get; set; }
    /// <summary>
    /// Top and Left only place the window in this stub: it cannot be dragged, so TopChanged and
    /// LeftChanged are never raised, while Telerik raises them when the user drags the window.
    /// </summary>
    [Parameter] public EventCallback<string> TopChanged { get; set; }
    [Parameter] public string? Left { get; set; }
    [Parameter] public EventCallback<string> LeftChanged { get; set; }
    [Parameter] public RenderFragment? WindowTitle { get; set; }
    [Parameter] public RenderFragment? WindowContent { get; set; }
    [Parameter] public RenderFragment? WindowActions { get; set; }

    internal async Task CloseAsync()
    {
        Visible = false;
        await VisibleChanged.InvokeAsync(false);
        StateHasChanged();
    }

    internal void Toggle(string? action)
    {
        _maximized ^= action == "Maximize";
        _minimized ^= action == "Minimize";
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (!Visible)
            return;
        if (Modal)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "k-overlay");
            b.AddAttribute(2, "style", "position:fixed;inset:0;background:rgba(0,0,0,.5);z-index:10000");
            if (CloseOnOverlayClick)
                b.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
            b.CloseElement();
        }
        var centered = !_maximized && (Centered || Top is null && Left is null);
        b.OpenElement(4, "div");
        b.AddAttribute(5, "class", Ui.Css("k-window telerik-blazor", Class));
        b.AddAttribute(6, "role", "dialog");
        b.AddAttribute(7, "style", Ui.Style(("position", "fixed"), ("z-index", "10001"), ("display", "flex"), ("flex-direction", "column"),
            ("background", "#fff"), ("border", "1px solid #ccc"), ("box-shadow", "0 4px 16px rgba(0,0,0,.3)"),
            ("top", _maximized ? "0" : centered ? "50%" : Top ?? "50px"), ("left", _maximized ? "0" : centered ? "50%" : Left ?? "50px"),
            ("transform", centered ? "translate(-50%,-50%)" : null),
            ("width", _maximized ? "100vw" : Width), ("height", _maximized ? "100vh" : _minimized ? "auto" : Height),
            ("min-width", MinWidth), ("min-height", _minimized ? null : MinHeight), ("max-width", MaxWidth), ("max-height", MaxHeight)));
        b.OpenElement(8, "div");
        b.AddAttribute(9, "class", "k-window-titlebar");
        b.AddAttribute(10, "style", "display:flex;align-items:center;padding:8px 12px;border-bottom:1px solid #ccc");
        b.OpenElement(11, "span");
        b.AddAttribute(12, "class", "k-window-title");
        b.AddAttribute(13, "style", "flex:1");
        b.AddContent(14, WindowTitle);
        b.CloseElement();
        b.OpenElement(15, "div");
        b.AddAttribute(16, "class", "k-window-titlebar-actions");
        Ui.Cascade(b, 17, this, WindowActions);
        b.CloseElement();
        b.CloseElement();
        if (!_minimized)
        {
            b.OpenElement(21, "div");
            b.AddAttribute(22, "class", "k-window-content");
            b.AddAttribute(23, "style", "flex:1;overflow:auto;padding:12px");
            b.AddContent(24, WindowContent);
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>A title bar button; without OnClick, Close closes the window and Minimize/Maximize toggle its size.</summary>
public class WindowAction : ComponentBase
{
    [CascadingParameter] internal TelerikWindow? Window { get; set; }
    [Parameter] public string? Name { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }

    private Task ClickAsync(MouseEventArgs e)
    {
        if (OnClick.HasDelegate)
            return OnClick.InvokeAsync(e);
        if (Name == "Close")
            return Window?.CloseAsync() ?? Task.CompletedTask;
        Window?.Toggle(Name);
        return Task.CompletedTask;
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "k-button k-window-action");
        b.AddAttribute(3, "title", Name);
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAsync));
        b.AddContent(5, Name switch { "Close" => "\u2715", "Minimize" => "\u2013", "Maximize" => "\u25A1", _ => Name });
        b.CloseElement();
    }
}

/// <summary>
/// Steps through its WizardSteps: Value is the current step. Moving raises the current step's OnChange, and a
/// cancelled change stays; the last step's Done raises OnFinish. WizardButtons replaces the default buttons.
/// </summary>
public class TelerikWizard : ComponentBase
{
    internal readonly List<WizardStep> Steps = [];

    [Parameter] public int Value { get; set; }
    [Parameter] public EventCallback<int> ValueChanged { get; set; }
    [Parameter] public EventCallback OnFinish { get; set; }
    [Parameter] public string? Class { get; set; }
    [Parameter] public RenderFragment? WizardSteps { get; set; }
    [Parameter] public RenderFragment<int>? WizardButtons { get; set; }

    internal bool IsCurrent(WizardStep step) => Steps.IndexOf(step) == Value;

    private async Task GoAsync(int target)
    {
        if (target < 0 || target >= Steps.Count || target == Value || Steps[target].Disabled)
            return;
        if (Value >= 0 && Value < Steps.Count)
        {
            var args = new WizardStepChangeEventArgs { TargetIndex = target };
            await Steps[Value].OnChange.InvokeAsync(args);
            if (args.IsCancelled)
                return;
        }
        Value = target;
        await ValueChanged.InvokeAsync(target);
    }

    private void Button(RenderTreeBuilder b, string label, Func<Task> click)
    {
        b.OpenElement(0, "button");
        b.AddAttribute(1, "type", "button");
        b.AddAttribute(2, "class", "k-button");
        b.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, click));
        b.AddContent(4, label);
        b.CloseElement();
    }

    private void RenderChrome(RenderTreeBuilder b)
    {
        b.OpenElement(0, "ol");
        b.AddAttribute(1, "class", "k-stepper k-step-list");
        b.AddAttribute(2, "style", "order:-1;display:flex;gap:16px;list-style:none;padding:0");
        for (var i = 0; i < Steps.Count; i++)
        {
            var index = i;
            var step = Steps[i];
            b.OpenElement(3, "li");
            b.AddAttribute(4, "class", Ui.Css("k-step", i == Value ? "k-step-current" : null, i < Value ? "k-step-done" : null, step.Disabled ? "k-step-disabled" : null));
            b.AddAttribute(5, "style", step.Disabled ? null : "cursor:pointer");
            b.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GoAsync(index)));
            b.OpenElement(7, "span");
            b.AddAttribute(8, "class", "k-step-indicator");
            b.AddContent(9, step.Valid switch { true => "\u2713", false => "!", _ => (i + 1).ToString() });
            b.CloseElement();
            b.OpenElement(10, "span");
            b.AddAttribute(11, "class", "k-step-label");
            b.AddContent(12, " " + step.Label);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
        b.OpenElement(13, "div");
        b.AddAttribute(14, "class", "k-wizard-buttons");
        if (WizardButtons is not null)
            b.AddContent(15, WizardButtons(Value));
        else
        {
            if (Value > 0)
                Button(b, "Previous", () => GoAsync(Value - 1));
            if (Value < Steps.Count - 1)
                Button(b, "Next", () => GoAsync(Value + 1));
            else
                Button(b, "Done", () => OnFinish.InvokeAsync());
        }
        b.CloseElement();
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", Ui.Css("k-wizard", Class));
        b.AddAttribute(2, "style", "display:flex;flex-direction:column");
        Ui.Cascade(b, 3, this, WizardSteps);
        b.OpenComponent<RenderAfter>(7);
        b.AddComponentParameter(8, "Content", (RenderFragment)RenderChrome);
        b.CloseComponent();
        b.CloseElement();
    }
}

/// <summary>A step of TelerikWizard; shows Content while current.</summary>
public class WizardStep : ComponentBase, IDisposable
{
    [CascadingParameter] internal TelerikWizard? Wizard { get; set; }
    [Parameter] public string? Label { get; set; }
    [Parameter] public bool? Valid { get; set; }
    [Parameter] public bool Disabled { get; set; }
    [Parameter] public RenderFragment? Content { get; set; }
    [Parameter] public EventCallback<WizardStepChangeEventArgs> OnChange { get; set; }

    protected override void OnInitialized() => Wizard?.Steps.Add(this);

    void IDisposable.Dispose() => Wizard?.Steps.Remove(this);

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (Wizard?.IsCurrent(this) == false)
            return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "k-wizard-step");
        b.AddContent(2, Content);
        b.CloseElement();
    }
}
