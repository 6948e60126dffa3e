/*
 * Builds one migrated command step from a stream of name and value pairs. SetMWCProperty fills
 * PropertyList with object properties, setMWCBaseXML writes window and option parameters onto Cmd,
 * and SetCommandProperty writes control parameters chosen by the option name that the data-library
 * pair resolved. Numeric control codes go through a 62-entry table to a control type, which
 * check_BFL then folds into a common control type. Option codes go through one of several small
 * per-sub-type tables and then GetOptionValue, which gives a numeric string. ConvertPath works on
 * its own, parsing the comma-separated Path text into PathStruct items. Apart from
 * pendingHierarchyCode, no method resets the accumulated fields, so a reused instance carries
 * values from earlier calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml.XPath;
using ControlAutomation;

namespace TA.TaskMigration
{
    /// <summary>
    /// Converts one recorded window-control step into a Command and its property list. Fields carry
    /// state between calls: optionName, the pair subType/optionCode, pendingHierarchyCode, oldPath and
    /// isFrame. The order of SetMWCProperty, setMWCBaseXML and SetCommandProperty calls therefore
    /// changes the result.
    /// </summary>
    public class CommandMigrator
    {
        /// <summary>
        /// Option name chosen by CreateRPO from the sub-type and code of the BaseDataLibrary pair.
        /// SetCommandProperty switches on it, and GetOptionValue turns it into the numeric string
        /// written to BFLDataLibraryA or BFLDataLibraryB. It keeps its last value until the next
        /// lookup overwrites it.
        /// </summary>
        private string optionName;
        /// <summary>
        /// Value from the 62-entry control-type table for the last code that hierarchyRpoNameFinder
        /// resolved. It is null when that code is not a key. The first SevenValue stores it under
        /// ControlType.
        /// </summary>
        private string controlType;
        /// <summary>
        /// Result of check_BFL for the same code. It gates item index and item text in
        /// SetMWCProperty, chooses the keys in CreateRPOParameter and becomes the window indicator
        /// in the BaseStateFlag case.
        /// </summary>
        private string commonControlType;
        /// <summary>
        /// Last code read from BaseDataLibraryA, or 1 or 5 when BaseDataLibraryB arrives with
        /// sub-type 9. Zero stands for no code yet, so BaseDataLibraryB writes nothing until a code
        /// exists.
        /// </summary>
        private int optionCode;
        /// <summary>
        /// Last sub-type read from BaseDataLibraryB, with 9 stored as 1. Zero stands for no
        /// sub-type yet, so BaseDataLibraryA writes nothing until one exists. A BaseDataLibraryB
        /// value of "0" looks the same as no value.
        /// </summary>
        private int subType;
        /// <summary>
        /// Code from a SevenValue that arrived after ControlType was set. It is held until the next
        /// FourValue joins it into one OldPath segment.
        /// </summary>
        private string pendingHierarchyCode;
        /// <summary>
        /// Copy of the OldPath entry in PropertyList, grown by one segment for each SevenValue and
        /// FourValue pair. Whether it is empty decides if the entry is added or replaced.
        /// </summary>
        private string oldPath;
        /// <summary>
        /// Set by EightValue. While it is true, the BaseStateFlag case of setMWCBaseXML returns
        /// before doing anything, and nothing in this class sets it back to false.
        /// </summary>
        private bool isFrame;
        private List<string> objectRpoProperty;
        private Dictionary <int, string> mapCreateFromBaseDataLibraryUsingVBScript;
        private Dictionary<int, string> mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript;
        private Dictionary<string, string > mapControlTypeWithCommonControlIdentity;
        private Dictionary<string, string > Rpocategory;
        /// <summary>
        /// Command that receives every parameter. The constructor leaves it null, so it must be
        /// assigned through Cmd before WindowIndicator, SetCommandProperty or any setMWCBaseXML
        /// case that calls SetParameter; otherwise those calls throw NullReferenceException.
        /// </summary>
        private Core.TaskModel.CommandModel.Command cmd;
        private SortedList propertyList;
        private string path;
        public Core.TaskModel.CommandModel.Command Cmd
        {
            get { return cmd; }
            set { cmd = value; }
        }

        /// <summary>
        /// SortedList keeps entries ordered by key, not by insertion order, and Add throws
        /// ArgumentException for a key already present. Replacing the list through the setter
        /// leaves oldPath and the other fields as they are, so OldPath built afterwards still
        /// starts with the earlier segments.
        /// </summary>
        public SortedList PropertyList
        {
            get { return propertyList; }
            set { propertyList = value; }
        }
        /// <summary>
        /// Raw path text. SetMWCCommonProperty copies it into OldMozillaPath, and ConvertPath
        /// splits it into comma-separated entries of colon-separated fields.
        /// </summary>
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        /// <summary>
        /// Write-only shortcut that sets the same Cmd parameter as the BaseStateFlag case of
        /// setMWCBaseXML. Cmd must be assigned first.
        /// </summary>
        public string WindowIndicator
        {
            set
            {
                Cmd.SetParameter(ControlAutomationConstants.CommandParameters.WindowIndicator, value);
            }
        }
        /// <summary>
        /// subType, optionCode and isFrame keep their defaults of 0, 0 and false. The
        /// BaseDataLibrary cases read the two zeros as nothing received yet, and the BaseStateFlag
        /// case reads false as not a frame. Path starts as PathInitialize, and Cmd is left for the
        /// caller to set.
        /// </summary>
        public CommandMigrator()
        {
            optionName = string.Empty;
            controlType = string.Empty;
            commonControlType = string.Empty;
            pendingHierarchyCode = string.Empty;
            oldPath = string.Empty;
            objectRpoProperty = new List<string>();
            Rpocategory = new Dictionary<string, string>();
            // Both tables are filled here because hierarchyRpoNameFinder reads the control-type
            // table on every lookup and has no null check for the dictionary itself.
            BuildCategoryMap();
            BuildControlTypeMap();
            PropertyList = new SortedList();
            Path = ControlAutomationConstants.IdentifyObjectContants.PathInitialize;
        }

        /// <summary>
        /// Fills a table from keys 1 through 15 to category names; key 6 holds an empty string.
        /// Dictionary.Add throws ArgumentException on a repeated key, so each key can appear only
        /// once.
        /// </summary>
        private void BuildCategoryMap()
        {
             mapCreateFromBaseDataLibraryUsingVBScript = new Dictionary<int,string>();
             mapCreateFromBaseDataLibraryUsingVBScript.Add(1, ControlAutomationConstants.IdentifyObjectContants.Blank);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(2, ControlAutomationConstants.IdentifyObjectContants.Frame);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(3, ControlAutomationConstants.IdentifyObjectContants.Menu);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(4, ControlAutomationConstants.IdentifyObjectContants.StaticElementDestributor);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(5, ControlAutomationConstants.IdentifyObjectContants.Link);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(6, string.Empty);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(7, ControlAutomationConstants.IdentifyObjectContants.StaticName);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(8, ControlAutomationConstants.IdentifyObjectContants.Pane);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(9, ControlAutomationConstants.IdentifyObjectContants.ObjectGroup);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(10, ControlAutomationConstants.IdentifyObjectContants.InternetExplorer);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(11, ControlAutomationConstants.IdentifyObjectContants.ChromeBrowser);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(12, ControlAutomationConstants.IdentifyObjectContants.Browser);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(13, ControlAutomationConstants.IdentifyObjectContants.MozillaBrowser);
             mapCreateFromBaseDataLibraryUsingVBScript.Add(14, ControlAutomationConstants.IdentifyObjectContants.WebBrowserControl);
            mapCreateFromBaseDataLibraryUsingVBScript.Add(15, "PDFDocumentWindow");
        }

        /// <summary>
        /// Fills the table that hierarchyRpoNameFinder reads. Each key from 1 through 62 appears
        /// exactly once and maps to a Ride.InterfaceType name. Dictionary.Add throws on a repeated
        /// key, so a new code needs an unused number.
        /// </summary>
        private void BuildControlTypeMap()
        {
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript = new Dictionary<int,string>();
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(8, Ride.InterfaceType.Pane);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(54, Ride.InterfaceType.Object);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(14, Ride.InterfaceType.Calendar);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(19, Ride.InterfaceType.CheckBox);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(56, Ride.InterfaceType.ComboBoxEx32);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(58, Ride.InterfaceType.ComboBox);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(57, Ride.InterfaceType.CommonCalendar);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(7, Ride.InterfaceType.Dialog);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(29, Ride.InterfaceType.DocumentArea);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(32, Ride.InterfaceType.Frame);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(17, Ride.InterfaceType.Image);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(44, Ride.InterfaceType.ImageButton);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(10, Ride.InterfaceType.InputBox);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(61, Ride.InterfaceType.Label);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(27, Ride.InterfaceType.Link);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(25, Ride.InterfaceType.ListBox);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(46, Ride.InterfaceType.ListItem);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(6, Ride.InterfaceType.ListView);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(53, Ride.InterfaceType.Menu);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(49, Ride.InterfaceType.MenuItem);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(18, Ride.InterfaceType.RadioButton);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(15, Ride.InterfaceType.ScreenElement);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(47, Ride.InterfaceType.ScrollBarH);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(55, Ride.InterfaceType.ScrollBarV);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(40, Ride.InterfaceType.StatusBar);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(4, Ride.InterfaceType.StaticText);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(20, Ride.InterfaceType.TabStrip);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(31, Ride.InterfaceType.ToolBar);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(50, Ride.InterfaceType.ToolBarButton);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(39, Ride.InterfaceType.ToolBarMenu);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(30, Ride.InterfaceType.ToolTip);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(33, Ride.InterfaceType.TreeView);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(34, Ride.InterfaceType.TreeViewItem);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(2, Ride.InterfaceType.Web);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(12, Ride.InterfaceType.WebButton);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(11, Ride.InterfaceType.WebCell);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(35, Ride.InterfaceType.WebCheckBox);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(36, Ride.InterfaceType.WebComboBox);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(37, Ride.InterfaceType.WebControl);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(60, Ride.InterfaceType.WebCalendar);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(16, Ride.InterfaceType.WebEdit);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(48, Ride.InterfaceType.WebElement);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(38, Ride.InterfaceType.WebFileUpload);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(43, Ride.InterfaceType.WebImage);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(45, Ride.InterfaceType.WebList);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(28, Ride.InterfaceType.WebTable);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(26, Ride.InterfaceType.WebLink);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(3, Ride.InterfaceType.Btn);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(21, Ride.InterfaceType.Table);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(51, Ride.InterfaceType.ToolBarText);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(5, Ride.InterfaceType.Txt);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(52, Ride.InterfaceType.Status);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(62, Ride.InterfaceType.Progress);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(41, Ride.InterfaceType.Tree);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(23, Ride.InterfaceType.Slider);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(24, Ride.InterfaceType.Spinner);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(42, Ride.InterfaceType.Trackbar);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(1, Ride.InterfaceType.Char);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(22, Ride.InterfaceType.SearchControl);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(13, Ride.InterfaceType.CalendarPicker);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(59, Ride.InterfaceType.CommonCalendarPicker);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.Add(9, Ride.InterfaceType.Slideortrack);
        }

        /// <summary>
        /// Fallback table for CreateRPO, used for any sub-type without its own case. Codes 1 to 5
        /// give CvalueType1 to CvalueType5; any other code, such as 0 or 6, gives an empty string.
        /// </summary>
        private string control_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueType1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueType2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueType3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueType4;
                case 5:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueType5;

            }
            return "";

        }

        /// <summary>
        /// Table for sub-type 2; only codes 1 and 2 have names, and every other code gives an empty
        /// string.
        /// </summary>
        private string control_create1FromBDL(int Cvalue)
        {

            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubType1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubType2;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 5, covering codes 1 to 4. Code 5 gives an empty string here, although
        /// several other tables accept it.
        /// </summary>
        private string controlNumber_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlNumberType1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlNumberType2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlNumberType3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlNumberType4;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 3, covering codes 1 to 5. Case order in a switch does not affect
        /// which case matches, so listing 5 before 2 changes nothing.
        /// </summary>
        private string controlIndex_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubIndexType1;
                case 5:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubIndexType5;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubIndexType2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubIndexType3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueSubIndexType4;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 4, covering codes 1 to 5 with the same layout as the sub-type 3
        /// table.
        /// </summary>
        private string controlText_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlTextType1;

                case 5:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlTextType5;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlTextType2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlTextType3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlTextType4;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 12, covering codes 1 to 4 and 8. For example, code 8 gives
        /// ControlCount8, while code 5 falls through to an empty string.
        /// </summary>
        private string controlCount_createFromBDL(int Cvalue)
        {

            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlCount1;
                case 8:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlCount8;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlCount2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlCount3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlCount4;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 7; only codes 1 and 2 have names.
        /// </summary>
        private string controlType7_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup7Type1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup7Type2;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 8, with the same two codes as sub-type 7 but its own names.
        /// </summary>
        private string controlType8_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup8Type1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup8Type2;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 10, covering codes 1 to 5.
        /// </summary>
        private string controlType10_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup10Type1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup10Type2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup10Type3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup10Type4;
                case 5:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup10Type5;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 11, covering codes 1 to 4 and 8, the same codes as the sub-type 12
        /// table.
        /// </summary>
        private string controlByrow_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlByrowtype1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlByrowtype2;
                case 8:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlByrowtype8;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlByrowtype3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.ControlByrowtype4;
            }
            return string.Empty;
        }

        /// <summary>
        /// Table for sub-type 13, covering codes 1 to 5.
        /// </summary>
        private string controlType13_createFromBDL(int Cvalue)
        {
            switch (Cvalue)
            {
                case 1:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup13Type1;
                case 2:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup13Type2;
                case 3:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup13Type3;
                case 4:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup13Type4;
                case 5:
                    return ControlAutomationConstants.IdentifyObjectContants.CvalueGroup13Type5;
            }
            return string.Empty;
        }

        /// <summary>
        /// Folds a category name from the control-type table into a common control type. The
        /// comparisons are ordinal and case-sensitive, and the first matching branch wins, so a
        /// name tested earlier cannot be reached by a later branch. Any other non-null name gives
        /// ScreenElement.
        /// </summary>
        private string check_BFL(string value)
        {
            string BFLname = string.Empty;
            try
            {

                // A null value makes this call throw NullReferenceException, which the catch turns
                // into ListViewLVL. hierarchyRpoNameFinder passes null for any code that is not in
                // the table.
                if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.Btn))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.GuiButton;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.Calendar))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.CalendarPicker;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.CommonCalendar))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.EditCalendar;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.Table))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.GuiTable;
                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.Txt) || value.Equals(ControlAutomationConstants.IdentifyObjectContants.PasswordEdit))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.Text;


                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.WebCalendar) || value.Equals(ControlAutomationConstants.IdentifyObjectContants.WindowCalendarPicker))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.WebEditCalendar;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.WindowStatus) || value.Equals(ControlAutomationConstants.IdentifyObjectContants.WindowProgress))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.Status;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.InternetExplorer) || value.Equals(ControlAutomationConstants.IdentifyObjectContants.ChromeBrowser) || value.Equals(ControlAutomationConstants.IdentifyObjectContants.MozillaBrowser))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.WebControl;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.ObjectGroup) || value.Equals(ControlAutomationConstants.IdentifyObjectContants.PDFDocWndEngine))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.ScreenElement;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.ToolBarMenuC))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.ToolBarMenu;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.ToolBarTextC))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.ToolBarText;

                }
                else if (value.Equals(ControlAutomationConstants.IdentifyObjectContants.DROPLIST))
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.ComboBoxEx32;

                }
                else
                {
                    BFLname = ControlAutomationConstants.IdentifyObjectContants.ScreenElement;

                }
            }
            catch (Exception)
            {
                BFLname = ControlAutomationConstants.IdentifyObjectContants.ListViewLVL;
            }
            return BFLname;
        }

        /// <summary>
        /// Picks the lookup table by sub-type and stores the option name in optionName rather than
        /// returning it. Sub-types without a case, including 1, 6 and 9, use control_createFromBDL.
        /// For example, (3, 5) gives CvalueSubIndexType5 and (6, 2) gives CvalueType2. A code
        /// missing from the chosen table gives an empty string.
        /// </summary>
        private void CreateRPO(int _subType, int _identityValue)
        {
            switch (_subType)
            {
                case 2:
                    optionName = control_create1FromBDL(_identityValue);
                    return;
                case 3:
                    optionName = controlIndex_createFromBDL(_identityValue);
                    return;
                case 4:
                    optionName = controlText_createFromBDL(_identityValue);
                    return;
                case 5:
                    optionName = controlNumber_createFromBDL(_identityValue);
                    return;
                case 7:
                    optionName = controlType7_createFromBDL(_identityValue);
                    return;
                case 8:
                    optionName = controlType8_createFromBDL(_identityValue);
                    return;
                case 10:
                    optionName = controlType10_createFromBDL(_identityValue);
                    return;
                case 11:
                    optionName = controlByrow_createFromBDL(_identityValue);
                    return;
                case 12:
                    optionName = controlCount_createFromBDL(_identityValue);
                    return;
                case 13:
                    optionName = controlType13_createFromBDL(_identityValue);
                    return;
            }
            optionName = control_createFromBDL(_identityValue);
        }

        /// <summary>
        /// Resolves a numeric control code and overwrites controlType and commonControlType as a side effect.
        /// Both SevenValue and BaseStateFlag call it, so the later call decides the commonControlType that
        /// SetMWCProperty uses for item index and item text. The value must be numeric;
        /// Convert.ToInt32 throws FormatException otherwise and returns 0 for null.
        /// </summary>
        private void hierarchyRpoNameFinder(string value)
        {
            string Category = string.Empty;
            // Code 23 is not looked up directly. It is replaced by SliderControlId, which the next
            // lines parse again, so that constant must be a numeric string or Convert.ToInt32
            // throws FormatException.
            if (System.Convert.ToInt32(value) == 23)
            {
                value = ControlAutomationConstants.IdentifyObjectContants.SliderControlId;
            }
            // Both lookups read the same key, so Category and controlType always match. When the key
            // is absent, TryGetValue leaves both null.
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.TryGetValue(System.Convert.ToInt32(value), out Category);
            mapRpoNameWithBaseDataLibraryNameCreateFromBaseDataLibraryUsingVBscript.TryGetValue(System.Convert.ToInt32(value), out controlType);
            // check_BFL turns a null Category into ListViewLVL through its catch. A code outside
            // the table, such as 99 or 0, therefore leaves controlType null but sets
            // commonControlType, and SetMWCProperty will then act on item index and item text for
            // it.
            commonControlType = check_BFL(Category);
        }

        /// <summary>
        /// Adds the ten base entries for a step. Because SortedList.Add rejects an existing key, a
        /// second call on the same PropertyList throws ArgumentException at the first entry. Path
        /// must already hold its final text, because OldMozillaPath stores the string Path refers
        /// to at this moment, and a later Path assignment does not change the entry.
        /// </summary>
        public void SetMWCCommonProperty()
        {
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.Technology.ToString(),ControlAutomationConstants.IdentifyObjectContants.Web);
            // An all-zero Rectangle formats as {X=0,Y=0,Width=0,Height=0}, and that text is stored
            // for both Location and ObjectRelativeToWindow.
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.Location.ToString(), new System.Drawing.Rectangle(0, 0, 0, 0).ToString());
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ObjectRelativeToWindow.ToString(), new System.Drawing.Rectangle(0, 0, 0, 0).ToString());
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.CapturedPositionRelativeToWindow.ToString(), ControlAutomationConstants.IdentifyObjectContants.Empty);
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.State.ToString(),string.Empty);
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldIsTaskMitrage.ToString(), ControlAutomationConstants.IdentifyObjectContants.False);
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldMozillaPath.ToString(), Path);
            PropertyList.Add(ControlAutomationConstants.PropertyNames.SelectedItem,string.Empty);
            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.BoundRpoNamesArray.ToString(), string.Empty);
            PropertyList.Add(ControlAutomationConstants.PropertyNames.SelectedText, string.Empty);
        }

        /// <summary>
        /// Adds the item index or item text value under keys chosen by the common control type. For
        /// WebTable the same value fills both RowValue and ColumnValue; for the five list and tree
        /// types it fills SelectedIndex; any other type adds nothing.
        /// </summary>
        private void CreateRPOParameter(string _controlType, string _controlCount, string Value)
        {
            switch (_controlType)
            {
                case ControlAutomationConstants.IdentifyObjectContants.WebTable:
                    PropertyList.Add(ControlAutomationConstants.PropertyNames.RowValue, Value);
                    PropertyList.Add(ControlAutomationConstants.PropertyNames.ColumnValue, Value);
                    break;

                // ListViewLVL is also what check_BFL returns for an unknown code, so an unresolved
                // control still records SelectedIndex. A second item index or item text for these
                // types targets the same key, and Add throws ArgumentException.
                case ControlAutomationConstants.IdentifyObjectContants.GuiTable:
                case ControlAutomationConstants.IdentifyObjectContants.ListViewLVL:
                case ControlAutomationConstants.IdentifyObjectContants.TreeView:
                case ControlAutomationConstants.IdentifyObjectContants.TreeViewItems:
                case ControlAutomationConstants.IdentifyObjectContants.List:
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.SelectedIndex.ToString(), Value);
                    break;
            }
        }

        /// <summary>
        /// Turns an option name into its numeric code as a string, comparing ordinally against each
        /// known option name, where the first match wins. A name that matches none gives "0", and a
        /// null name throws NullReferenceException.
        /// </summary>
        private static string GetOptionValue(string controlOption)
        {
            int optionValue = 0;
            if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionAppendText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.AppendText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionClickOnButton))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.ClickOnButton);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionClickOnItemByIndex))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.ClickOnItemByIndex);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionClickOnItemByText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.ClickOnItemByText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionClickOnLink))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.ClickOnLink);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetCheckBoxStatus))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetCheckBoxStatus);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSetCheckBoxStatus))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SetCheckBoxStatus);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetRadioButtonStatus))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetRadioButtonStatus);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSelectRadioButton))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SelectRadioButton);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetSelectedIndex) || controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetSelectedIndex2))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetSelectedIndex);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetSelectedItem) || controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetSelectedItem2))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetSelectedItem);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSetText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SetText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetTotalItem))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetTotalItem);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSelectItemByIndex))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SelectItemByIndex);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSelectItemByText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SelectItemByText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSelectTabByIndex))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SelectTabByIndex);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSelectTabByText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SelectTabByText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionExportToCSV))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.ExportToCSV);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetCellByIndex))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetCellByIndex);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetCellByText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetCellByText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetTotalRows))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetTotalRows);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetTotalCols))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetTotalCols);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSetCellByIndex))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SetCellByIndex);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionSetCellByText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.SetCellByText);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetValueOfAllChildren))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetValueOfAllChildren);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetNameOfAllChildren))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetNameOfAllChildren);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionLeftMouseClick))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.LeftMouseClick);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionRightMouseClick))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.RightMouseClick);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionDoubleMouseClick))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.DoubleMouseClick);
            }
            else if (controlOption.Equals(ControlAutomationConstants.IdentifyObjectContants.OptionGetValueText))
            {
                optionValue = System.Convert.ToInt32(ControlAutomationConstants.OptionXML.GetValueText);
            }
            return optionValue.ToString();
        }

        /// <summary>
        /// Stores one recorded object property. The cases without a Contains check (ZeroValue,
        /// OneValue, FiveValue, SixValue and the ControlIndex branch) throw ArgumentException if
        /// their key arrives twice. The guarded cases keep the first value and ignore later ones.
        /// Names with no case still reach the item index and item text check at the end.
        /// </summary>
        public void SetMWCProperty(string propertyName, string propertyValue)
        {
            switch (propertyName)
            {

                // The same value is stored as both Name and Value.
                case ControlAutomationConstants.IdentifyObjectContants.ZeroValue:
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.Name.ToString(), propertyValue);
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.Value.ToString(), propertyValue);
                    break;


                case ControlAutomationConstants.IdentifyObjectContants.OneValue:
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ClassName.ToString(), propertyValue);
                    break;

                // Only the first ParentName is kept, and later values are skipped without an
                // error; ThreeValue follows the same rule for ParentClassName.
                case ControlAutomationConstants.IdentifyObjectContants.TwoValue:
                    if (PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.ParentName.ToString()))
                    {
                        break;
                    }
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ParentName.ToString(), propertyValue);
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.ThreeValue:
                    if (PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.ParentClassName.ToString()))
                    {
                        break;
                    }
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ParentClassName.ToString(), propertyValue);
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.FourValue:
                    // A FourValue is the control's own index only if it arrives before the first
                    // SevenValue. Once ControlType exists, the FourValue is joined with the
                    // pending code into a path segment. A second FourValue before any SevenValue
                    // adds ControlIndex again and throws ArgumentException.
                    if (!(PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.ControlType.ToString())))
                    {
                        PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ControlIndex.ToString(), propertyValue);
                    }
                    else
                    {
                        // For example, a pendingHierarchyCode "12" and a value "3" give "12" +
                        // Comma + "3". If no SevenValue came since the last pair, pendingHierarchyCode is
                        // empty and the segment starts with Comma.
                        pendingHierarchyCode = pendingHierarchyCode + ControlAutomationConstants.IdentifyObjectContants.Comma + propertyValue;
                        if (oldPath != string.Empty)
                        {
                            // Character code 229 separates the segments. With a second pair "5"
                            // and "1", OldPath becomes "12" + Comma + "3", then char 229, then "5"
                            // + Comma + "1".
                            oldPath = oldPath + System.Convert.ToChar(229);
                            oldPath = oldPath + pendingHierarchyCode;
                            // The indexer replaces the existing OldPath entry; Add would throw
                            // here because the first segment already created the key.
                            PropertyList[ControlAutomationConstants.ObjectPropertyName.OldPath.ToString()] = oldPath;
                        }
                        else
                        {
                            oldPath = pendingHierarchyCode;
                            // The first segment needs Add because the key is not there yet, and
                            // every later segment goes through the indexer above.
                            PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldPath.ToString(), oldPath);
                        }

                        // Clearing the pending code stops the next segment from reusing the code
                        // of an earlier pair.
                        pendingHierarchyCode = "";
                    }
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.FiveValue:
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldHtmlElement.ToString(), propertyValue);
                    break;

                // Only marks that children exist: the incoming value is discarded and ChildrenList
                // is stored empty.
                case ControlAutomationConstants.IdentifyObjectContants.SixValue:
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ChildrenList.ToString(), string.Empty);
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.SevenValue:
                    // Only the first SevenValue resolves the control and adds ControlType and
                    // CommonControlType. After that, ControlType exists, so every later code is
                    // treated as part of the parent path.
                    if (!(PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.ControlType.ToString())))
                    {
                        hierarchyRpoNameFinder(propertyValue);
                        // controlType is null if the code is not a key of the 1–62 map, and a null
                        // value is still added under ControlType.
                        PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.ControlType.ToString(), controlType);
                        PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.CommonControlType.ToString(), commonControlType);
                    }
                    else
                    {
                        // A second SevenValue before the next FourValue overwrites this, so only
                        // the most recent code reaches OldPath.
                        pendingHierarchyCode = propertyValue;
                    }
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.EightValue:
                    // The value is ignored; only the flag matters. It must arrive before
                    // BaseStateFlag to stop that case, because a window indicator already written
                    // stays written.
                    isFrame = true;
                    break;

                // NineValue, TenValue and ElevenValue follow the same first-value-wins rule as the
                // parent entries.
                case ControlAutomationConstants.IdentifyObjectContants.NineValue:
                    if (PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.OldParentIndex.ToString()))
                    {
                        break;
                    }
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldParentIndex.ToString(), propertyValue);
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.TenValue:
                    if (PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.OldParentRole.ToString()))
                    {
                        break;
                    }
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldParentRole.ToString(), propertyValue);
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.ElevenValue:
                    if (PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.OldIsParentForm.ToString()))
                    {
                        break;
                    }
                    PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldIsParentForm.ToString(), propertyValue);
                    break;

                // This first value is what BaseDataLibraryB reads when its sub-type is 9.
                case ControlAutomationConstants.IdentifyObjectContants.TwelthValue:
                    if (!(PropertyList.Contains(ControlAutomationConstants.ObjectPropertyName.OldIsHandleFound.ToString())))
                    {
                        PropertyList.Add(ControlAutomationConstants.ObjectPropertyName.OldIsHandleFound.ToString(), propertyValue);
                    }
                    break;

                default:
                    break;
            }

            // This runs after the switch for every property name, but only once a lookup has set
            // commonControlType. Before the first SevenValue or BaseStateFlag, item index and item text are
            // ignored.
            if (!string.IsNullOrEmpty(commonControlType))
            {
                if (propertyName == ControlAutomationConstants.IdentifyObjectContants.ItemIndexProperty || propertyName == ControlAutomationConstants.IdentifyObjectContants.ItemTextProperty)
                {
                    // For example, with commonControlType GuiTable an item index "2" adds
                    // SelectedIndex "2"; with WebTable the same value would fill RowValue and
                    // ColumnValue instead.
                    CreateRPOParameter(commonControlType, "", propertyValue);
                }
            }
        }

        /// <summary>
        /// Writes window-level parameters onto Cmd and turns the BaseDataLibrary pair into option
        /// codes. Names without a case do nothing, and the StaticLinkPath case matches only so that
        /// it can be ignored.
        /// </summary>
        public void setMWCBaseXML(string propertyName, string propertyValue)
        {

            switch (propertyName)
            {

                case ControlAutomationConstants.IdentifyObjectContants.Name:
                    // The Name entry becomes the command's PatternName.
                    Cmd.SetParameter(ControlAutomationConstants.CommandParameters.PatternName, propertyValue);
                    break;

                case "BaseStateFlag":
                    // For a frame, the window indicator is left unset and the lookup is skipped,
                    // so controlType and commonControlType keep their earlier values.
                    if (isFrame)
                    {
                        return;
                    }
                    // This overwrites the controlType and commonControlType left by SevenValue.
                    // The ControlType and CommonControlType entries already in PropertyList keep
                    // their values, and the window indicator receives the common type, not
                    // controlType.
                    hierarchyRpoNameFinder(propertyValue);
                    Cmd.SetParameter(ControlAutomationConstants.CommandParameters.WindowIndicator, commonControlType);
                    break;

                case "BaseStateName":
                    // Caption and window class pass through unchanged.
                    Cmd.SetParameter(ControlAutomationConstants.CommandParameters.WindowCaption, propertyValue);
                    break;

                case "BaseWindowClass":
                    Cmd.SetParameter(ControlAutomationConstants.CommandParameters.WindowClass, propertyValue);
                    break;

                case ControlAutomationConstants.IdentifyObjectContants.StaticLinkPath:
                    break;

                // Convert.ToInt32 throws FormatException on a non-numeric value. The parsed code
                // is kept in optionCode even when no parameter is written yet.
                case "BaseDataLibraryA":
                    optionCode = System.Convert.ToInt32(propertyValue);
                    // A non-zero subType shows that BaseDataLibraryB has already arrived.
                    if (subType != 0)
                    {
                        // For example, BaseDataLibraryB "4" followed by BaseDataLibraryA "2" gives
                        // CreateRPO(4, 2), which picks ControlTextType2 into optionName.
                        // GetOptionValue then turns that name into the string written to
                        // BFLDataLibraryA, and SetCommandProperty later switches on the same name.
                        CreateRPO(subType, optionCode);
                        // GetOptionValue gives "0" for any resolved name it does not know, and
                        // that "0" is still written.
                        Cmd.SetParameter(ControlAutomationConstants.CommandParameters.BFLDataLibraryA, GetOptionValue(optionName));
                    }
                    break;

                // BaseDataLibraryA and BaseDataLibraryB form a pair, and only the one that arrives
                // second writes its parameter. If A comes first, subType is still 0 and A
                // sets nothing; B then writes BFLDataLibraryB. If B comes first, optionCode is still 0
                // and B sets nothing; A then writes BFLDataLibraryA. Neither field is reset in
                // this class, so values from an earlier pair on the same instance count.
                case "BaseDataLibraryB":
                    subType = System.Convert.ToInt32(propertyValue);
                    // For example, sub-type "9" with OldIsHandleFound "True" becomes subType 1 and
                    // optionCode 5. CreateRPO(1, 5) falls back to control_createFromBDL and sets
                    // CvalueType5, which then feeds BFLDataLibraryB.
                    if (subType == 9)
                    {
                        // Because sub-type 9 supplies its own code, BaseDataLibraryB writes its
                        // parameter at once. A later BaseDataLibraryA replaces optionCode and
                        // writes BFLDataLibraryA with sub-type 1.
                        subType = 1;
                        // If TwelthValue never set OldIsHandleFound, the lookup returns null and
                        // Convert.ToBoolean(null) is false, so optionCode becomes 1. A stored string
                        // that is not a Boolean throws FormatException here.
                        if (System.Convert.ToBoolean(PropertyList[ControlAutomationConstants.ObjectPropertyName.OldIsHandleFound.ToString()]))
                        {
                            optionCode = 5;
                        }
                        else
                        {
                            optionCode = 1;
                        }
                    }
                    // A BaseDataLibraryB value of "0" leaves subType 0. If a code is already
                    // known, CreateRPO(0, code) still runs and uses the fallback table.
                    if (optionCode != 0)
                    {
                        CreateRPO(subType, optionCode);
                        Cmd.SetParameter(ControlAutomationConstants.CommandParameters.BFLDataLibraryB, GetOptionValue(optionName));
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets parameters by the option name left in optionName, so it must run after the
        /// BaseDataLibrary pair has resolved one. In the cases with several checks, each property
        /// name is tested on its own; a name that matches none sets nothing.
        /// </summary>
        public void SetCommandProperty(string PropertyName, string parameterValue)
        {
            // Each case writes only for the property names it lists, and a name can affect only
            // the case chosen by the current optionName. Calling this before any BaseDataLibrary
            // lookup switches on whatever optionName held from the constructor or an earlier step.
            switch (optionName)
            {
                case ControlAutomationConstants.IdentifyObjectContants.Menu:
                    // Only Item maps for Menu, and it fills the Text parameter; any other property
                    // name is ignored.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Item)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Text.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.MenuBar:
                    // For MenuBar, the Menu property fills Caption.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Menu)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Caption.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.GUIView:
                    // MenuIndex passes through under the same parameter name.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.MenuIndex)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.MenuIndex.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.Item:
                    // MenuText passes through under the same parameter name.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.MenuText)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.MenuText.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.Blank:
                    // Name is copied to Name, and Value is written as an empty string in the same
                    // call.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Name)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Name.ToString(), parameterValue);
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), string.Empty);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.StaticElementDestributor:

                    // Value fills Caption and Text fills Value. CommonControlType fills AssignVar,
                    // built by joining CStaticText, the value and CQuote in that order, so a value
                    // Save gives CStaticText + "Save" + CQuote.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Value)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Caption.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    // The else pairs only with this last if, so Value and Text calls take the
                    // return as well. Nothing follows the switch, so return and break both simply
                    // end the call.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CStaticText + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.Link:
                    // Same layout as StaticElementDestributor, except that AssignVar starts with
                    // CInputbox.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Value)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Caption.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CInputbox + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.MenuItem:
                    // Text sets Caption and Value to the same string.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Caption.ToString(), parameterValue);
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        // C6Menu becomes CheckBox, RadioButton becomes ComboBox and ComboBoxEx32
                        // becomes ListBox. Any other value passes through unchanged before it is
                        // stored as SelectCheckBoxStatus.
                        switch (parameterValue)
                        {
                            case ControlAutomationConstants.IdentifyObjectContants.C6Menu:
                                parameterValue = ControlAutomationConstants.IdentifyObjectContants.CheckBox;
                                break;
                            case ControlAutomationConstants.IdentifyObjectContants.RadioButton:
                                parameterValue = ControlAutomationConstants.IdentifyObjectContants.ComboBox;
                                break;
                            case ControlAutomationConstants.IdentifyObjectContants.ComboBoxEx32:
                                parameterValue = ControlAutomationConstants.IdentifyObjectContants.ListBox;
                                break;
                        }
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectCheckBoxStatus.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.ToolBarText:
                    // Text fills Caption, and Value is written as an empty string.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Caption.ToString(), parameterValue);
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), string.Empty);
                    }
                    else
                        return;
                    break;
                // The two names share one mapping: Text to Value, TEXTVALUE to SelectedIndex, and
                // CommonControlType to AssignVar with the CInputbox prefix.
                case ControlAutomationConstants.IdentifyObjectContants.LVLITEM:
                case ControlAutomationConstants.IdentifyObjectContants.MENUITEM:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.TEXTVALUE)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CInputbox + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;

                    break;
                // Same mapping as the LVLITEM group above, for a second pair of names.
                case ControlAutomationConstants.IdentifyObjectContants.LVLVALUE:
                case ControlAutomationConstants.IdentifyObjectContants.MENUITEMVALUE:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.TEXTVALUE)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CInputbox + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                // Like the groups above but without an index property: Text fills Value and
                // CommonControlType fills AssignVar.
                case ControlAutomationConstants.IdentifyObjectContants.MLEVELVALUE:
                case ControlAutomationConstants.IdentifyObjectContants.MLEVELROOTITEM:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CInputbox + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.SubRoot:
                    // For SubRoot, TEXTITEM rather than Text supplies Value.
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.TEXTITEM)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CInputbox + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                case ControlAutomationConstants.IdentifyObjectContants.MainSubroot:
                   if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                        
                    }
                   // For MainSubroot, ROOTMENUCOUNT supplies SelectedIndex.
                   if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.ROOTMENUCOUNT)
                   {
                       Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                   }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CInputbox + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                // Text fills Value, Select fills SelectedIndex and IndexNo fills
                // IndexNoToBeSelected; this option writes no AssignVar.
                case ControlAutomationConstants.IdentifyObjectContants.GUIGenMenu:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Select)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.IndexNo)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.IndexNoToBeSelected.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                // Same as GUIGenMenu, except that ItemTextValue fills ItemTextToBeSelected.
                case ControlAutomationConstants.IdentifyObjectContants.SubRootItem:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Select)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.ItemTextValue)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.ItemTextToBeSelected.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                // Number fills IndexNumber, while Text and Select map as in GUIGenMenu.
                case ControlAutomationConstants.IdentifyObjectContants.LVLMENUITEM:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Select)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Number)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.IndexNumber.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                // TabName fills TabToBeSelected, while Text and Select map as in GUIGenMenu.
                case ControlAutomationConstants.IdentifyObjectContants.ListViewTable:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Select)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.SelectedIndex.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.TabName)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.TabToBeSelected.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                // Text and Value cross over: Text fills the Value parameter and Value fills the
                // Text parameter.
                case ControlAutomationConstants.IdentifyObjectContants.ListViewLVL:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Text)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Value)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Text.ToString(), parameterValue);
                    }
                    else
                        return;
                    break;
                // Value passes through, and AssignVar uses the CItem prefix.
                case ControlAutomationConstants.IdentifyObjectContants.CommonSubroot:
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.Value)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.Value.ToString(), parameterValue);
                    }
                    if (PropertyName == ControlAutomationConstants.IdentifyObjectContants.CommonControlType)
                    {
                        Cmd.SetParameter(ControlAutomationConstants.ManageWndCtrlParameterXml.AssignVar.ToString(), ControlAutomationConstants.IdentifyObjectContants.CItem + parameterValue + ControlAutomationConstants.IdentifyObjectContants.CQuote);
                    }
                    else
                        return;
                    break;
                // Any option name without a case sets nothing.
                default:
                    return;
            }
        }

        /// <summary>
        /// Parses Path into one PathStruct per comma-separated entry, with colon-separated fields
        /// index:controlType:controlName and optional X and Y. For "0:Pane:Main,1:Btn:OK:15:40" it
        /// returns two items: index 0, Pane, Main with X and Y unassigned, then index 1, Btn, OK, X
        /// 15, Y 40. Fields after the fifth are ignored.
        /// </summary>
        public List<PathStruct> ConvertPath()
        {
            // An empty Path gives null rather than an empty list. A null Path passes this check
            // and throws at Split, which is outside the try.
            if (Path == string.Empty)
            {
                return null;
            }
            
            string[] pathEntries = Path.Split(new char[] { ',' });
            // The capacity only presizes the list; the list holds just the entries that parse.
            List<PathStruct> pathStructList = new List<PathStruct>(pathEntries.Length);
            // Any failure ends the whole loop. The empty catch keeps the items parsed so far and
            // drops the failing entry and every entry after it.
            try
            {
                for (int i = 0; i < pathEntries.Length; i++)
                {
                    PathStruct pathStructureNew;
                    pathStructureNew = new PathStruct();
                    // An entry with fewer than three fields, such as the empty piece after a
                    // trailing comma, throws IndexOutOfRangeException on the next lines.
                    string[] entryFields = pathEntries[i].Split(new char[] { ':' });
                    pathStructureNew.controlType = entryFields[1];
                    pathStructureNew.controlName = entryFields[2];
                    if (entryFields.Length > 3)
                    {
                        pathStructureNew.X = System.Convert.ToInt32(entryFields[3]);
                    }
                    if (entryFields.Length > 4)
                    {
                        pathStructureNew.Y = System.Convert.ToInt32(entryFields[4]);
                    }
                    // The index is parsed last, so an entry like a:Pane:Main fills the other
                    // fields but throws FormatException before the item is added.
                    pathStructureNew.index = System.Convert.ToInt32(entryFields[0]);
                    pathStructList.Add(pathStructureNew);
                }
            }
            catch
            {
            }
            return pathStructList;
        }
    }
}
