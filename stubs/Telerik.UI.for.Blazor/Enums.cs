// Part of a stand-in for Telerik UI for Blazor: the enums, with only the values the parts use.
namespace Telerik.Blazor
{
    public enum ButtonType { Button, Submit }
    public enum StringFilterOperator { Contains }
    public enum DropDownScrollMode { Virtual, Classic }
    public enum TabPosition { Top, Left }
    public enum ColumnTextAlign { Center }
    /// <summary>
    /// Telerik's GridEditMode also has Popup, which is not defined here.
    /// </summary>
    public enum GridEditMode { None, Inline, Incell }
    public enum GridFilterMode { FilterMenu, FilterRow }
    public enum GridSelectionMode { Multiple }
    public enum StackLayoutOrientation { Horizontal }
    public enum StackLayoutHorizontalAlign { Right, Center }
    public enum GridLayoutHorizontalAlign { End }
    public enum GridLayoutVerticalAlign { Stretch }
    public enum TooltipPosition { Top, Right }
    public enum TooltipShowEvent { Hover, Click }
    public enum AnimationType { SlideRight }
    public enum NotificationHorizontalPosition { Center }
    public enum NotificationVerticalPosition { Top }
    public enum SkeletonShapeType { Circle }
    public enum SkeletonAnimationType { Wave }
    public enum CalendarView { Year, Decade }
}

namespace Telerik.Blazor.Components
{
    public enum PanelBarExpandMode { Single }
}
