using System;
namespace ControlAutomation
{
    /// <summary>
    /// Every string here is compared by exact value, so a change in case or spacing makes a match
    /// fail without any error.
    /// </summary>
    internal class ControlAutomationConstants
    {
        public const string GetTextAction = "Get Text";
        public const string CommandButton = "Command Button";
        public const string DropDown = "Drop Down";
        public const string ListBox = "List Box";
        /// <summary>
        /// Lowercase, unlike the other labels. An exact comparison will not match "List" or "LIST".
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
        /// <summary>
        /// The "2" suffix is part of the name only. The value has no suffix.
        /// </summary>
        public const string DoubleClick2 = "Double Click";
        public const string GetRadioButtonStatus2 = "Get Radio Button Status";
        public const string SelectRadioButton2 = "Select Radio Button";
        public const string Selected = "Selected";
        public const string Deselected = "Deselected";
        public const string GetCheckBoxStatus2 = "Get Check Box Status";
        public const string SetCheckBoxStatus2 = "Set Check Box Status";
        public const string Check = "Check";
        public const string Uncheck = "Uncheck";
        public const string Toggle = "Toggle";
        public const string Indeterminate = "Indeterminate";
        /// <summary>
        /// Same value as GetTextAction and ControlTypeLabels.GetTextLabel. Code cannot tell these
        /// apart by value, and only one of them can be a case label in a switch.
        /// </summary>
        public const string GetTextCommand = "Get Text";
        public const string ClickOnLink2 = "Click on Link";
        public const string AppendText2 = "Append Text";
        public const string SetText2 = "Set Text";
        public const string GetNameText2 = "Get Name Text";
        public const string GetValueText2 = "Get Value Text";
        public const string GetNameOfAllChildren2 = "Get Name of All Children";
        public const string GetValueOfAllChildren2 = "Get Value of All Children";
        public const string GetTotalItems = "Get Total Items";
        public const string GetSelectedIndex2 = "Get Selected Index";
        public const string GetSelectedItem2 = "Get Selected Item";
        public const string SelectItemByIndex2 = "Select Item by Index";
        public const string SelectItemByText2 = "Select Item by Text";
        public const string SelectTabByIndex2 = "Select Tab by Index";
        public const string SelectTabByText2 = "Select Tab by Text";
        public const string GetCellByIndex2 = "Get Cell by Index";
        public const string GetCellByText2 = "Get Cell by Text";
        public const string TotalRow = "Total Row";
        public const string TotalColumn = "Total Column";
        public const string SetCellByIndex2 = "Set Cell by Index";
        public const string SetCellByText2 = "Set Cell by Text";
        public const string ExportToCsv = "Export to CSV";
        public const string GetTextByIndex = "Get Text by Index";
        public const string GetIndexByText = "Get Index by Text";
        public const string ClickItemByIndex = "Click Item by Index";
        public const string ClickItemByText = "Click Item by Text";
        /// <summary>
        /// Accessibility class names are uppercase and use spaces between words, except TOOLBAR.
        /// Matching code must use these exact forms.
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
            internal const string ToolBar = "TOOLBAR";
        }
        /// <summary>
        /// These repeat the values of the outer constants of the same meaning. Changing one without
        /// the other makes them disagree.
        /// </summary>
        public class ControlTypeLabels
        {
            internal const string GetTextLabel = "Get Text";
            internal const string CommandButtonLabel = "Command Button";
            internal const string DropDownLabel = "Drop Down";
            internal const string ListBoxLabel = "List Box";
            /// <summary>
            /// Lowercase, unlike the other labels. An exact comparison will not match "List" or
            /// "LIST".
            /// </summary>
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
        /// Member names are the parameter names used in saved XML task files. Renaming a member
        /// breaks files that were already saved.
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
        /// Member names are the object property names stored in task files. Renaming or removing
        /// one breaks reading files that use it.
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
            OldMozillaPath
        }
        /// <summary>
        /// These names do not always match the display strings above. For example, GetTotalItem
        /// pairs with "Get Total Items" and GetTotalCols with "Total Column". Mapping between the
        /// two has to be explicit, not by name.
        /// </summary>
        public enum OptionXML
        {
            AppendText, 
            ClickOnButton, 
            ClickOnItemByIndex, 
            ClickOnItemByText, 
            ClickOnLink, 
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
        /// A value type, so it is copied whenever it is assigned. default(ControlTypeRecord) has
        /// zero for the int fields and null for the string fields. Check the strings before use.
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
        /// Property keys in saved task files. Each value is the literal key name, with an "m"
        /// prefix.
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
        /// <summary>
        /// These keys are stored in saved task files exactly as spelled. Changing any character,
        /// including the unusual spellings, stops older files from being read.
        /// </summary>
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
        /// Same value as IsForParentWithoutHwndProperty. Both names read and write the same key,
        /// and they cannot both be case labels in one switch.
        /// </summary>
        public const string IsForParentWithoutHwndFlag = "mIsForParentWithoutHwnd";
        public const string SetChkValProperty = "mSetChkVal";
    }
}
