// Stand-in for the product's control library: the interface type names (each value is the member's own name).
namespace Ride
{
    /// <summary>
    /// Control interface type names.
    /// </summary>
    public static class InterfaceType
    {
        public const string Pane = "Pane";
        public const string Object = "Object";
        public const string Calendar = "Calendar";
        public const string CheckBox = "CheckBox";
        public const string ComboBoxEx32 = "ComboBoxEx32";
        public const string ComboBox = "ComboBox";
        public const string CommonCalendar = "CommonCalendar";
        public const string Dialog = "Dialog";
        public const string DocumentArea = "DocumentArea";
        public const string Frame = "Frame";
        public const string Image = "Image";
        public const string ImageButton = "ImageButton";
        public const string InputBox = "InputBox";
        public const string Label = "Label";
        public const string Link = "Link";
        public const string ListBox = "ListBox";
        public const string ListItem = "ListItem";
        public const string ListView = "ListView";
        public const string Menu = "Menu";
        public const string MenuItem = "MenuItem";
        public const string RadioButton = "RadioButton";
        public const string ScreenElement = "ScreenElement";
        public const string ScrollBarH = "ScrollBarH";
        public const string ScrollBarV = "ScrollBarV";
        public const string StatusBar = "StatusBar";
        public const string StaticText = "StaticText";
        public const string TabStrip = "TabStrip";
        public const string ToolBar = "ToolBar";
        public const string ToolBarButton = "ToolBarButton";
        public const string ToolBarMenu = "ToolBarMenu";
        public const string ToolTip = "ToolTip";
        public const string TreeView = "TreeView";
        public const string TreeViewItem = "TreeViewItem";
        public const string Web = "Web";
        public const string WebButton = "WebButton";
        public const string WebCell = "WebCell";
        public const string WebCheckBox = "WebCheckBox";
        public const string WebComboBox = "WebComboBox";
        public const string WebControl = "WebControl";
        public const string WebCalendar = "WebCalendar";
        public const string WebEdit = "WebEdit";
        public const string WebElement = "WebElement";
        public const string WebFileUpload = "WebFileUpload";
        public const string WebImage = "WebImage";
        public const string WebList = "WebList";
        public const string WebTable = "WebTable";
        public const string WebLink = "WebLink";
        public const string Btn = "Btn";
        public const string Table = "Table";
        public const string ToolBarText = "ToolBarText";
        public const string Txt = "Txt";
        public const string Status = "Status";
        public const string Progress = "Progress";
        public const string Tree = "Tree";
        public const string Slider = "Slider";
        public const string Spinner = "Spinner";
        public const string Trackbar = "Trackbar";
        public const string Char = "Char";
        public const string SearchControl = "SearchControl";
        public const string CalendarPicker = "CalendarPicker";
        public const string CommonCalendarPicker = "CommonCalendarPicker";
        public const string Slideortrack = "Slideortrack";
    }
}
