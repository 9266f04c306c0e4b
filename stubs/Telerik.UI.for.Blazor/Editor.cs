// Part of a stand-in for Telerik UI for Blazor: the HTML editor and its tools.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor.Components.Editor;

namespace Telerik.Blazor.Components
{
    /// <summary>An editable HTML area with a toolbar of Tools; Value is the HTML.</summary>
    public class TelerikEditor : TelerikInputBase<string>
    {
        private static readonly List<IEditorTool> DefaultTools =
            [new EditorButtonGroup(new Bold(), new Italic(), new Underline()), new UnorderedList(), new EditorButtonGroup(new CreateLink(), new Unlink())];

        private static readonly Dictionary<string, (string Command, string Label)> Buttons = new()
        {
            [nameof(Bold)] = ("bold", "B"), [nameof(Italic)] = ("italic", "I"), [nameof(Underline)] = ("underline", "U"),
            [nameof(AlignLeft)] = ("justifyLeft", "Left"), [nameof(AlignCenter)] = ("justifyCenter", "Center"), [nameof(AlignRight)] = ("justifyRight", "Right"),
            [nameof(UnorderedList)] = ("insertUnorderedList", "\u2022 List"), [nameof(CreateLink)] = ("createLink", "Link"), [nameof(Unlink)] = ("unlink", "Unlink"),
            [nameof(InsertTable)] = ("insertTable", "Table"), [nameof(AddRowBefore)] = ("addRowBefore", "Row above"), [nameof(AddRowAfter)] = ("addRowAfter", "Row below"),
            [nameof(MergeCells)] = ("mergeCells", "Merge cells"), [nameof(SplitCell)] = ("splitCell", "Split cell")
        };

        private static readonly Dictionary<string, (string Command, string[] Options)> Lists = new()
        {
            [nameof(Format)] = ("formatBlock", ["p", "h1", "h2", "h3", "blockquote"]),
            [nameof(FontSize)] = ("fontSize", ["1", "2", "3", "4", "5", "6", "7"]),
            [nameof(FontFamily)] = ("fontName", ["Arial", "Georgia", "Times New Roman", "Verdana", "Courier New"])
        };

        private ElementReference _content;
        private DotNetObjectReference<JsCallback>? _ref;
        private string? _html;

        [Inject] private TelerikJs Js { get; set; } = default!;
        [Parameter] public List<IEditorTool>? Tools { get; set; }
        [Parameter] public string? Height { get; set; }

        private Task ExecAsync(string command, object? argument) => Js.Call("exec", _content, command, argument);

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _html = Value;
                _ref = DotNetObjectReference.Create(new JsCallback
                {
                    OnChanged = html => InvokeAsync(() => SetValueAsync(_html = html ?? "", false))
                });
                await Js.Call("editor", _content, _ref, Value);
            }
            else if (Value != _html)
            {
                _html = Value;
                await Js.Call("setHtml", _content, Value);
            }
        }

        private void RenderTool(RenderTreeBuilder b, IEditorTool tool)
        {
            var name = tool.GetType().Name;
            if (tool is EditorButtonGroup group)
            {
                b.OpenElement(0, "span");
                b.AddAttribute(1, "class", "k-button-group");
                foreach (var inner in group.Tools)
                    RenderTool(b, inner);
                b.CloseElement();
            }
            else if (Buttons.TryGetValue(name, out var button))
            {
                b.OpenElement(2, "button");
                b.AddAttribute(3, "type", "button");
                b.AddAttribute(4, "class", "k-button");
                b.AddAttribute(5, "title", name);
                b.AddAttribute(6, "disabled", !Enabled);
                b.AddEventPreventDefaultAttribute(7, "onmousedown", true);
                b.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ExecAsync(button.Command, null)));
                b.AddContent(9, button.Label);
                b.CloseElement();
            }
            else if (Lists.TryGetValue(name, out var list))
            {
                b.OpenElement(10, "select");
                b.AddAttribute(11, "title", name);
                b.AddAttribute(12, "disabled", !Enabled);
                b.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => ExecAsync(list.Command, e.Value)));
                b.OpenElement(14, "option");
                b.AddAttribute(15, "value", "");
                b.AddContent(16, name);
                b.CloseElement();
                foreach (var option in list.Options)
                {
                    b.OpenElement(17, "option");
                    b.AddAttribute(18, "value", option);
                    b.AddContent(19, option);
                    b.CloseElement();
                }
                b.CloseElement();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            b.OpenElement(20, "div");
            b.AddMultipleAttributes(21, AdditionalAttributes);
            b.AddAttribute(22, "class", InputClass("k-editor"));
            b.AddAttribute(23, "style", Ui.Style(("display", "flex"), ("flex-direction", "column"), ("width", Width), ("height", Height)));
            b.OpenElement(24, "div");
            b.AddAttribute(25, "class", "k-toolbar");
            foreach (var tool in Tools ?? DefaultTools)
                RenderTool(b, tool);
            b.CloseElement();
            b.OpenElement(26, "div");
            b.AddAttribute(27, "id", Id);
            b.AddAttribute(28, "class", "k-editor-content");
            b.AddAttribute(29, "contenteditable", Enabled ? "true" : "false");
            b.AddAttribute(30, "style", "flex:1;overflow:auto;min-height:4em;border:1px solid #ccc;padding:4px");
            b.AddAttribute(31, "onblur", EventCallback.Factory.Create<FocusEventArgs>(this, BlurAsync));
            b.AddElementReferenceCapture(32, r => _content = r);
            b.CloseElement();
            b.CloseElement();
        }
    }
}

namespace Telerik.Blazor.Components.Editor
{
    /// <summary>Shows its tools side by side.</summary>
    public class EditorButtonGroup(params IEditorTool[] tools) : IEditorTool
    {
        internal IEditorTool[] Tools { get; } = tools;
    }

    public class Bold : IEditorTool { }
    public class Italic : IEditorTool { }
    public class Underline : IEditorTool { }
    public class AlignLeft : IEditorTool { }
    public class AlignCenter : IEditorTool { }
    public class AlignRight : IEditorTool { }
    public class UnorderedList : IEditorTool { }
    public class CreateLink : IEditorTool { }
    public class Unlink : IEditorTool { }
    public class InsertTable : IEditorTool { }
    public class AddRowBefore : IEditorTool { }
    public class AddRowAfter : IEditorTool { }
    public class MergeCells : IEditorTool { }
    public class SplitCell : IEditorTool { }
    public class Format : IEditorTool { }
    public class FontSize : IEditorTool { }
    public class FontFamily : IEditorTool { }
}
