/*
 * Renders one instance of each application-wide component, among them the notification, prompt,
 * PDF viewer, tooltips and the JS-invokable bridge, so pages can rely on them being present
 * without adding them themselves. The markup between them adds only line breaks.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Jaldalia.Business.Global.RazorComponents.Documents;
using Jaldalia.Business.Global.RazorComponents.ManualLetters;
using Jaldalia.Business.Global.RazorComponents.Notes;

namespace Jaldalia.Business.Global.RazorComponents;

public class GlobalComponents : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FtNotification>(0);
        builder.CloseComponent();
        builder.AddMarkupContent(1, "\r\n");
        builder.OpenComponent<FtPrompt>(2);
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n");
        builder.OpenComponent<CreateTaskFromManualLetter>(4);
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n");
        builder.OpenComponent<PdfViewer>(6);
        builder.CloseComponent();
        builder.AddMarkupContent(7, "\r\n");
        builder.OpenComponent<CpClaimNoteWindows>(8);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n");
        builder.OpenComponent<MessageModal>(10);
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\r\n");
        builder.OpenComponent<FtToolTips>(12);
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n");
        builder.OpenComponent<DocumentTypePopup>(14);
        builder.CloseComponent();
        builder.AddMarkupContent(15, "\r\n");
        builder.OpenComponent<StyleLoader>(16);
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\r\n");
        // Invokables stores its instance methods in static delegates when it initializes. Its
        // JSInvokable entry points do nothing until this component has rendered, so JavaScript
        // calls made before that are ignored.
        builder.OpenComponent<Invokables>(18);
        builder.CloseComponent();
    }
}
