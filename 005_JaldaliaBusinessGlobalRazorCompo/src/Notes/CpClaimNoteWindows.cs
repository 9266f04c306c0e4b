/*
 * Renders the claim note windows held by the view model, followed by a bottom strip listing the
 * minimized notes. The first five entries of NoteWindows each get an FtClaimNoteWindow bound to
 * that NoteViewModel. Each minimized note then gets a clickable summary that calls its OpenNote
 * and a close button that calls its CloseNote. A scoped style block colours minimized entries with
 * the agency's primary colour, taken from the application information that OnInitializedAsync
 * awaits. Until that task finishes, _appInfo is null, so an earlier render writes an empty colour
 * value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http;
using Jaldalia.Business.Global.Client;
using Jaldalia.Business.Global.Client.Services.Examiner;
using Jaldalia.Business.Global.Client.ViewModels;
using Jaldalia.Business.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Jaldalia.Business.Global.RazorComponents.Notes;

public class CpClaimNoteWindows : ComponentViewModelBase<NotesContainerViewModel>
{
    /// <summary>
    /// Attribute name placed on every element rendered here and on the style element.
    /// </summary>
    private const string ScopeId = "b-eydv4hf2mq";
    private const string NoteSeparator = "\r\n    ";

    private ClientApplicationInformation _appInfo;
    [Inject]
    private Task<ClientApplicationInformation> AppInfoTask { get; set; }
    [Inject]
    private NoteTaskService NoteTaskService { get; set; }
    [Inject]
    private CarrierInformationViewModel CarrierInformationViewModel { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private IFtNotification NotificationComponent { get; set; }

    [Inject]
    private IHttpClientFactory ClientFactory { get; set; }

    [Inject]
    private ILogger<CpClaimNoteWindows> Logger { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // Blazor can render once while this await is pending, which is why the style code reads
        // _appInfo with null-conditional access.
        _appInfo = await AppInfoTask;
        await base.OnInitializedAsync();
    }

    public override void OnViewModelChange()
    {

    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // When the list is not null it must hold at least five entries, because indexes 0 to 4 are
        // read directly and a shorter list throws. Entries past the fifth get no window, but they
        // still show in the minimized strip.
        var noteWindows = ViewModel.NoteWindows;
        if (noteWindows != null)
        {
            // Each window takes two sequence numbers and each separator takes one, so windows
            // start at 0, 3, 6, 9 and 12. For example, the first window uses 0 and 1, and its
            // separator uses 2.
            AddNoteWindow(builder, 0, noteWindows[0]);
            builder.AddMarkupContent(2, NoteSeparator);
            AddNoteWindow(builder, 3, noteWindows[1]);
            builder.AddMarkupContent(5, NoteSeparator);
            AddNoteWindow(builder, 6, noteWindows[2]);
            builder.AddMarkupContent(8, NoteSeparator);
            AddNoteWindow(builder, 9, noteWindows[3]);
            builder.AddMarkupContent(11, NoteSeparator);
            AddNoteWindow(builder, 12, noteWindows[4]);

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "bottom-note-wrap");
            builder.AddAttribute(16, ScopeId);
            // All loop iterations reuse sequences 17 to 30. Notes that are not minimized are
            // skipped, so only minimized notes appear in the strip.
            foreach (var note in noteWindows)
            {
                if (!note.IsMinimized)
                {
                    continue;
                }

                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "minimized-note pointer");
                // The callback's receiver is this component, so it re-renders after OpenNote runs.
                builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, note.OpenNote));
                builder.AddAttribute(20, ScopeId);
                builder.OpenElement(21, "span");
                builder.AddAttribute(22, ScopeId);
                builder.AddContent(23, note.Summary);
                builder.CloseElement();
                builder.AddMarkupContent(24, "\r\n                    ");
                builder.OpenComponent<IconButton>(25);
                builder.AddComponentParameter(26, "HasBackground", false);
                builder.AddComponentParameter(27, "Icon", "close");
                builder.AddComponentParameter(28, "OnClick", EventCallback.Factory.Create(this, note.CloseNote));
                builder.AddComponentParameter(29, "Size", (IconButton.IconButtonSize?)IconButton.IconButtonSize.Small);
                builder.AddComponentParameter(30, "Color", (IconButton.IconButtonColor?)IconButton.IconButtonColor.White);
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // The style element is rendered even when NoteWindows is null.
        builder.OpenElement(31, "style");
        builder.AddAttribute(32, ScopeId);
        builder.AddMarkupContent(33, "\r\n    .minimized-note {\r\n        background-color: ");
        builder.AddContent(34, _appInfo?.InsuranceAgencyDetails?.Primary);
        builder.AddMarkupContent(35, ";\r\n    }\r\n");
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence and sequence + 1, so callers must leave a gap of at least two between calls.
    /// </summary>
    private static void AddNoteWindow(RenderTreeBuilder builder, int sequence, NoteViewModel note)
    {
        builder.OpenComponent<FtClaimNoteWindow>(sequence);
        builder.AddComponentParameter(sequence + 1, "Note", note);
        builder.CloseComponent();
    }
}
