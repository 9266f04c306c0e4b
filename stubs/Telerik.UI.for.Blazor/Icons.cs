// Part of a stand-in for Telerik UI for Blazor: the font and SVG icons the parts name.
namespace Telerik.FontIcons
{
    /// <summary>Font icons; each renders as a span with a k-i-* class and a text glyph.</summary>
    public enum FontIcon { Cancel, Save, Pencil, Edit, Close, FileExcel, FilterClear, Lock, Minus, Plus, Trash }
}

namespace Telerik.SvgIcons
{
    /// <summary>An SVG icon that TelerikSvgIcon and TelerikButton can draw.</summary>
    public interface ISvgIcon { }

    /// <summary>The SVG icons, drawn on a 24x24 grid.</summary>
    public static class SvgIcon
    {
        public static readonly ISvgIcon Check = new PathIcon("check", "M5 12l5 5L20 7");
        public static readonly ISvgIcon X = new PathIcon("x", "M6 6l12 12M18 6L6 18");
        public static readonly ISvgIcon CheckCircle = new PathIcon("check-circle", "M12 2a10 10 0 1 0 0 20a10 10 0 1 0 0-20zM7 12l3.5 3.5L17 9");
        public static readonly ISvgIcon ZoomIn = new PathIcon("zoom-in", "M10 3a7 7 0 1 0 0 14a7 7 0 1 0 0-14zM15 15l6 6M7 10h6M10 7v6");
        public static readonly ISvgIcon ZoomOut = new PathIcon("zoom-out", "M10 3a7 7 0 1 0 0 14a7 7 0 1 0 0-14zM15 15l6 6M7 10h6");
        public static readonly ISvgIcon CaretAltUp = new PathIcon("caret-alt-up", "M12 7l6 8H6z");
        public static readonly ISvgIcon CaretAltDown = new PathIcon("caret-alt-down", "M12 17l6-8H6z");
    }

    /// <summary>Named only by an alias in the parts.</summary>
    public static class Control { }

    internal sealed record PathIcon(string Name, string Path) : ISvgIcon;
}
