// Part of a stand-in for Telerik UI for Blazor: models and event arguments the parts use.
using System.Collections;
using Telerik.Blazor.Components.Grid;
using Telerik.DataSource;

namespace Telerik.Blazor.Components
{
    /// <summary>One message for TelerikNotification.Show; CloseAfter is in milliseconds (0 keeps it open).</summary>
    public class NotificationModel
    {
        public string? Text { get; set; }
        public string? ThemeColor { get; set; }
        public int CloseAfter { get; set; } = 5000;
    }

    /// <summary>Raised by a wizard step before it is left; set IsCancelled to stay.</summary>
    public class WizardStepChangeEventArgs
    {
        public int TargetIndex { get; set; }
        public bool IsCancelled { get; set; }
    }

    /// <summary>A grid command on a row; Item is the edited copy. Set IsCancelled to keep editing.</summary>
    public class GridCommandEventArgs
    {
        public object? Item { get; set; }
        public bool IsCancelled { get; set; }
    }

    public class GridRowClickEventArgs
    {
        public object? Item { get; set; }
    }

    /// <summary>Lets the handler give a row a CSS class.</summary>
    public class GridRowRenderEventArgs
    {
        public object? Item { get; set; }
        public string? Class { get; set; }
    }

    /// <summary>Raised before an export; the handler may replace the columns and the data.</summary>
    public class GridBeforeExcelExportEventArgs
    {
        public List<GridExcelExportColumn> Columns { get; set; } = new();
        public IEnumerable<object>? Data { get; set; }
        public bool IsCancelled { get; set; }
    }

    /// <summary>The context of a column's filter cell template.</summary>
    public class FilterCellTemplateContext { }

    /// <summary>Asks the OnRead handler for Data and Total.</summary>
    public class ComboBoxReadEventArgs
    {
        public DataSourceRequest Request { get; set; } = new();
        public IEnumerable? Data { get; set; }
        public int Total { get; set; }
    }

    public class DateRangePickerChangeEventArgs { }

    /// <summary>Raised before the PDF is downloaded; FileName is without extension.</summary>
    public class PdfViewerDownloadEventArgs
    {
        public string? FileName { get; set; }
    }

    public class FileSelectEventArgs
    {
        public List<FileSelectFileInfo> Files { get; set; } = new();
    }

    /// <summary>A chosen file; Stream holds its content unless the file was refused.</summary>
    public class FileSelectFileInfo
    {
        public string Id { get; set; } = Guid.NewGuid().ToString("N");
        public string Name { get; set; } = "";
        public long Size { get; set; }
        public string Extension { get; set; } = "";
        public Stream Stream { get; set; } = Stream.Null;
        public bool InvalidExtension { get; set; }
        public bool InvalidMaxFileSize { get; set; }
    }

    /// <summary>The context of a tooltip template: the target's data-* attributes, without "data-".</summary>
    public class TooltipTemplateContext
    {
        public Dictionary<string, string> DataAttributes { get; set; } = new();
    }

    public class TileLayoutState
    {
        public List<TileLayoutItemState> ItemStates { get; set; } = new();
    }

    public class TileLayoutItemState
    {
        public string? Id { get; set; }
        public int Order { get; set; }
    }

    /// <summary>A tool of TelerikEditor.</summary>
    public interface IEditorTool { }
}

namespace Telerik.Blazor.Components.Grid
{
    /// <summary>A column of an exported file.</summary>
    public class GridExcelExportColumn
    {
        public string? Title { get; set; }
        public string? Field { get; set; }
    }
}
