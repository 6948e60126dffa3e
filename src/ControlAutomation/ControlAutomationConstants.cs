/*
 * Holds the string, enum and struct definitions used by the control automation code: action and
 * control-type labels, upper-case window class names, parameter and property keys, and the
 * IdentifyObjectContants codes. Nothing here runs. Every string is a const, so the compiler copies
 * its value into each place that names it, and an edited value reaches only code compiled
 * afterwards. Several constants in different groups share a value, or differ only by spacing or
 * case. Which nested class a name is taken from therefore decides the exact string compared. The
 * three enums take their numbers from declaration order.
 */
using System;
namespace ControlAutomation
{
    /// <summary>
    /// Top-level strings are the action and control-type labels in title case with spaces, such as
    /// "Select Item by Index". Nested classes and enums hold the other groups.
    /// </summary>
    internal class ControlAutomationConstants
    {
        /// <summary>
        /// GetTextAction, GetTextCommand and ControlTypeLabels.GetTextLabel all hold "Get Text".
        /// Equal constants cannot both be case labels in one switch on a string, because the
        /// compiler rejects the duplicate.
        /// </summary>
        public const string GetTextAction = "Get Text";
        public const string CommandButton = "Command Button";
        public const string DropDown = "Drop Down";
        public const string ListBox = "List Box";
        /// <summary>
        /// "list" is the only all-lower-case value at this level. An ordinal or default Equals
        /// comparison treats it as different from IdentifyObjectContants.List ("List") and
        /// WinClassNames.ListClass ("LIST"), so only a case-insensitive comparison makes them
        /// match.
        /// </summary>
        public const string ListKeyword = "list";
        public const string TextBox = "Text Box";
        public const string RadioButton = "Radio Button";
        public const string CheckBox = "Check Box";
        public const string StatusBar = "Status Bar";
        public const string TreeView = "Tree View";
        public const string MenuItem = "Menu Item";
        public const string Tabs = "Tabs";
        public const string Table = "Table";
        public const string Click = "Click";
        public const string GetName = "Get Name";
        public const string GetValue = "Get Value";
        public const string LeftClick = "Left Click";
        public const string RightClick = "Right Click";
        public const string DoubleClick = "Double Click";
        public const string GetRadioButtonStatus = "Get Radio Button Status";
        public const string SelectRadioButton = "Select Radio Button";
        public const string Selected = "Selected";
        public const string Deselected = "Deselected";
        public const string GetCheckBoxStatus = "Get Check Box Status";
        public const string SetCheckBoxStatus = "Set Check Box Status";
        public const string Check = "Check";
        public const string Uncheck = "Uncheck";
        public const string Toggle = "Toggle";
        public const string Indeterminate = "Indeterminate";
        public const string GetTextCommand = "Get Text";
        public const string ClickOnLink = "Click on Link";
        public const string AppendText = "Append Text";
        public const string SetText = "Set Text";
        public const string GetNameText = "Get Name Text";
        public const string GetValueText = "Get Value Text";
        public const string GetNameOfAllChildren = "Get Name of All Children";
        public const string GetValueOfAllChildren = "Get Value of All Children";
        public const string GetTotalItems = "Get Total Items";
        public const string GetSelectedIndex = "Get Selected Index";
        public const string GetSelectedItem = "Get Selected Item";
        public const string SelectItemByIndex = "Select Item by Index";
        public const string SelectItemByText = "Select Item by Text";
        public const string SelectTabByIndex = "Select Tab by Index";
        public const string SelectTabByText = "Select Tab by Text";
        public const string GetCellByIndex = "Get Cell by Index";
        public const string GetCellByText = "Get Cell by Text";
        /// <summary>
        /// These labels are singular, "Total Row" and "Total Column".
        /// OptionXML.GetTotalRows.ToString() gives "GetTotalRows", so text built from enum names
        /// never equals these labels.
        /// </summary>
        public const string TotalRow = "Total Row";
        public const string TotalColumn = "Total Column";
        public const string SetCellByIndex = "Set Cell by Index";
        public const string SetCellByText = "Set Cell by Text";
        public const string ExportToCsv = "Export to CSV";
        public const string GetTextByIndex = "Get Text by Index";
        public const string GetIndexByText = "Get Index by Text";
        public const string ClickItemByIndex = "Click Item by Index";
        public const string ClickItemByText = "Click Item by Text";
        /// <summary>
        /// Upper-case class names with words split by spaces, such as "PUSH BUTTON" and "PAGE TAB
        /// LIST". Several members carry a Class suffix (RadioButtonClass, ListClass, TableClass),
        /// so inside this class an unqualified RadioButton finds no inner member and resolves to
        /// the outer "Radio Button".
        /// </summary>
        public class WinClassNames
        {
            internal const string PushButton = "PUSH BUTTON";
            internal const string RadioButtonClass = "RADIO BUTTON";
            internal const string CheckButton = "CHECK BUTTON";
            internal const string StaticText = "STATIC TEXT";
            internal const string ComboBox = "COMBO BOX";
            internal const string DropList = "DROP LIST";
            internal const string StatusBarClass = "STATUS BAR";
            /// <summary>
            /// "LIST" is a prefix of "LIST ITEM", "PAGE TAB" of "PAGE TAB LIST" and "OUT LINE" of
            /// "OUT LINE ITEM", and "TEXT" occurs inside "STATIC TEXT". A StartsWith or Contains
            /// test on the shorter value also accepts the longer one, and only exact equality keeps
            /// them apart.
            /// </summary>
            internal const string ListClass = "LIST";
            internal const string ListItem = "LIST ITEM";
            internal const string PageTab = "PAGE TAB";
            internal const string PageTabList = "PAGE TAB LIST";
            internal const string MenuBar = "MENU BAR";
            internal const string MenuItemClass = "MENU ITEM";
            internal const string MenuPopup = "MENU POPUP";
            internal const string OutLine = "OUT LINE";
            internal const string OutLineItem = "OUT LINE ITEM";
            internal const string TableClass = "TABLE";
            internal const string TextClass = "TEXT";
            internal const string ColumnHeader = "COLUMN HEADER";
            internal const string RowClass = "ROW";
            /// <summary>
            /// "TOOLBAR" has no space, unlike "MENU BAR" and the other multi-word values, so an
            /// exact comparison with "TOOL BAR" fails.
            /// </summary>
            internal const string ToolBar = "TOOLBAR";
        }
        /// <summary>
        /// Each label equals the top-level constant with the same stem, for example
        /// ListKeywordLabel and ListKeyword are both "list". Either one can be used in a
        /// comparison, but changing one value without the other makes them differ.
        /// </summary>
        public class ControlTypeLabels
        {
            internal const string GetTextLabel = "Get Text";
            internal const string CommandButtonLabel = "Command Button";
            internal const string DropDownLabel = "Drop Down";
            internal const string ListBoxLabel = "List Box";
            internal const string ListKeywordLabel = "list";
            internal const string TextBoxLabel = "Text Box";
            internal const string RadioButtonLabel = "Radio Button";
            internal const string CheckBoxLabel = "Check Box";
            internal const string StatusBarLabel = "Status Bar";
            internal const string TreeViewLabel = "Tree View";
            internal const string MenuItemLabel = "Menu Item";
            internal const string TabsLabel = "Tabs";
            internal const string TableLabel = "Table";
        }
        /// <summary>
        /// No member has an explicit value, so the numbers follow declaration order from 0:
        /// WindowTitle is 0, Option is 9 and TextValue is 27. Inserting or reordering members
        /// shifts every later number, which changes any stored integer form. Names read through
        /// ToString or Enum.Parse stay the same.
        /// </summary>
        public enum ManageWndCtrlParameterXml
        {
            WindowTitle, 
            ControlType, 
            Value, 
            Name, 
            Wait, 
            Text, 
            WndInd, 
            ImgInd, 
            Properties, 
            Option, 
            TextToAppend, 
            Caption, 
            SelectedIndex, 
            Index, 
            AssignVar, 
            SelectCheckBoxStatus, 
            MenuIndex, 
            MenuText, 
            IndexNoToBeSelected, 
            ItemTextToBeSelected, 
            IndexNumber, 
            TabToBeSelected, 
            CSVPath, 
            Row, 
            Col, 
            FindText, 
            NewText, 
            TextValue
        }
        /// <summary>
        /// Numbered 0 to 24 in declaration order, from Technology at 0 to BoundRpoNamesArray at 24,
        /// with ControlType at 7 and SelectedIndex at 14. The Old-prefixed members form one
        /// unbroken run from 16 to 23.
        /// </summary>
        public enum ObjectPropertyName
        {
            Technology, 
            Name, 
            ClassName, 
            Value, 
            Location, 
            ObjectRelativeToWindow, 
            CapturedPositionRelativeToWindow, 
            ControlType, 
            CommonControlType, 
            ParentName, 
            ParentClassName, 
            ChildrenList, 
            ControlIndex, 
            Path, 
            SelectedIndex, 
            State, 
            OldPath, 
            OldParentIndex, 
            OldParentRole, 
            OldIsParentForm, 
            OldIsHandleFound, 
            OldIsTaskMitrage, 
            OldMozillaPath, 
            OldHtmlElement, 
            BoundRpoNamesArray
        }
        /// <summary>
        /// Has 33 members, from AppendText at 0 to GetValueText at 32. Names here need not match
        /// other groups: OptionXML.GetTotalItem.ToString() gives "GetTotalItem", while
        /// IdentifyObjectContants.OptionGetTotalItem holds "MainSubroot" and the GetTotalItems
        /// label is "Get Total Items".
        /// </summary>
        public enum OptionXML
        {
            AppendText, 
            ClickOnButton, 
            ClickOnItemByIndex, 
            ClickOnItemByText, 
            ClickOnLink, 
            /// <summary>
            /// DoubleClick (5) and DoubleMouseClick (30) are separate members with separate
            /// numbers.
            /// </summary>
            DoubleClick, 
            GetCheckBoxStatus, 
            SetCheckBoxStatus, 
            GetRadioButtonStatus, 
            SelectRadioButton, 
            GetSelectedIndex, 
            GetSelectedItem, 
            GetText, 
            SetText, 
            GetTotalItem, 
            SelectItemByIndex, 
            SelectItemByText, 
            SelectTabByIndex, 
            SelectTabByText, 
            ExportToCSV, 
            GetCellByIndex, 
            GetCellByText, 
            GetTotalRows, 
            GetTotalCols, 
            SetCellByIndex, 
            SetCellByText, 
            GetNameOfAllChildren, 
            GetValueOfAllChildren, 
            LeftMouseClick, 
            RightMouseClick, 
            DoubleMouseClick, 
            GetNameText, 
            GetValueText
        }
        /// <summary>
        /// A value type, so assigning or passing it copies all seven fields, and a change made to a
        /// copy is not seen in the original. In default(ControlTypeRecord) the three int fields are
        /// 0 and the four string fields are null, so readers of the name fields must allow for
        /// null.
        /// </summary>
        public struct ControlTypeRecord
        {
            public int GetTextCode;
            public string CommandButtonName;
            public string DropDownName;
            public int ListBoxIndex;
            public int ListIndex;
            public string TextBoxName;
            public string RadioButtonName;
        }
        /// <summary>
        /// Each m-prefixed key is substituted by value, so any matching depends on the string, not
        /// on the constant's name. For example, ParentCtlIdProperty holds "mParentCtlID", ending in
        /// upper-case ID.
        /// </summary>
        public const string WinValueProperty = "mWinValue";
        public const string WinAssVariProperty = "mWinAssVari";
        public const string WinClassProperty = "mWinClass";
        public const string WinIndProperty = "mWinInd";
        public const string WinCapProperty = "mWinCap";
        public const string WinOptCheckProperty = "mWinOptCheck";
        public const string CheckRadioProperty = "mCheckRadio";
        public const string ControlTypeIndProperty = "mControlTypeInd";
        public const string ControlActIndProperty = "mControlActInd";
        public const string ControlClsNameProperty = "mControlClsName";
        public const string KbdShtProperty = "mKbdSht";
        public const string ControlIdProperty = "mControlId";
        public const string ValueProperty = "mValue";
        public const string SelIndProperty = "mSelInd";
        public const string ControlIndProperty = "mControlInd";
        public const string ControlRoleProperty = "mContorlRole";
        public const string ParentCtlIndProperty = "mParentCtlInd";
        public const string ParentCtlIdProperty = "mParentCtlID";
        public const string ParentValueProperty = "mParetntValue";
        public const string ParentClassNameProperty = "mParentClassName";
        public const string ParentRoleProperty = "mParentRole";
        public const string IsCtlHwndFoundProperty = "mIsCtlHwndFound";
        public const string IsParentFormProperty = "mIsParentForm";
        public const string IsForParentWithoutHwndProperty = "mIsForParentWithoutHwnd";
        public const string IsWaitForControlProperty = "mIsWaitForControl";
        public const string TotalItemProperty = "mTotalItem";
        public const string ControlValProperty = "mControlVal";
        /// <summary>
        /// Holds the same string as IsForParentWithoutHwndProperty, so both names produce one key
        /// and cannot both be case labels in a single switch.
        /// </summary>
        public const string IsForParentWithoutHwndFlag = "mIsForParentWithoutHwnd";
        public const string SetChkValProperty = "mSetChkVal";
        /// <summary>
        /// Parameter names written by the control migration.
        /// </summary>
        public class CommandParameters
        {
            public const string WindowIndicator = "WindowIndicator";
            public const string PatternName = "PatternName";
            public const string WindowCaption = "WindowCaption";
            public const string WindowClass = "WindowClass";
            /// <summary>
            /// The two library names differ only in their last letter, so a prefix test on
            /// "BFLDataLibrary" accepts both.
            /// </summary>
            public const string BFLDataLibraryA = "BFLDataLibraryA";
            public const string BFLDataLibraryB = "BFLDataLibraryB";
        }
        /// <summary>
        /// PropertyList keys; they must differ from each other and from ObjectPropertyName names.
        /// </summary>
        public class PropertyNames
        {
            /// <summary>
            /// SelectedItem differs from ObjectPropertyName.SelectedIndex, whose name is
            /// "SelectedIndex". A new key "State", by contrast, would equal
            /// ObjectPropertyName.State.ToString().
            /// </summary>
            public const string SelectedItem = "SelectedItem";
            public const string SelectedText = "SelectedText";
            public const string RowValue = "RowValue";
            public const string ColumnValue = "ColumnValue";
        }
        /// <summary>
        /// Each value is its own name unless CommandMigrator links groups: a sub-type option
        /// (CvalueSubIndexType*, ControlTextType*, ControlByrowtype*) equals the Option* it stands
        /// for, an Option* equals the SetCommandProperty label whose parameters fit it, and a
        /// check_BFL input equals its Ride.InterfaceType name. Empty and PathInitialize are "",
        /// Comma is "," and SliderControlId is a code of the 1-62 map.
        /// </summary>
        public class IdentifyObjectContants
        {
            public const string Name = "Name";
            public const string StaticLinkPath = "StaticLinkPath";
            /// <summary>
            /// Each of these holds its own name, such as "ZeroValue" or "TwelthValue", not a digit,
            /// so int.Parse on any of them throws.
            /// </summary>
            public const string ZeroValue = "ZeroValue";
            public const string OneValue = "OneValue";
            public const string TwoValue = "TwoValue";
            public const string ThreeValue = "ThreeValue";
            public const string FourValue = "FourValue";
            public const string FiveValue = "FiveValue";
            public const string SixValue = "SixValue";
            public const string SevenValue = "SevenValue";
            public const string EightValue = "EightValue";
            public const string NineValue = "NineValue";
            public const string TenValue = "TenValue";
            public const string ElevenValue = "ElevenValue";
            public const string TwelthValue = "TwelthValue";
            public const string ItemIndexProperty = "ItemIndexProperty";
            public const string ItemTextProperty = "ItemTextProperty";
            public const string Item = "Item";
            public const string Menu = "Menu";
            public const string MenuIndex = "MenuIndex";
            public const string MenuText = "MenuText";
            public const string Value = "Value";
            public const string Text = "Text";
            public const string CommonControlType = "CommonControlType";
            /// <summary>
            /// Upper-case codes such as "TEXTVALUE" and "TEXTITEM" compare unequal to title-case
            /// spellings like "Text" under ordinal comparison.
            /// </summary>
            public const string TEXTVALUE = "TEXTVALUE";
            public const string ROOTMENUCOUNT = "ROOTMENUCOUNT";
            public const string Select = "Select";
            public const string IndexNo = "IndexNo";
            public const string ItemTextValue = "ItemTextValue";
            public const string Number = "Number";
            public const string TabName = "TabName";
            public const string TEXTITEM = "TEXTITEM";
            public const string MenuBar = "MenuBar";
            public const string GUIView = "GUIView";
            public const string Blank = "Blank";
            public const string StaticElementDestributor = "StaticElementDestributor";
            public const string Link = "Link";
            public const string MenuItem = "MenuItem";
            public const string ToolBarText = "ToolBarText";
            public const string LVLITEM = "LVLITEM";
            public const string MENUITEM = "MENUITEM";
            public const string LVLVALUE = "LVLVALUE";
            public const string MENUITEMVALUE = "MENUITEMVALUE";
            public const string MLEVELVALUE = "MLEVELVALUE";
            public const string MLEVELROOTITEM = "MLEVELROOTITEM";
            public const string SubRoot = "SubRoot";
            public const string MainSubroot = "MainSubroot";
            public const string GUIGenMenu = "GUIGenMenu";
            public const string SubRootItem = "SubRootItem";
            public const string LVLMENUITEM = "LVLMENUITEM";
            public const string ListViewTable = "ListViewTable";
            public const string ListViewLVL = "ListViewLVL";
            public const string CommonSubroot = "CommonSubroot";
            public const string C6Menu = "C6Menu";
            /// <summary>
            /// Inside this class an unqualified RadioButton, CheckBox, ListBox, TreeView or
            /// MenuItem means the member declared here, written without a space, not the outer
            /// label with a space such as "Radio Button". Table is the exception, because both
            /// classes hold "Table".
            /// </summary>
            public const string RadioButton = "RadioButton";
            public const string ComboBoxEx32 = "ComboBoxEx32";
            public const string CheckBox = "CheckBox";
            public const string ComboBox = "ComboBox";
            public const string ListBox = "ListBox";
            /// <summary>
            /// Each alias copies the value of the constant it names, and a chain resolves fully at
            /// compile time. OptionAppendText is therefore "Menu", and ControlTextType2, set to
            /// OptionAppendText, is also "Menu".
            /// </summary>
            public const string OptionAppendText = Menu;
            public const string OptionClickOnButton = MenuBar;
            public const string OptionClickOnItemByIndex = GUIView;
            public const string OptionClickOnItemByText = Item;
            public const string OptionClickOnLink = Blank;
            public const string OptionGetCheckBoxStatus = StaticElementDestributor;
            /// <summary>
            /// MenuItem here binds to this class's own member, so the value is "MenuItem", not the
            /// outer "Menu Item".
            /// </summary>
            public const string OptionSetCheckBoxStatus = MenuItem;
            public const string OptionGetRadioButtonStatus = Link;
            public const string OptionSelectRadioButton = ToolBarText;
            public const string OptionGetSelectedIndex = LVLITEM;
            /// <summary>
            /// OptionGetSelectedIndex and OptionGetSelectedIndex2 hold different strings, "LVLITEM"
            /// and "MENUITEM", so a test for one never accepts the other. The two GetSelectedItem
            /// codes, "LVLVALUE" and "MENUITEMVALUE", behave the same way.
            /// </summary>
            public const string OptionGetSelectedIndex2 = MENUITEM;
            public const string OptionGetSelectedItem = LVLVALUE;
            public const string OptionGetSelectedItem2 = MENUITEMVALUE;
            public const string OptionGetText = MLEVELVALUE;
            public const string OptionSetText = SubRoot;
            public const string OptionGetTotalItem = MainSubroot;
            public const string OptionSelectItemByIndex = GUIGenMenu;
            public const string OptionSelectItemByText = SubRootItem;
            public const string OptionSelectTabByIndex = LVLMENUITEM;
            public const string OptionSelectTabByText = ListViewTable;
            /// <summary>
            /// From here on, the Option* codes hold their own names instead of aliasing another
            /// constant, so OptionExportToCSV is "OptionExportToCSV".
            /// </summary>
            public const string OptionExportToCSV = "OptionExportToCSV";
            public const string OptionGetCellByIndex = "OptionGetCellByIndex";
            public const string OptionGetCellByText = "OptionGetCellByText";
            public const string OptionGetTotalRows = "OptionGetTotalRows";
            public const string OptionGetTotalCols = "OptionGetTotalCols";
            public const string OptionSetCellByIndex = "OptionSetCellByIndex";
            public const string OptionSetCellByText = "OptionSetCellByText";
            public const string OptionGetValueOfAllChildren = "OptionGetValueOfAllChildren";
            public const string OptionGetNameOfAllChildren = "OptionGetNameOfAllChildren";
            public const string OptionLeftMouseClick = "OptionLeftMouseClick";
            public const string OptionRightMouseClick = "OptionRightMouseClick";
            public const string OptionDoubleMouseClick = "OptionDoubleMouseClick";
            public const string OptionGetValueText = "OptionGetValueText";
            public const string CvalueType1 = "CvalueType1";
            public const string CvalueType2 = "CvalueType2";
            public const string CvalueType3 = "CvalueType3";
            public const string CvalueType4 = "CvalueType4";
            public const string CvalueType5 = "CvalueType5";
            public const string CvalueSubType1 = "CvalueSubType1";
            public const string CvalueSubType2 = "CvalueSubType2";
            /// <summary>
            /// Traced through the aliases, sub-index types 1 to 5 give "MainSubroot", "LVLITEM",
            /// "LVLVALUE", "GUIGenMenu" and "SubRootItem".
            /// </summary>
            public const string CvalueSubIndexType1 = OptionGetTotalItem;
            public const string CvalueSubIndexType2 = OptionGetSelectedIndex;
            public const string CvalueSubIndexType3 = OptionGetSelectedItem;
            public const string CvalueSubIndexType4 = OptionSelectItemByIndex;
            public const string CvalueSubIndexType5 = OptionSelectItemByText;
            /// <summary>
            /// Types 1, 2, 3 and 5 resolve to "MLEVELVALUE", "Menu", "SubRoot" and
            /// "OptionGetValueText", while type 4 holds its own name. ControlTextType2 and
            /// OptionAppendText are therefore equal.
            /// </summary>
            public const string ControlTextType1 = OptionGetText;
            public const string ControlTextType2 = OptionAppendText;
            public const string ControlTextType3 = OptionSetText;
            public const string ControlTextType4 = "ControlTextType4";
            public const string ControlTextType5 = OptionGetValueText;
            public const string ControlNumberType1 = "ControlNumberType1";
            public const string ControlNumberType2 = "ControlNumberType2";
            public const string ControlNumberType3 = "ControlNumberType3";
            public const string ControlNumberType4 = "ControlNumberType4";
            public const string CvalueGroup7Type1 = "CvalueGroup7Type1";
            public const string CvalueGroup7Type2 = "CvalueGroup7Type2";
            public const string CvalueGroup8Type1 = "CvalueGroup8Type1";
            public const string CvalueGroup8Type2 = "CvalueGroup8Type2";
            public const string CvalueGroup10Type1 = "CvalueGroup10Type1";
            public const string CvalueGroup10Type2 = "CvalueGroup10Type2";
            public const string CvalueGroup10Type3 = "CvalueGroup10Type3";
            public const string CvalueGroup10Type4 = "CvalueGroup10Type4";
            public const string CvalueGroup10Type5 = "CvalueGroup10Type5";
            public const string CvalueGroup13Type1 = "CvalueGroup13Type1";
            public const string CvalueGroup13Type2 = "CvalueGroup13Type2";
            public const string CvalueGroup13Type3 = "CvalueGroup13Type3";
            public const string CvalueGroup13Type4 = "CvalueGroup13Type4";
            public const string CvalueGroup13Type5 = "CvalueGroup13Type5";
            /// <summary>
            /// Types 1 to 4 resolve to "OptionGetCellByIndex", "OptionGetCellByText",
            /// "OptionGetTotalRows" and "OptionGetTotalCols". The numbering then jumps to 8, and
            /// ControlCount follows the same 1 to 4 then 8 pattern.
            /// </summary>
            public const string ControlByrowtype1 = OptionGetCellByIndex;
            public const string ControlByrowtype2 = OptionGetCellByText;
            public const string ControlByrowtype3 = OptionGetTotalRows;
            public const string ControlByrowtype4 = OptionGetTotalCols;
            public const string ControlByrowtype8 = "ControlByrowtype8";
            public const string ControlCount1 = "ControlCount1";
            public const string ControlCount2 = "ControlCount2";
            public const string ControlCount3 = "ControlCount3";
            public const string ControlCount4 = "ControlCount4";
            public const string ControlCount8 = "ControlCount8";
            public const string Frame = "Frame";
            public const string StaticName = "StaticName";
            public const string Pane = "Pane";
            public const string ObjectGroup = "ObjectGroup";
            public const string InternetExplorer = "InternetExplorer";
            public const string ChromeBrowser = "ChromeBrowser";
            public const string Browser = "Browser";
            public const string MozillaBrowser = "MozillaBrowser";
            public const string WebBrowserControl = "WebBrowserControl";
            public const string Btn = "Btn";
            public const string Calendar = "Calendar";
            public const string CommonCalendar = "CommonCalendar";
            /// <summary>
            /// Table is "Table", the same string as the top-level Table, unlike the spaced and
            /// unspaced pairs elsewhere.
            /// </summary>
            public const string Table = "Table";
            public const string Txt = "Txt";
            public const string PasswordEdit = "PasswordEdit";
            public const string WebCalendar = "WebCalendar";
            public const string WindowCalendarPicker = "WindowCalendarPicker";
            public const string WindowStatus = "WindowStatus";
            /// <summary>
            /// WindowProgress holds "Progress", not its own name, so a lookup by the name
            /// "WindowProgress" does not match it.
            /// </summary>
            public const string WindowProgress = "Progress";
            public const string PDFDocWndEngine = "PDFDocWndEngine";
            /// <summary>
            /// ToolBarMenuC names ToolBarMenu, which is declared further down. A C# const may refer
            /// to a later one as long as there is no cycle, so this resolves to "ToolBarMenu".
            /// ToolBarTextC likewise equals ToolBarText, as does OptionSelectRadioButton.
            /// </summary>
            public const string ToolBarMenuC = ToolBarMenu;
            public const string ToolBarTextC = ToolBarText;
            /// <summary>
            /// "DROPLIST" has no space, while WinClassNames.DropList is "DROP LIST", so the two
            /// never compare equal.
            /// </summary>
            public const string DROPLIST = "DROPLIST";
            public const string GuiButton = "GuiButton";
            public const string CalendarPicker = "CalendarPicker";
            public const string EditCalendar = "EditCalendar";
            public const string GuiTable = "GuiTable";
            public const string WebEditCalendar = "WebEditCalendar";
            public const string Status = "Status";
            public const string WebControl = "WebControl";
            public const string ScreenElement = "ScreenElement";
            public const string ToolBarMenu = "ToolBarMenu";
            public const string WebTable = "WebTable";
            public const string TreeView = "TreeView";
            public const string TreeViewItems = "TreeViewItems";
            public const string List = "List";
            public const string Web = "Web";
            public const string Empty = "";
            /// <summary>
            /// "False" equals bool.FalseString and false.ToString(), and bool.Parse accepts it. An
            /// ordinal comparison with the text of a false bool therefore succeeds.
            /// </summary>
            public const string False = "False";
            public const string PathInitialize = "";
            public const string Comma = ",";
            public const string SliderControlId = "9";
            public const string CInputbox = "CInputbox";
            public const string CStaticText = "CStaticText";
            public const string CItem = "CItem";
            /// <summary>
            /// CQuote holds the text "CQuote", not a quotation mark character, as do the other
            /// C-prefixed codes with their own names.
            /// </summary>
            public const string CQuote = "CQuote";
        }
    }
}
