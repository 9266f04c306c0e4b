/*
 * Renders four FtButton components, one for each log level, and each button's click writes a fixed
 * message to the injected logger at that level. A helper builds the buttons, so the render tree
 * goes button, line break, button, and so on.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Jaldalia.Business.Global.RazorComponents.FtInputComponents;

namespace Jaldalia.Business.Global.RazorComponents
{
    public class LogTester : ComponentBase
    {
        #region dependency injections

        [Inject] private ILogger<LogTester> Logger { get; set; }

        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Each button takes three sequence numbers (its own, OnClick and Label), so the
            // buttons start at 0, 4, 8 and 12 and the line breaks sit at 3, 7 and 11. Keep these
            // numbers stable when adding entries.
            AddLogButton(builder, 0, "Debug", () => Logger.LogDebug("Log - Debug"));
            builder.AddMarkupContent(3, "\r\n");
            AddLogButton(builder, 4, "Information", () => Logger.LogInformation("Log - Information"));
            builder.AddMarkupContent(7, "\r\n");
            AddLogButton(builder, 8, "Warning", () => Logger.LogWarning("Log - Warning"));
            builder.AddMarkupContent(11, "\r\n");
            AddLogButton(builder, 12, "Error", () => Logger.LogError("Log - Error"));
        }

        private void AddLogButton(RenderTreeBuilder builder, int sequence, string label, Action log)
        {
            builder.OpenComponent<FtButton>(sequence);
            // Creating the callback with this component as receiver makes Blazor re-render it
            // after the log call runs.
            builder.AddComponentParameter(sequence + 1, "OnClick", EventCallback.Factory.Create(this, log));
            builder.AddComponentParameter(sequence + 2, "Label", label);
            builder.CloseComponent();
        }
    }
}
