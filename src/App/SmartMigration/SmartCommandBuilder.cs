/*
 * Turns one recorded SMART command, held as text records of property names and values, into
 * parameters on an ICommand and into XML descriptions of the UI element to locate. The calls
 * depend on order: set RawData and call SplitRawLines; set MigrationMode, TechnologyKind,
 * PlayMode, Command and the other inputs; call ParseRawData; then call BuildCommand. ParseRawData
 * fills the shared properties dictionary and the searchAreaFlags array. ResolveTechnology,
 * AddAttributes and AddTextAttributes read both, turning each flag into the selected state of a
 * locating property. BuildCommand fills commandObject and checkPointObject and, for the Action
 * group, picks a numeric sub-command from the object type and play mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using AAObjectAccessBridge;
using TA.Core.TaskModel.CommandModel;
using TA.TaskMigration;

namespace App.SmartMigration
{
    /// <summary>
    /// Holds all parse state in instance fields, so one instance serves one recorded command.
    /// ParseRawData seeds fixed keys with Dictionary.Add, so running it a second time on the same
    /// instance throws ArgumentException.
    /// </summary>
    internal class SmartCommandBuilder
    {
        #region "Attributes"
        /// <summary>
        /// Separates the flag fields of the SearchArea property, and of the CheckPoint property
        /// after ParseRawData rewrites it from RawCheckPointData.
        /// </summary>
        private const char CommaSeparator = ',';
        /// <summary>
        /// Separates the flag fields of RawCheckPointData.
        /// </summary>
        private const char ColonSeparator = ':';

        /// <summary>
        /// TechnologyKind values. ResolveTechnology, ResolveTypeKey and GetObjectType each switch
        /// on them; any other value takes their default branches, which give Undefined, an
        /// unchanged key and ANY respectively.
        /// </summary>
        private const int WindowsNativeKind = 0;
        private const int FlashUIKind = 1;
        private const int JavaKind = 2;

        /// <summary>
        /// Chooses LeftClick over Click for text-object case 1 and edit-object case 5. Only the
        /// text case also changes the ClkType parameter, writing 2 instead of 1.
        /// </summary>
        public bool UseLeftClick = false;
        /// <summary>
        /// Colon-separated flag fields, used outside SMARTCommand mode. ParseRawData and
        /// BuildObjectInfo append ":1" when it has exactly 12 fields, so it then holds 13 and
        /// position 12 (ObjectIndex) exists.
        /// </summary>
        public string RawCheckPointData = string.Empty;
        /// <summary>
        /// Subtracted from recorded x wherever it becomes RectLeft or an x attribute value, and
        /// OffsetY likewise from y. Example: x 300 with OffsetX 20 gives 280. Width and height are
        /// never offset.
        /// </summary>
        public int OffsetX = 0;
        public int OffsetY = 0;
        public int ContextIndex = 0;
        public int ContextDepth = 0;

        /// <summary>
        /// Set in BuildCommand before GetCommandNumber runs. The Get*Command helpers branch on it,
        /// so it must be current before any sub-command is chosen.
        /// </summary>
        private AAOABObjectType objectType = AAOABObjectType.ANY;

        private string parameterText = string.Empty; //save parameter string
        private string variableName = string.Empty; //save variable name 
        private string tableRow = string.Empty; //save table row number 
        private string tableColumn = string.Empty; //save table column number 
        private string textValue = string.Empty; //save text 

        /// <summary>
        /// Entries of the form name=value, taken from the ObjectTextAtt record split on '|'. It is
        /// null when no such record appeared, and AddTextAttributes then adds nothing.
        /// </summary>
        private string[] textAttributes = null;
        /// <summary>
        /// Read by AddTextAttributes at the same index i as textAttributes when building the
        /// checkpoint object, so it needs at least as many entries. In SMARTCommand mode it is the
        /// very same array.
        /// </summary>
        private string[] checkPointTextAttributes = null;
        /// <summary>
        /// One record per element, produced by SplitRawLines. ParseRawData reads its Length, so
        /// SplitRawLines must have succeeded before it.
        /// </summary>
        private string[] rawLines = null;
        /// <summary>
        /// The current record as split by SplitLine: element 0 is the property name and element 1
        /// the value.
        /// </summary>
        private string[] lineParts = null;
        /// <summary>
        /// One flag string per attribute position. Positions 0 to 13 follow commandAttributeIndexes
        /// and positions from 14 follow the text attributes in order. IsFlagSet turns a position
        /// into the selected state of a property.
        /// </summary>
        private string[] searchAreaFlags = null;
        /// <summary>
        /// Keyed by enum names such as mSMARTConst_x. InitializeProperties seeds the known keys and
        /// ParseRawData overwrites or adds from the records. Reads mostly use the indexer, so a key
        /// neither seeded nor recorded throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> properties = new Dictionary<string, string>();
        /// <summary>
        /// Maps each attribute to its position in searchAreaFlags. Attributes not listed here, such
        /// as AccPath and the automation id, look up as -1 and start unselected.
        /// </summary>
        private Dictionary<CommandAttibuteName, int> commandAttributeIndexes = new Dictionary<CommandAttibuteName, int>();
        /// <summary>
        /// Same positions as commandAttributeIndexes, keyed by the checkpoint attribute names.
        /// </summary>
        private Dictionary<CheckPointAttributes, int> checkPointAttributeIndexes = new Dictionary<CheckPointAttributes, int>();
        /// <summary>
        /// Maps the name part of a text attribute entry to the object property it fills. Entries
        /// whose name is not listed are skipped.
        /// </summary>
        private Dictionary<string, AAOABObjectPropertyName> textAttributeNames = new Dictionary<string, AAOABObjectPropertyName>();
        /// <summary>
        /// Description of the element the command acts on; BuildObjectInfo(false) serializes it
        /// into the ObjInfo parameter.
        /// </summary>
        public AASMARTObjects commandObject = new AASMARTObjects();
        /// <summary>
        /// Description built for the checkpoint. FillCheckPointRect sets its technology and
        /// rectangle, and BuildObjectInfo(true) serializes it into ObjInfoOrg.
        /// </summary>
        public AASMARTObjects checkPointObject = new AASMARTObjects();
        /// <summary>
        /// Splits RawData into records.
        /// </summary>
        private char recordSeparator = (char)30; //'(char)30
        /// <summary>
        /// Splits a UIA AccPath into elements in ConvertAccPath.
        /// </summary>
        private char unitSeparator = (char)31; //'(char)31
        /// <summary>
        /// Splits one UIA path element into its fields.
        /// </summary>
        private char uiaElementSeparator = '=';
        /// <summary>
        /// Splits the ObjectTextAtt value into entries.
        /// </summary>
        private char attributeSeparator = '|';
        /// <summary>
        /// Splits one text attribute entry into name and value. Only the first two fields are read,
        /// so in a=b=c the value is b.
        /// </summary>
        private char attributeValueSeparator = '=';
        /// <summary>
        /// The same character as unitSeparator, used for the IE path form in ConvertAccPath.
        /// </summary>
        private char pathSeparator = '\u001f';
        /// <summary>
        /// Split markers for an IE path element; the text before the first marker must be its
        /// numeric index.
        /// </summary>
        private string[] pathMarkers = new string[] { "HWND:", "PAR:", " WIN:" };
        /// <summary>
        /// Separates a record's property name from its value in SplitLine.
        /// </summary>
        private char[] lineSeparators = new char[] { '\n' };

        private string rawData = string.Empty;
        private string windowIndex = string.Empty;
        /// <summary>
        /// Written as the AvtId parameter; avatarUid instead is copied onto
        /// commandObject.AvatarUID.
        /// </summary>
        private string avatarId = string.Empty;
        private string avatarUid = string.Empty;
        /// <summary>
        /// Written unchanged as the ImgInd parameter.
        /// </summary>
        private string imageIndex = string.Empty;
        /// <summary>
        /// Compared with PlayMode.Object, Coordinate and Image. It selects which action property
        /// and which variable property feed the sub-command. It is written as the PlayMode
        /// parameter only for the Check group; every other group gets 1.
        /// </summary>
        private int playMode = 0;
        /// <summary>
        /// Expected to hold one of the *Kind constants. It chooses the technology, the key holding
        /// the object type, and the name table used to translate that type.
        /// </summary>
        private int technologyKind = 0;
        /// <summary>
        /// Written unchanged as the CmdOpt parameter for every group.
        /// </summary>
        private int commandOption = 0;
        private Bitmap thumbnailImage = null;
        /// <summary>
        /// SMARTCommand reads flags from the SearchArea record. Any other value reads them from
        /// RawCheckPointData and builds the command object's attributes from the checkpoint-named
        /// properties.
        /// </summary>
        private CommandType migrationMode = CommandType.SMARTCommand;
        private string objectId = string.Empty;
        private ICommand command = null;
        #endregion

        #region Classes

        private sealed class RoleNameFilter
        {
            public string type;

            public bool MatchesName(AAOABObjectRole rl)
            {
                return rl.Name.Equals(this.type);
            }
        }

        private sealed class RoleTypeFilter
        {
            public string type;

            public bool MatchesRoleName(AAOABObjectRole rl)
            {
                return rl.Name.Equals(this.type);
            }
        }

        #endregion
        #region Encapsulations

        /// <summary>
        /// Records separated by char 30, each being a property name, a newline, then the value.
        /// SplitRawLines breaks it up, and ParseRawData reads the result.
        /// </summary>
        public string RawData
        {
            get { return rawData; }
            set { rawData = value; }
        }

        public string WindowIndex
        {
            get { return windowIndex; }
            set { windowIndex = value; }
        }

        public string AvatarId
        {
            get { return avatarId; }
            set { avatarId = value; }
        }

        public string AvatarUid
        {
            get { return avatarUid; }
            set { avatarUid = value; }
        }  

        public string ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public int PlayMode
        {
            get { return playMode; }
            set { playMode = value; }
        }

        public int TechnologyKind
        {
            get { return technologyKind; }
            set { technologyKind = value; }
        }

        public int CommandOption
        {
            get { return commandOption; }
            set { commandOption = value; }
        }

        public Bitmap ThumbnailImage
        {
            get { return thumbnailImage; }
            set { thumbnailImage = value; }
        }

        public CommandType MigrationMode
        {
            get { return migrationMode; }
            set { migrationMode = value; }
        }

        public string ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        /// <summary>
        /// Must be set before BuildCommand. Its Group decides the Loop, Check and Action branches,
        /// and every parameter is written to it through SetParameter.
        /// </summary>
        public ICommand Command
        {
            get { return command; }
            set { command = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Fills the position tables; the command and checkpoint tables agree entry for entry. It
        /// is called at the end of ParseRawData and uses Add, so a second call on the same instance
        /// throws.
        /// </summary>
        private void FillAttributeIndexes()
        {
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_AccName, 5);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_AccValue, 4);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Class, 0);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Action, 6);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Parent, 1);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Window, 2);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_ObjectType, 3);
            // ObjectIndex takes position 12, after the geometry and state at 7 to 11.
            // ResolveTechnology writes position 12 directly, so this number must stay in step with
            // that code.
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_ObjectIndex, 12);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_x, 7);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_y, 8);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Width, 9);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Height, 10);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_ObjectState, 11);
            this.commandAttributeIndexes.Add(CommandAttibuteName.mSMARTConst_Description, 13);

            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_AccName, 5);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_AccValue, 4);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Class, 0);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Action, 6);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Parent, 1);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Window, 2);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_ObjectType, 3);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_ObjectIndex, 12);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_x, 7);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_y, 8);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Width, 9);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Height, 10);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_ObjectState, 11);
            this.checkPointAttributeIndexes.Add(CheckPointAttributes.CPSMARTConst_Description, 13);
        }

        /// <summary>
        /// Lookup used by AddTextAttributes. Several names share a target property: edtAttriIE and
        /// edtAttriIPI both give isEnable, and edtAttriDFSS and edtAttriIS both give
        /// DefaultFontSizeAttributeString. Two such entries in one recording therefore add the same
        /// property twice with their own values.
        /// </summary>
        private void FillTextAttributeNames()
        {
            this.textAttributeNames.Add("edtControlPath", AAObjectAccessBridge.AAOABObjectPropertyName.ControlPath);
            this.textAttributeNames.Add("edtValue", AAObjectAccessBridge.AAOABObjectPropertyName.Value);
            this.textAttributeNames.Add("edtControlClass", AAObjectAccessBridge.AAOABObjectPropertyName.ControlClass);
            this.textAttributeNames.Add("edtAction", AAObjectAccessBridge.AAOABObjectPropertyName.Action);
            this.textAttributeNames.Add("edtParentClass", AAObjectAccessBridge.AAOABObjectPropertyName.ParentClass);
            this.textAttributeNames.Add("edtWindowTitle", AAObjectAccessBridge.AAOABObjectPropertyName.WindowTitle);
            this.textAttributeNames.Add("chkIgnoreAccPath", AAObjectAccessBridge.AAOABObjectPropertyName.IgnoreAccPath);
            this.textAttributeNames.Add("edtAccPath", AAObjectAccessBridge.AAOABObjectPropertyName.ControlAccPath);
            this.textAttributeNames.Add("edtIndex", AAObjectAccessBridge.AAOABObjectPropertyName.Index);
            this.textAttributeNames.Add("edtMachedX", AAObjectAccessBridge.AAOABObjectPropertyName.MatchedX);
            this.textAttributeNames.Add("edtMachedY", AAObjectAccessBridge.AAOABObjectPropertyName.MatchedY);
            this.textAttributeNames.Add("edtMachedWidth", AAObjectAccessBridge.AAOABObjectPropertyName.MatchedWidth);
            this.textAttributeNames.Add("edtMachedHeight", AAObjectAccessBridge.AAOABObjectPropertyName.MatchedHeight);
            this.textAttributeNames.Add("edtReturnCCV", AAObjectAccessBridge.AAOABObjectPropertyName.ObjectLabeliedString);
            this.textAttributeNames.Add("edtReturnState", AAObjectAccessBridge.AAOABObjectPropertyName.ReturnState);
            this.textAttributeNames.Add("edtReturnTextAttribute", AAObjectAccessBridge.AAOABObjectPropertyName.Objecttextattribute);
            this.textAttributeNames.Add("edtDescription", AAObjectAccessBridge.AAOABObjectPropertyName.DescriptionText);
            this.textAttributeNames.Add("edtAttriCNNS", AAObjectAccessBridge.AAOABObjectPropertyName.ObjectClassName);
            this.textAttributeNames.Add("edtAttriARAS", AAObjectAccessBridge.AAOABObjectPropertyName.ActionRelaSize);
            this.textAttributeNames.Add("edtAttriAT", AAObjectAccessBridge.AAOABObjectPropertyName.AccText);
            this.textAttributeNames.Add("edtAttriCT", AAObjectAccessBridge.AAOABObjectPropertyName.CellTable);
            this.textAttributeNames.Add("edtAttriCV", AAObjectAccessBridge.AAOABObjectPropertyName.ChildVisual);
            this.textAttributeNames.Add("edtAttriDFCS", AAObjectAccessBridge.AAOABObjectPropertyName.DefaultFontColorString);
            this.textAttributeNames.Add("edtAttriDFFA", AAObjectAccessBridge.AAOABObjectPropertyName.DefaultFontFamilyAttribute);
            this.textAttributeNames.Add("edtAttriDFNA", AAObjectAccessBridge.AAOABObjectPropertyName.DefaultFontNameAttribute);
            this.textAttributeNames.Add("edtAttriDFS", AAObjectAccessBridge.AAOABObjectPropertyName.DefaultFontSizeAttribute);
            this.textAttributeNames.Add("edtAttriDFSS", AAObjectAccessBridge.AAOABObjectPropertyName.DefaultFontSizeAttributeString);
            this.textAttributeNames.Add("edtAttriED", AAObjectAccessBridge.AAOABObjectPropertyName.EditableText);
            this.textAttributeNames.Add("edtAttriFI", AAObjectAccessBridge.AAOABObjectPropertyName.FontIcon);
            this.textAttributeNames.Add("edtAttriFT", AAObjectAccessBridge.AAOABObjectPropertyName.FramnTitle);
            this.textAttributeNames.Add("edtAttriIE", AAObjectAccessBridge.AAOABObjectPropertyName.isEnable);
            this.textAttributeNames.Add("edtAttriIFU", AAObjectAccessBridge.AAOABObjectPropertyName.isFromPoint);
            this.textAttributeNames.Add("edtAttriIPI", AAObjectAccessBridge.AAOABObjectPropertyName.isEnable);
            this.textAttributeNames.Add("edtAttriIS", AAObjectAccessBridge.AAOABObjectPropertyName.DefaultFontSizeAttributeString);
            this.textAttributeNames.Add("edtAttriJA", AAObjectAccessBridge.AAOABObjectPropertyName.WindowTitle);
            this.textAttributeNames.Add("edtAttriJT", AAObjectAccessBridge.AAOABObjectPropertyName.JavaType);
            this.textAttributeNames.Add("edtAttriLI", AAObjectAccessBridge.AAOABObjectPropertyName.LocationIcon);
            this.textAttributeNames.Add("edtAttriMC", AAObjectAccessBridge.AAOABObjectPropertyName.MoveClick);
            this.textAttributeNames.Add("edtAttriMD", AAObjectAccessBridge.AAOABObjectPropertyName.MatchedWidth);
            this.textAttributeNames.Add("edtAttriMM", AAObjectAccessBridge.AAOABObjectPropertyName.MatchedHeight);
            this.textAttributeNames.Add("edtAttriMSW", AAObjectAccessBridge.AAOABObjectPropertyName.MoveClick);
            this.textAttributeNames.Add("edtAttriO", AAObjectAccessBridge.AAOABObjectPropertyName.Optional);
            this.textAttributeNames.Add("edtAttriOS", AAObjectAccessBridge.AAOABObjectPropertyName.ObjectState);
            this.textAttributeNames.Add("edtAttriPCCV", AAObjectAccessBridge.AAOABObjectPropertyName.ObjectClassName);
            this.textAttributeNames.Add("edtAttriPFCS", AAObjectAccessBridge.AAOABObjectPropertyName.DescriptionText);
        }

        /// <summary>
        /// Seeds every known key, so later indexer reads find a value even when the record is
        /// missing. The role-type keys chosen by ResolveTypeKey for the FlashUI and Java kinds, and
        /// constSMARTUI_AutomationId, are not seeded and exist only if a record supplied them.
        /// </summary>
        private void InitializeProperties()
        {
            this.properties.Add(CommandAttibuteName.mSMARTConst_AccName.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_AccPath.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_AccValue.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Action.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_CheckPoint.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Class.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Description.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Height.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_mCorAction.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_mCorVariable.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_mImgAction.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_mImgVariable.ToString(), "");
            // This seeded value is what BuildCommand writes as the Wait parameter when no
            // mWaitControl record overrides it.
            this.properties.Add(CommandAttibuteName.mSMARTConst_mWaitControl.ToString(), "AAOABAction_WaitUpToDefault_600000");
            this.properties.Add(CommandAttibuteName.mSMARTConst_ObjectAction.ToString(), "");
            // ResolveTechnology passes a non-empty ObjectIndex to Convert.ToInt32. For the
            // WindowsNative and Java kinds, this seed must therefore be replaced by a recorded
            // integer before flags are resolved, or FormatException is thrown.
            this.properties.Add(CommandAttibuteName.mSMARTConst_ObjectIndex.ToString(), "AAOABAction_WaitUpToDefault_60000");
            this.properties.Add(CommandAttibuteName.mSMARTConst_ObjectState.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_ObjectType.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Parent.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_SearchArea.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_TableColumn.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_TableRow.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Type.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Variable.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Width.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_Window.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_x.ToString(), "");
            this.properties.Add(CommandAttibuteName.mSMARTConst_y.ToString(), "");

            this.properties.Add(CheckPointAttributes.CPSMARTConst_AccName.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_AccValue.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Action.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Class.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Description.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Height.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_ObjectIndex.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_ObjectRole.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_ObjectState.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_ObjectTextAtt.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_ObjectType.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Parent.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Type.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Width.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_Window.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_x.ToString(), "");
            this.properties.Add(CheckPointAttributes.CPSMARTConst_y.ToString(), "");
        }

        /// <summary>
        /// Walks the records in order, and a later record with the same name overwrites an earlier
        /// one. Outside SMARTCommand mode it then loads the flags from RawCheckPointData and copies
        /// that value into the CheckPoint property with commas. SplitRawLines must run first, and
        /// this method only once per instance.
        /// </summary>
        public void ParseRawData()
        {
            this.InitializeProperties();

            for (int i = 0; i < this.rawLines.Length; i++)
            {
                // SplitLine stores the parts in lineParts, which GetPropertyName and
                // GetPropertyValue read next, so these three calls must stay in this order.
                // Example: mSMARTConst_AccName, a newline, then OK gives name mSMARTConst_AccName
                // and value OK. A record with no newline gives an empty value.
                this.SplitLine(this.rawLines[i]);
                string propName = this.GetPropertyName();
                string propValue = this.GetPropertyValue();
                // Names that were not seeded are kept too. This is how the role-type keys and the
                // automation id enter the dictionary.
                if (this.properties.Keys.Contains(propName))
                {
                    this.properties[propName] = propValue;
                }
                else
                {
                    properties.Add(propName, propValue);
                }

                // Outside command mode, CPSMARTConst_ObjectTextAtt fills textAttributes and
                // mSMARTConst_ObjectTextAtt fills checkPointTextAttributes. In command mode,
                // mSMARTConst_ObjectTextAtt fills both.
                if (this.MigrationMode != CommandType.SMARTCommand)
                {
                    if (propName == CheckPointAttributes.CPSMARTConst_ObjectTextAtt.ToString())
                    {
                        this.textAttributes = propValue.Split(new char[] { this.attributeSeparator });
                    }
                    else if (propName == CommandAttibuteName.mSMARTConst_ObjectTextAtt.ToString())
                    {
                        this.checkPointTextAttributes = propValue.Split(new char[] { this.attributeSeparator });
                    }
                }
                else
                {
                    // In SMARTCommand mode the SearchArea record supplies the flags, split on
                    // commas. If that record does not appear, searchAreaFlags keeps its previous
                    // value, which is null on a new instance.
                    if (propName == CommandAttibuteName.mSMARTConst_SearchArea.ToString())
                    {
                        this.searchAreaFlags = propValue.Split(new char[] { CommaSeparator });
                    }
                    else if (propName == CommandAttibuteName.mSMARTConst_ObjectTextAtt.ToString())
                    {
                        this.textAttributes = propValue.Split(new char[] { this.attributeSeparator });
                        this.checkPointTextAttributes = this.textAttributes;
                    }
                }
            }
            if (this.MigrationMode != CommandType.SMARTCommand)
            {
                // Outside SMARTCommand mode the flags come from RawCheckPointData instead,
                // replacing anything split inside the loop.
                this.searchAreaFlags = this.RawCheckPointData.Split(new char[] { ColonSeparator });
                // A 12-field value gets a 13th field of 1, so position 12 exists for
                // ResolveTechnology and IsFlagSet. Example: a:b:...:l becomes a:b:...:l:1. Values
                // of other lengths are used as they are.
                if (searchAreaFlags.Length == 12)
                {
                    this.RawCheckPointData += ":1";
                    this.searchAreaFlags = this.RawCheckPointData.Split(new char[] { ColonSeparator });
                }
                //Transfer data
                if (this.properties.ContainsKey(CommandAttibuteName.mSMARTConst_CheckPoint.ToString()))
                {
                    // Stores the same flags with colons turned into commas, for example 1:0:1
                    // becomes 1,0,1. RawCheckPointData may already carry the appended ":1" at this
                    // point.
                    this.properties[CommandAttibuteName.mSMARTConst_CheckPoint.ToString()] = this.RawCheckPointData.Replace(ColonSeparator, CommaSeparator);
                }
                else
                {
                    this.properties.Add(CommandAttibuteName.mSMARTConst_CheckPoint.ToString(), this.RawCheckPointData.Replace(ColonSeparator, CommaSeparator));
                }
            }

            // The position tables are filled last. Nothing earlier in this method reads them, but
            // every later attribute step does.
            this.FillAttributeIndexes();
            this.FillTextAttributeNames();
        }

        public void SplitRawLines()
        {
            try
            {
                // An exception here, such as from a null RawData, is swallowed and leaves rawLines
                // unchanged.
                this.rawLines = this.RawData.Split(new char[] { this.recordSeparator });
            }
            catch { }
        }

        public void FillCheckPointRect()
        {
            // Calling ResolveTechnology here also rewrites searchAreaFlags, so the flags must
            // already be loaded and long enough.
            this.checkPointObject.Technology = this.ResolveTechnology();
            // The platform string is the same for every technology kind; BuildCommand sets the
            // same value on commandObject.
            this.checkPointObject.Platform = "JavaPlatform";

            // Reads the command's x, y, width and height records, not the checkpoint ones. A
            // non-integer or empty value gives 0, and x and y are shifted by the offsets: y 120
            // with OffsetY 30 gives RectTop 90.
            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_x.ToString()]))
            {
                this.checkPointObject.RectLeft = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_x.ToString()]) - this.OffsetX;
            }
            else
            {
                this.checkPointObject.RectLeft = 0;
            }

            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_y.ToString()]))
            {
                this.checkPointObject.RectTop = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_y.ToString()]) - this.OffsetY;
            }
            else
            {
                this.checkPointObject.RectTop = 0;
            }

            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_Height.ToString()]))
            {
                this.checkPointObject.RectHeight = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_Height.ToString()]);
            }
            else
            {
                this.checkPointObject.RectHeight = 0;
            }

            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_Width.ToString()]))
            {
                this.checkPointObject.RectWidth = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_Width.ToString()]);
            }
            else
            {
                this.checkPointObject.RectWidth = 0;
            }
        }

        /// <summary>
        /// Indicate current accessibility tree location and acquire methods
        /// </summary>
        /// <returns>accessibility tree location and acquire methods</returns>
        public AAOABTechnologyType ResolveTechnology()
        {
            // Rewrites flag positions before the technology is chosen. Here 3 is ObjectType, 5
            // AccName, 0 Class, 1 Parent and 12 ObjectIndex. No string written here equals a
            // pattern IsFlagSet accepts, so every rewritten position later reads as not set.
            // Writing position 5 needs six entries and position 12 needs thirteen; a shorter array
            // throws IndexOutOfRangeException.
            this.searchAreaFlags[3] = "11111110000";

            // The Trim call needs the AccName key to exist, which InitializeProperties guarantees.
            if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_AccName.ToString()].Trim()))
            {
                this.searchAreaFlags[5] = "11111110000";
            }
            else
            {
                this.searchAreaFlags[5] = "10101010000";
            }

            // WindowsNative maps to MicrosoftIE, FlashUI to MicrosoftUIA and Java to Java. An
            // unknown kind returns Undefined and leaves positions 0, 1 and 12 untouched.
            switch (this.TechnologyKind)
            {
                case WindowsNativeKind:
                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_Class.ToString()].Trim()))
                    {
                        this.searchAreaFlags[0] = "11110110000";
                    }

                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_Parent.ToString()].Trim()))
                    {
                        this.searchAreaFlags[1] = "11110110000";
                    }

                    // Position 12 is rewritten only for a non-zero index; 0 or an empty value
                    // leaves the recorded flag in place. A non-empty value must be integer text,
                    // since Convert.ToInt32 throws FormatException otherwise.
                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_ObjectIndex.ToString()].Trim()))
                    {
                        if (Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_ObjectIndex.ToString()].Trim()) != 0)
                        {
                            this.searchAreaFlags[12] = "11110110000";
                        }
                    }

                    return AAOABTechnologyType.MicrosoftIE;

                case FlashUIKind: //smart FlashUI Platform
                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_Class.ToString()].Trim()))
                    {
                        this.searchAreaFlags[0] = "11110110000";
                    }

                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_Parent.ToString()].Trim()))
                    {
                        this.searchAreaFlags[1] = "11110110000";
                    }
                    return AAOABTechnologyType.MicrosoftUIA;
                case JavaKind:
                    // Java rewrites only the index position, so its class and parent flags keep
                    // their recorded values.
                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_ObjectIndex.ToString()].Trim()))
                    {
                        if (Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_ObjectIndex.ToString()].Trim()) != 0)
                        {
                            this.searchAreaFlags[12] = "10100010000";
                        }
                    }

                    return AAOABTechnologyType.Java;
                default:
                    return AAOABTechnologyType.Undefined;
            }
        }

        /// <summary>
        /// Writes the command's parameters in a fixed sequence. It needs ParseRawData to have run,
        /// a non-null Command and loaded flags. The copied fields above are read by the Get*Command
        /// helpers, and objectType is computed before the Action branch calls GetCommandNumber.
        /// </summary>
        public void BuildCommand()
        {
            // Every group copies Variable, TableRow, TableColumn and AccValue into the fields
            // that the Get*Command methods later write as parameters.
            this.variableName = this.properties[CommandAttibuteName.mSMARTConst_Variable.ToString()];
            this.tableRow = this.properties[CommandAttibuteName.mSMARTConst_TableRow.ToString()];
            this.tableColumn = this.properties[CommandAttibuteName.mSMARTConst_TableColumn.ToString()];
            this.textValue = this.properties[CommandAttibuteName.mSMARTConst_AccValue.ToString()];
            // The Loop group skips the checkpoint rectangle, and with it the ResolveTechnology
            // call. checkPointObject.Technology is therefore not set by this method for Loop.
            if (this.Command.Group != "Loop")
            {
                this.FillCheckPointRect();
            }

            // The command rectangle follows the same rules as FillCheckPointRect: a non-integer
            // value gives 0, and x and y are offset.
            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_x.ToString()]))
            {
                this.commandObject.RectLeft = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_x.ToString()]) - this.OffsetX;
            }
            else
            {
                this.commandObject.RectLeft = 0;
            }

            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_y.ToString()]))
            {
                this.commandObject.RectTop = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_y.ToString()]) - this.OffsetY;
            }
            else
            {
                this.commandObject.RectTop = 0;
            }

            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_Height.ToString()]))
            {
                this.commandObject.RectHeight = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_Height.ToString()]);
            }
            else
            {
                this.commandObject.RectHeight = 0;
            }

            if (this.IsInteger(this.properties[CommandAttibuteName.mSMARTConst_Width.ToString()]))
            {
                this.commandObject.RectWidth = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_Width.ToString()]);
            }
            else
            {
                this.commandObject.RectWidth = 0;
            }

            this.commandObject.AvatarUID = this.AvatarUid;
            this.commandObject.Platform = "JavaPlatform";

            this.parameterText = this.Command.SetParameter(ParameterName.CmdOpt.ToString(), this.CommandOption);
            this.parameterText = this.Command.SetParameter(ParameterName.AvtId.ToString(), this.AvatarId);

            string objId = string.Empty;
            // The automation id key exists only if a record supplied it. Its text before the first
            // '@' is written as ObjId, and ObjId is written again from ObjectId at the end of this
            // method.
            if (this.properties.TryGetValue(CommandAttibuteName.constSMARTUI_AutomationId.ToString(), out objId))
            {
                this.parameterText = this.Command.SetParameter(ParameterName.ObjId.ToString(), this.GetAutomationId(objId));
            }

            // Only the Check group keeps the configured play mode; every other group is written
            // with play mode 1.
            if (this.Command.Group == "Check")
            {
                this.parameterText = this.Command.SetParameter(ParameterName.PlayMode.ToString(), this.PlayMode);
            }
            else
            {
                this.parameterText = this.Command.SetParameter(ParameterName.PlayMode.ToString(), 1);
            }

            this.parameterText = this.Command.SetParameter(ParameterName.WindowTitle.ToString(), this.properties[CommandAttibuteName.mSMARTConst_Window.ToString()]);
            this.parameterText = this.Command.SetParameter(ParameterName.WndInd.ToString(), this.WindowIndex);

            string waitTime = string.Empty;
            // mWaitControl is seeded, so after ParseRawData this lookup succeeds and the seeded or
            // recorded value is written. 1000 is used only if the key is absent.
            if (this.properties.TryGetValue(CommandAttibuteName.mSMARTConst_mWaitControl.ToString(), out waitTime))
            {
                this.parameterText = this.Command.SetParameter(ParameterName.Wait.ToString(), waitTime);
            }
            else
            {
                this.parameterText = this.Command.SetParameter(ParameterName.Wait.ToString(), "1000");
            }

            // The object type is read from a technology-specific key, for example
            // constSMARTJAVA_ControlRoleType for the Java kind. That key must have been recorded
            // whenever it is not a seeded one, or the indexer throws.
            string typeKey = this.ResolveTypeKey(CommandAttibuteName.mSMARTConst_ObjectType.ToString());
            objectType = this.GetObjectType(this.properties[typeKey]);

            // For Action, the action number comes from the property matching the play mode, and
            // GetCommandNumber turns it into the Opt parameter. That property must hold integer
            // text, since Convert.ToInt32 throws on an empty string. A play mode outside the three
            // leaves subCmd at 0, and GetCommandNumber then returns -1.
            if (this.Command.Group == "Action")
            {
                int subCmd = 0;

                if (this.PlayMode == (int)TA.TaskMigration.PlayMode.Object)
                {
                    subCmd = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_ObjectAction.ToString()]);
                }
                else if (this.PlayMode == (int)TA.TaskMigration.PlayMode.Coordinate)
                {
                    subCmd = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_mCorAction.ToString()]);
                }
                else if (this.PlayMode == (int)TA.TaskMigration.PlayMode.Image)
                {
                    subCmd = Convert.ToInt32(this.properties[CommandAttibuteName.mSMARTConst_mImgAction.ToString()]);
                }
                this.parameterText = this.Command.SetParameter(ParameterName.Opt.ToString(), this.GetCommandNumber(subCmd));
            }
            else
            {
                // Other groups also get the checkpoint description. It is built before the command
                // description, and the later BuildObjectInfo(false) call reloads searchAreaFlags
                // for the command object.
                this.parameterText = this.Command.SetParameter(ParameterName.ObjInfoOrg.ToString(), this.BuildObjectInfo(true));
            }
            // BuildObjectInfo(false) replaces only commandObject.SmartObject and sets IsMigration.
            // The rectangle, AvatarUID and SelectedAction set earlier in this method stay as they
            // are.
            this.parameterText = this.Command.SetParameter(ParameterName.ObjInfo.ToString(), this.BuildObjectInfo(false));
            this.parameterText = this.Command.SetParameter(ParameterName.ImgThumb.ToString(), this.ThumbnailImage);

            this.parameterText = this.Command.SetParameter(ParameterName.ObjName.ToString(), this.properties[CommandAttibuteName.mSMARTConst_AccName.ToString()]);
            this.parameterText = this.Command.SetParameter(ParameterName.Value.ToString(), this.properties[CommandAttibuteName.mSMARTConst_AccValue.ToString()]);
            this.parameterText = this.Command.SetParameter(ParameterName.ObjType.ToString(), objectType);
            this.parameterText = this.Command.SetParameter(ParameterName.ImgInd.ToString(), this.ImageIndex);
            this.parameterText = this.Command.SetParameter(ParameterName.ObjId.ToString(), this.ObjectId);
        }

        /// <summary>
        /// To acquire corresponding command number from current SMART API method
        /// </summary>
        /// <param name="subCommand">SMART related method</param>
        /// <returns>corresponding command</returns>
        private int GetCommandNumber(int subCommand)
        {
            // Codes returned across the helpers: 0 click, 1 status, 2 selected index, 3 selected
            // text, 4 total items, 5 rows, 6 columns, 7 and 8 get cell, 11 get property, 12 set
            // text, 13 checkbox, 14 select, 15 and 16 select item, 17 and 18 set cell, 19 CSV, -1
            // unknown. Each helper also sets commandObject.SelectedAction and writes its own
            // parameters.
            int iCommand = -1;
            // Object play mode dispatches on objectType, and any type not listed, including ANY,
            // is handled as a dialog. Example: a Combobox with sub-command 4 goes to
            // GetSelectionCommand, which selects by index and returns 15.
            if (this.PlayMode == Convert.ToInt16(TA.TaskMigration.PlayMode.Object))
            {
                switch (objectType)
                {
                    case AAOABObjectType.Button:
                        iCommand = this.GetButtonCommand(subCommand);
                        break;
                    case AAOABObjectType.CheckBox:
                    case AAOABObjectType.ToggleButton:
                        iCommand = this.GetCheckBoxCommand(subCommand);
                        break;
                    case AAOABObjectType.Text:
                        iCommand = this.GetTextCommand(subCommand);
                        break;
                    case AAOABObjectType.Edit:
                        iCommand = this.GetEditCommand(subCommand);
                        break;
                    case AAOABObjectType.RadioButton:
                    case AAOABObjectType.ListBox:
                    case AAOABObjectType.ListItem:
                    case AAOABObjectType.Combobox:
                    case AAOABObjectType.DropDown:
                    case AAOABObjectType.RadioGroup:
                    case AAOABObjectType.ListView:
                    case AAOABObjectType.TabControl:
                    case AAOABObjectType.Menu:
                    case AAOABObjectType.MenuItem:
                    case AAOABObjectType.Tree:
                    case AAOABObjectType.TabPage:
                    case AAOABObjectType.MenuBar:
                    case AAOABObjectType.TreeViewItem:
                        iCommand = this.GetSelectionCommand(subCommand);
                        break;
                    case AAOABObjectType.Table:
                    case AAOABObjectType.TableCell:
                    case AAOABObjectType.TableRow:
                    case AAOABObjectType.TableColumn:
                    case AAOABObjectType.TableHeader:
                    case AAOABObjectType.DataGrid:
                        iCommand = this.GetTableCommand(subCommand);
                        break;
                    default:
                        iCommand = this.GetDialogCommand(subCommand);
                        break;
                }
                return iCommand;
            }
            else if (this.PlayMode == Convert.ToInt16(TA.TaskMigration.PlayMode.Coordinate)
                || this.PlayMode == Convert.ToInt16(TA.TaskMigration.PlayMode.Image))
            {
                string attName = string.Empty;

                if (this.PlayMode == Convert.ToInt16(TA.TaskMigration.PlayMode.Coordinate))
                {
                    attName = this.properties[CommandAttibuteName.mSMARTConst_mCorVariable.ToString()];
                }
                else
                {
                    attName = this.properties[CommandAttibuteName.mSMARTConst_mImgVariable.ToString()];
                }
                iCommand = this.GetCoordinateCommand(subCommand, attName);
            }
            return iCommand;
        }

        /// <summary>
        /// To acquire button object SMART API method
        /// </summary>
        /// <param name="command">SMART API method</param>
        /// <returns>corresponding command</returns>
        private int GetButtonCommand(int command)
        {
            // Case 1 reads the status into the variable wrapped as ${name}, so variable count
            // becomes ${count}. Case 2 selects and returns 14. Any other number returns -1 and
            // writes nothing.
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetStatus;
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
                    return 1;
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.Select;
                    return 14;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire checkbox object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetCheckBoxCommand(int command)
        {
            // Check, uncheck and toggle all return 13. They differ only in SelChkBoxStat, which is
            // the CheckBoxStatus for the same number converted to Int16.
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetStatus;
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
                    return 1;
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.Check;
                    this.parameterText = this.Command.SetParameter(ParameterName.SelChkBoxStat.ToString(), Convert.ToInt16(
                        this.GetCheckBoxStatus(command)));
                    return 13;
                case 3:
                    this.commandObject.SelectedAction = AAOABObjectAction.UnCheck;
                    this.parameterText = this.Command.SetParameter(ParameterName.SelChkBoxStat.ToString(), Convert.ToInt16(
                        this.GetCheckBoxStatus(command)));
                    return 13;
                case 4:
                    this.commandObject.SelectedAction = AAOABObjectAction.Toggle;
                    this.parameterText = this.Command.SetParameter(ParameterName.SelChkBoxStat.ToString(), Convert.ToInt16(
                        this.GetCheckBoxStatus(command)));
                    return 13;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire text object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetTextCommand(int command)
        {
            // Case 1 clicks and returns 0, with click type 2 for LeftClick and 1 for Click. Cases
            // 2 and 3 return 11 through GetPropertyCommand with PropName_Name or PropName_Value.
            switch (command)
            {
                case 1:
                    if (this.UseLeftClick)
                    {
                        this.commandObject.SelectedAction = AAOABObjectAction.LeftClick;
                        this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 2);
                    }
                    else
                    {
                        this.commandObject.SelectedAction = AAOABObjectAction.Click;
                        this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 1);
                    }
                    return 0;
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetName;
                    return this.GetPropertyCommand("PropName_Name");
                case 3:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetValue;
                    return this.GetPropertyCommand("PropName_Value");
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire edit object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetEditCommand(int command)
        {
            // Edit numbers its actions differently from text: 1 and 2 read the name and value, 3
            // sets text, 4 appends text and 5 clicks.
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetName;
                    return this.GetPropertyCommand("PropName_Name");
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetValue;
                    return this.GetPropertyCommand("PropName_Value");
                case 3:
                case 4:
                    return this.SetTextCommand(command);
                case 5:
                    if (this.UseLeftClick)
                    {
                        this.commandObject.SelectedAction = AAOABObjectAction.LeftClick;
                    }
                    else
                    {
                        this.commandObject.SelectedAction = AAOABObjectAction.Click;
                    }
                    return this.ClickCommand();
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire dialog object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetDialogCommand(int command)
        {
            // Fallback for object types not matched in GetCommandNumber. Case 3 always left-clicks
            // with click type 2, whatever UseLeftClick holds.
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetName;
                    return this.GetPropertyCommand("PropName_Name");
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetValue;
                    return this.GetPropertyCommand("PropName_Value");
                case 3:
                    this.commandObject.SelectedAction = AAOABObjectAction.LeftClick;
                    this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 2);
                    return 0;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire selection object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetSelectionCommand(int command)
        {
            // Cases 1 to 3 read an item count or the selection. Case 4 selects by index through
            // the Row parameter and case 5 by text through the Column parameter, each taking its
            // value from variableName.
            switch (command)
            {
                case 1:
                case 2:
                case 3:
                    return this.GetSelectedItemCommand(command);
                case 4:
                case 5:
                    return this.SelectItemCommand(command == 4 ? ParameterName.Row.ToString() : ParameterName.Column.ToString(), command);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire table object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetTableCommand(int command)
        {
            // Read cases write the result variable as ${name}. CSV export and the set cases pass
            // variableName unwrapped, as the CSV path or as the text to write. Cell cases use the
            // row and column text as recorded.
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetTotalRows;
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
                    return 5;
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetTotalColumns;
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
                    return 6;
                case 3:
                    this.commandObject.SelectedAction = AAOABObjectAction.ExtractToCSV;
                    this.parameterText = this.Command.SetParameter(ParameterName.CSVPath.ToString(), this.variableName);
                    return 19;
                case 4:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetCellByIndex;
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
                    this.parameterText = this.Command.SetParameter(ParameterName.Row.ToString(), this.tableRow);
                    this.parameterText = this.Command.SetParameter(ParameterName.Column.ToString(), this.tableColumn);
                    return 7;
                case 5:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetCellByText;
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
                    // Get-by-text searches for the recorded AccValue; case 7 uses the same value
                    // as FindText.
                    this.parameterText = this.Command.SetParameter(ParameterName.Text.ToString(), this.properties[CommandAttibuteName.mSMARTConst_AccValue.ToString()]);
                    return 8;
                case 6:
                    this.commandObject.SelectedAction = AAOABObjectAction.SetCellByIndex;
                    this.parameterText = this.Command.SetParameter(ParameterName.Text.ToString(), this.variableName);
                    this.parameterText = this.Command.SetParameter(ParameterName.Row.ToString(), this.tableRow);
                    this.parameterText = this.Command.SetParameter(ParameterName.Column.ToString(), this.tableColumn);
                    return 17;
                case 7:
                    this.commandObject.SelectedAction = AAOABObjectAction.SetCellByText;
                    this.parameterText = this.Command.SetParameter(ParameterName.Text.ToString(), this.variableName);
                    this.parameterText = this.Command.SetParameter(ParameterName.FindText.ToString(), this.properties[CommandAttibuteName.mSMARTConst_AccValue.ToString()]);
                    return 18;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire SMART API method for coordinate or image play mode
        /// </summary>
        /// <param name="command">under the sNet SMART API method</param>
        /// <param name="text">variable name or text</param>
        /// <returns>under the SMART API method</returns>
        private int GetCoordinateCommand(int command, string text)
        {
            // Click cases set ClkType 2 for left, 5 for middle, 3 for right and 4 for double, and
            // all return 0. Case 5 reads the name into ${text}. Case 6 replaces the content with
            // text and never appends.
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.LeftClick;
                    this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 2);
                    return 0;
                case 2:
                    this.commandObject.SelectedAction = AAOABObjectAction.MiddleClick;
                    this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 5);
                    return 0;
                case 3:
                    this.commandObject.SelectedAction = AAOABObjectAction.RightClick;
                    this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 3);
                    return 0;
                case 4:
                    this.commandObject.SelectedAction = AAOABObjectAction.DoubleClick;
                    this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 4);
                    return 0;
                case 5:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetName;
                    this.parameterText = this.Command.SetParameter(ParameterName.PropName.ToString(), "PropName_Name");
                    this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + text + "}");
                    return 11;
                case 6:
                    this.commandObject.SelectedAction = AAOABObjectAction.SetText;
                    this.parameterText = this.Command.SetParameter(ParameterName.AppendText.ToString(), false);
                    this.parameterText = this.Command.SetParameter(ParameterName.Text.ToString(), text);
                    return 12;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// To acquire edit/static object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int SetTextCommand(int command)
        {
            // Shared by edit cases 3 and 4: 4 appends and 3 replaces. Both return 12 with
            // variableName as the text.
            bool isAppend = command == 4;

            if (command == 4)
            {
                this.commandObject.SelectedAction = AAOABObjectAction.AppendText;
            }
            else
            {
                this.commandObject.SelectedAction = AAOABObjectAction.SetText;
            }
            this.parameterText = this.Command.SetParameter(ParameterName.AppendText.ToString(), isAppend);
            this.parameterText = this.Command.SetParameter(ParameterName.Text.ToString(), this.variableName);

            return 12;
        }
        /// <summary>
        /// To acquire combox/radioButton/list object SMART API method
        /// </summary>
        /// <param name="command">sNet SMART API method</param>
        /// <returns>SMART API method</returns>
        private int GetSelectedItemCommand(int command)
        {
            // The result variable is written before the switch, so it is set even when the result
            // is -1.
            this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
            switch (command)
            {
                case 1:
                    this.commandObject.SelectedAction = AAOABObjectAction.GetTotalItems;
                    return 4;
                case 2:
                    // Cases 2 and 3 swap meaning between two type families. For list, menu and
                    // tree types, 2 reads the selected text and 3 the index; for radio and combo
                    // types, 2 reads the index and 3 the text. Other selection types, such as
                    // DropDown or TabControl, get -1 for both.
                    switch (this.objectType)
                    {
                        case AAOABObjectType.ListBox:
                        case AAOABObjectType.ListItem:
                        case AAOABObjectType.Menu:
                        case AAOABObjectType.MenuItem:
                        case AAOABObjectType.Tree:
                        case AAOABObjectType.TreeViewItem:
                            this.commandObject.SelectedAction = AAOABObjectAction.GetSelectedText;
                            return 3;
                        case AAOABObjectType.RadioButton:
                        case AAOABObjectType.Combobox:
                        case AAOABObjectType.RadioGroup:
                            this.commandObject.SelectedAction = AAOABObjectAction.GetSelectedIndex;
                            return 2;
                        default:
                            return -1;
                    }
                case 3:
                    switch (this.objectType)
                    {
                        case AAOABObjectType.ListBox:
                        case AAOABObjectType.ListItem:
                        case AAOABObjectType.Menu:
                        case AAOABObjectType.MenuItem:
                        case AAOABObjectType.Tree:
                        case AAOABObjectType.TreeViewItem:
                            this.commandObject.SelectedAction = AAOABObjectAction.GetSelectedIndex;
                            return 2;
                        case AAOABObjectType.RadioButton:
                        case AAOABObjectType.Combobox:
                        case AAOABObjectType.RadioGroup:
                            this.commandObject.SelectedAction = AAOABObjectAction.GetSelectedText;
                            return 3;
                        default:
                            return -1;
                    }
                default:
                    return -1;
            }
        }

        /// <summary>
        /// The selected sub smart command:"selected by row index or selected by row text"
        /// </summary>
        /// <param name="propName">parameter name property</param>
        /// <param name="commandNum">sNet SMART API Member Function</param>
        /// <returns>SMART API member function</returns>
        private int SelectItemCommand(string propName, int commandNum)
        {
            // The parameter named by propName receives variableName before the number is chosen.
            // Any commandNum other than 4 or 5 still writes it and then returns -1.
            this.parameterText = this.Command.SetParameter(propName, this.variableName);
            switch (commandNum)
            {
                case 4:
                    this.commandObject.SelectedAction = AAOABObjectAction.SelectItemByIndex;
                    return 15;
                case 5:
                    this.commandObject.SelectedAction = AAOABObjectAction.SelectItemByText;
                    return 16;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Sets the click type parameter for a plain click
        /// </summary>
        /// <returns>SMART API method</returns>
        private int ClickCommand()
        {
            // Writes ClkType 1 and returns 0, whatever SelectedAction the caller chose before
            // calling it.
            this.parameterText = this.Command.SetParameter(ParameterName.ClkType.ToString(), 1);
            return 0;
        }

        /// <summary>
        /// Get property*** and value* of object
        /// </summary>
        /// <param name="propName">property name and value</param>
        private int GetPropertyCommand(string propName)
        {
            // Writes the result variable wrapped as ${name} and the property to read, and returns
            // 11 for every property name.
            this.parameterText = this.Command.SetParameter(ParameterName.AssignVar.ToString(), "${" + this.variableName + "}");
            this.parameterText = this.Command.SetParameter(ParameterName.PropName.ToString(), propName);
            return 11;
        }

        /// <summary>
        /// To acquire corresponding value of checkbox object button according to current checkbox button command
        /// </summary>
        /// <param name="command">current sNet SMART API method</param>
        /// <returns>command value</returns>
        private CheckBoxStatus GetCheckBoxStatus(int command)
        {
            // Called only with 2, 3 or 4 from GetCheckBoxCommand; any other value would give
            // Check.
            switch (command)
            {
                case 2:
                    return CheckBoxStatus.Check;
                case 3:
                    return CheckBoxStatus.UnCheck;
                case 4:
                    return CheckBoxStatus.Toggle;
                default:
                    return CheckBoxStatus.Check;
            }
        }

        private bool IsInteger(string value)
        {
            int parsed = 0;
            // int.TryParse accepts surrounding white space and a sign. It rejects empty text, null
            // and values outside the Int32 range, and those give the 0 defaults in the rectangle
            // code.
            return int.TryParse(value, out parsed);
        }

        /// <summary>
        /// Make smartObject details
        /// </summary>
        /// <returns>smart property infomation</returns>
        private string BuildObjectInfo(bool isCheckPoint = false)
        {
            // isCheckPoint true builds checkPointObject and false builds commandObject. Each call
            // replaces SmartObject with a new SMARTInfo and sets IsMigration.
            if (!isCheckPoint)
            {
                this.commandObject.SmartObject = new SMARTInfo();
                this.commandObject.IsMigration = true;
                this.commandObject.SmartObject.PropertyInformation.Clear();
                this.commandObject.SmartObject.AttributeInformation.Clear();
                this.commandObject.SmartObject.ExtraItemProperty.Clear();

                // In SMARTCommand mode the flags come from SearchArea, and 11 comma fields get a
                // 12th field of 1. Without SearchArea, ResolveTechnology rewrites whatever flags
                // are already loaded, so they must exist.
                if (this.MigrationMode == CommandType.SMARTCommand)
                {
                    if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_SearchArea.ToString()]))
                    {
                        string areaInfo = this.properties[CommandAttibuteName.mSMARTConst_SearchArea.ToString()];
                        this.searchAreaFlags = areaInfo.Split(new char[] { CommaSeparator });
                        if (this.searchAreaFlags.Length == 11)
                        {
                            areaInfo += ",1";
                            this.searchAreaFlags = areaInfo.Split(new char[] { CommaSeparator });
                        }
                    }
                    else
                    {
                        this.ResolveTechnology();
                    }
                }
                else
                {
                    // Outside SMARTCommand mode the flags are reloaded from RawCheckPointData. If
                    // ParseRawData already appended ":1", the value now has 13 fields and is used
                    // unchanged.
                    this.searchAreaFlags = this.RawCheckPointData.Split(new char[] { ColonSeparator });
                    if (searchAreaFlags.Length == 12)
                    {
                        this.RawCheckPointData += @":1";
                        this.searchAreaFlags = this.RawCheckPointData.Split(new char[] { ColonSeparator });
                    }
                }
            }
            else
            {
                this.checkPointObject.SmartObject = new SMARTInfo();
                this.checkPointObject.IsMigration = true;
                this.checkPointObject.SmartObject.PropertyInformation.Clear();
                this.checkPointObject.SmartObject.AttributeInformation.Clear();
                this.checkPointObject.SmartObject.ExtraItemProperty.Clear();

                // The checkpoint build reloads the flags from SearchArea without padding, then
                // always runs ResolveTechnology. Only that method's flag rewrites matter here,
                // since its return value is discarded.
                if (!string.IsNullOrEmpty(this.properties[CommandAttibuteName.mSMARTConst_SearchArea.ToString()]))
                {
                    this.searchAreaFlags = this.properties[CommandAttibuteName.mSMARTConst_SearchArea.ToString()].Split(new char[] { CommaSeparator });
                }

                this.ResolveTechnology();
            }

            // AddAttributes runs first and fills AttributeInformation with the fixed attributes.
            // AddTextAttributes then fills the separate PropertyInformation list.
            this.AddAttributes(isCheckPoint);
            this.AddTextAttributes(isCheckPoint);

            string objectInfo = string.Empty;
            // Any serialization error is swallowed, and the parameter becomes an empty string.
            try
            {
                if (!isCheckPoint)
                {
                    objectInfo = SerializeObjectText(this.commandObject, typeof(AASMARTObjects));
                }
                else
                {
                    objectInfo = SerializeObjectText(this.checkPointObject, typeof(AASMARTObjects));
                }
            }
            catch { }

            return objectInfo;
        }

        private string SerializeObjectText(object objValue, Type type)
        {
            // Serializes the runtime type of objValue into an in-memory string. With a
            // StringWriter, XmlSerializer writes an XML declaration naming utf-16.
            XmlSerializer xmlSerializer = new XmlSerializer(objValue.GetType());
            StringWriter stringWriter = new StringWriter(new StringBuilder());
            xmlSerializer.Serialize(stringWriter, objValue);
            return stringWriter.ToString();
        }

        private string GetAutomationId(string obj_AutomationId)
        {
            if (obj_AutomationId == string.Empty)
            {
                return string.Empty;
            }

            // Keeps the text before the first '@': Submit@12 gives Submit. Text without '@' is
            // returned whole, and empty input gives empty.
            string[] parts = obj_AutomationId.Split(new char[] { '@' });
            if (parts.Length == 0)
            {
                return string.Empty;
            }
            return parts[0];
        }

        private string GetLinePart(int index)
        {
            // An index past the end gives empty text, so a record with no newline yields an empty
            // value instead of an exception.
            if (this.lineParts.Length - 1 < index)
            {
                return string.Empty;
            }
            return this.lineParts[index];
        }

        /// <summary>
        /// Splits a task command property line: left is the property name, right is the data.
        /// </summary>
        private void SplitLine(string cmdInfo)
        {
            try
            {
                // With more than one newline, the value becomes everything after the first
                // apostrophe, so a value may itself contain newlines. Example: name, newline, x'a,
                // newline, b gives the value a, newline, b. With no apostrophe, IndexOf returns -1
                // and the whole record becomes the value.
                this.lineParts = cmdInfo.Split(this.lineSeparators);
                //propertyname='Name' 
                if (this.lineParts.Length > 2)
                {
                    this.lineParts[1] = cmdInfo.Substring(cmdInfo.IndexOf("'") + 1, cmdInfo.Length - cmdInfo.IndexOf("'") - 1);
                }
            }
            catch
            { }
        }

        private string GetPropertyName()
        {
            try
            {
                // The try covers a null lineParts, which occurs only if no SplitLine call has
                // succeeded; empty text is then returned.
                return this.GetLinePart(0);
            }
            catch
            {
                return string.Empty;
            }
        }
        private string GetPropertyValue()
        {
            try
            {
                return this.GetLinePart(1);
            }
            catch
            {
                return string.Empty;
            }
        }

        private string ResolveTypeKey(string attributeName)
        {
            // Only the two ObjectType names are remapped; any other name, or an unknown
            // TechnologyKind, comes back unchanged. Both the command and checkpoint forms map to
            // command-side keys, for example FlashUI gives constSMARTUI_ControlRoleType.
            if (attributeName == CommandAttibuteName.mSMARTConst_ObjectType.ToString()
                || attributeName == CheckPointAttributes.CPSMARTConst_ObjectType.ToString())
            {
                switch (this.TechnologyKind)
                {
                    case WindowsNativeKind:
                        attributeName = CommandAttibuteName.mSMARTConst_Type.ToString();
                        break;
                    case FlashUIKind: //smart FlashUI Platform
                        attributeName = CommandAttibuteName.constSMARTUI_ControlRoleType.ToString();
                        break;
                    case JavaKind:
                        attributeName = CommandAttibuteName.constSMARTJAVA_ControlRoleType.ToString();
                        break;
                    default:
                        break;
                }
            }

            return attributeName;
        }

        private void AddCheckPointAttribute(CheckPointAttributes attributeName, string propertyName)
        {
            // Builds one command-object attribute from a checkpoint-named property. It is used
            // only while building commandObject outside SMARTCommand mode, and its selected state
            // comes straight from the flag at the attribute's position.
            string key = attributeName.ToString();
            int valueIndex = -1;

            bool isExist = this.checkPointAttributeIndexes.TryGetValue(attributeName, out valueIndex);
            bool isPositive = false;
            string propValue = string.Empty;

            if (isExist)
            {
                isPositive = this.IsFlagSet(valueIndex);
            }

            // The object type is stored as its enum name, so a recorded type with no match in the
            // name table becomes ANY.
            if (attributeName == CheckPointAttributes.CPSMARTConst_ObjectType)
            {
                key = this.ResolveTypeKey(CheckPointAttributes.CPSMARTConst_ObjectType.ToString());
                propValue = this.GetObjectType(properties[key]).ToString();
            }
            else
            {
                propValue = this.properties[key];
            }

            int parsedValue = 0;

            // Only integer values are offset. x and y must also fit Int16, since Convert.ToInt16
            // throws OverflowException outside -32768 to 32767. Example: x 500 with OffsetX 100
            // gives 400.
            if (int.TryParse(propValue, out parsedValue))
            {
                if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.x).Trim())
                {
                    if (!string.IsNullOrEmpty(propValue))
                    {
                        propValue = (Convert.ToInt16(propValue) - this.OffsetX).ToString();
                    }
                }
                else if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.y).Trim())
                {
                    if (!string.IsNullOrEmpty(propValue))
                    {
                        propValue = (Convert.ToInt16(propValue) - this.OffsetY).ToString();
                    }
                }
            }
            // Adds to commandObject, not checkPointObject, which matches the only callers.
            this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(isPositive, propertyName, propValue));
        }

        private void AddCommandAttribute(CommandAttibuteName attributeName, string propertyName, bool isCheckPoint = false)
        {
            // Works out the selected state and the value for one attribute, then adds it to the
            // checkpoint or command object. The selected state passes through up to three stages:
            // the flag at the attribute's position, the Java overrides, and a final rule for the
            // target object.
            string key = attributeName.ToString();
            int valueIndex = -1;

            bool isExist = this.commandAttributeIndexes.TryGetValue(attributeName, out valueIndex);
            bool isPositive = false;
            string propValue = string.Empty;

            if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.x).Trim())
            {
                this.IsFlagSet(valueIndex);
            }

            // Attributes with no position, such as AccPath and the automation id, start
            // unselected.
            if (isExist)
            {
                isPositive = this.IsFlagSet(valueIndex);
            }

            // Under Java, AccPath is never selected, and x, y, index, width and height are
            // selected exactly when AccName is empty.
            if (this.commandObject.Technology == AAOABTechnologyType.Java)
            {
                if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.AccPath).Trim())
                {
                    isPositive = false;
                }
                else if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.x).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.y).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectIndex).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Width).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Height).Trim())
                {
                    if (this.properties[CommandAttibuteName.mSMARTConst_AccName.ToString()].Length == 0)
                    {
                        isPositive = true;
                    }
                    else
                    {
                        isPositive = false;
                    }
                }
            }

            // The object type becomes its enum name; the automation id is cut at '@', and is empty
            // when not recorded; AccPath is converted by technology. Every other attribute uses
            // the raw property text.
            if (attributeName == CommandAttibuteName.mSMARTConst_ObjectType)
            {
                key = this.ResolveTypeKey(CommandAttibuteName.mSMARTConst_ObjectType.ToString());
                propValue = this.GetObjectType(this.properties[key]).ToString();
            }
            else if (attributeName == CommandAttibuteName.constSMARTUI_AutomationId)
            {
                string obj_AutomationId = string.Empty;
                if (this.properties.TryGetValue(key, out obj_AutomationId))
                {
                    propValue = this.GetAutomationId(obj_AutomationId);
                }
            }
            else if (attributeName == CommandAttibuteName.mSMARTConst_AccPath)
            {
                propValue = properties[key];
                propValue = ConvertAccPath(propValue);
            }
            else
            {
                propValue = this.properties[key];
            }

            int parsedValue = 0;

            if (int.TryParse(propValue, out parsedValue))
            {
                if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.x).Trim())
                {
                    if (!string.IsNullOrEmpty(propValue))
                    {
                        propValue = (Convert.ToInt16(propValue) - this.OffsetX).ToString();
                    }
                }
                else if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.y).Trim())
                {
                    if (!string.IsNullOrEmpty(propValue))
                    {
                        propValue = (Convert.ToInt16(propValue) - this.OffsetY).ToString();
                    }
                }
                else if (this.commandObject.Technology == AAOABTechnologyType.Java && propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectIndex).Trim())
                {
                    propValue = (Convert.ToInt16(propValue) + 1).ToString();
                }
            }

            // For the checkpoint, IsVerifyPropertySelected decides the state, and the flag and
            // Java results above are discarded.
            if (isCheckPoint)
            {
                isPositive = this.IsVerifyPropertySelected(propertyName, propValue);
                this.checkPointObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(isPositive, propertyName, propValue));
            }
            else
            {
                // For the command object in SMARTCommand mode, AccPath is always selected unless
                // the technology is Java.
                if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.AccPath).Trim() && this.MigrationMode == CommandType.SMARTCommand && this.commandObject.Technology != AAOABTechnologyType.Java)
                {
                    isPositive = true;
                }
                this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(isPositive, propertyName, propValue));
            }
        }

        /// <summary>
        /// Decides whether a property of the checkpoint object is selected for matching.
        /// </summary>
        /// <param name="propertyName">property name</param>
        /// <param name="propValue">property value</param>
        /// <returns>true when the property is selected</returns>
        private bool IsVerifyPropertySelected(string propertyName, string propValue)
        {
            // Class, Parent, Name and AccPath are selected when their value is non-empty, and
            // AutomationId likewise but only under MicrosoftUIA. Under Java, position and size
            // follow the empty-AccName rule and Object is always selected. Under MicrosoftIE, only
            // a non-empty, non-zero index is selected. Everything else is not selected.
            if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Class).Trim()
                || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Parent).Trim()
                || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Name).Trim()
                || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.AccPath).Trim()
                || (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.AutomationId).Trim() && this.commandObject.Technology == AAOABTechnologyType.MicrosoftUIA))
            {
                if (!string.IsNullOrEmpty(propValue))
                { return true; }
            }
            else if (this.commandObject.Technology == AAOABTechnologyType.Java)
            {
                if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.x).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.y).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectIndex).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Width).Trim()
                    || propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Height).Trim())
                {
                    if (this.properties[CommandAttibuteName.mSMARTConst_AccName.ToString()].Length == 0)
                    {
                        return true;
                    }
                }
                else if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.Object).Trim())
                {
                    return true;
                }

            }
            else if (this.commandObject.Technology == AAOABTechnologyType.MicrosoftIE)
            {
                if (propertyName.Trim() == StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectIndex).Trim())
                {
                    if (!string.IsNullOrEmpty(propValue) && propValue.Trim() != "0")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the search area flag at the given position is set
        /// </summary>
        /// <param name="index">flag position</param>
        /// <returns>true when the flag is set</returns>
        private bool IsFlagSet(int index)
        {
            // Position -1 marks an attribute with no entry in the position tables.
            if (index == -1) return false;

            // A position past the end, such as a text attribute beyond the recorded flags, reads
            // as not set. Each mode accepts one exact pattern after trimming, and any other string
            // reads as not set. A null searchAreaFlags throws here.
            if (index <= searchAreaFlags.Length - 1)
            {

                if (this.MigrationMode == CommandType.SMARTCommand)
                {
                    return searchAreaFlags[index].Trim() == "11101110000";
                }
                else
                {
                    return searchAreaFlags[index].Trim() == "10101110000";
                }
            }
            return false;
        }

        private void AddAttributes(bool isCheckPoint = false)
        {
            // Every list starts with an unselected Id entry with an empty value, followed by
            // AutomationId, so the order of entries is fixed by the sequence of calls below.
            if (isCheckPoint)
            {
                this.checkPointObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.Id), string.Empty));
            }
            else
            {
                this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.Id), string.Empty));
            }

            this.AddCommandAttribute(CommandAttibuteName.constSMARTUI_AutomationId, StringEnum.GetStringValue(AAOABObjectPropertyName.AutomationId), isCheckPoint);

            // Building commandObject outside SMARTCommand mode takes its values from the
            // checkpoint-named properties, except AccPath, which always comes from the command
            // property.
            if (this.MigrationMode != CommandType.SMARTCommand && !isCheckPoint)
            {
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_AccName, StringEnum.GetStringValue(AAOABObjectPropertyName.Name));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_AccValue, StringEnum.GetStringValue(AAOABObjectPropertyName.AccValue));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Class, StringEnum.GetStringValue(AAOABObjectPropertyName.Class));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Parent, StringEnum.GetStringValue(AAOABObjectPropertyName.Parent));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Window, StringEnum.GetStringValue(AAOABObjectPropertyName.Window));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_ObjectType, StringEnum.GetStringValue(AAOABObjectPropertyName.Object));
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_AccPath, StringEnum.GetStringValue(AAOABObjectPropertyName.AccPath));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_ObjectIndex, StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectIndex));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_x, StringEnum.GetStringValue(AAOABObjectPropertyName.x));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_y, StringEnum.GetStringValue(AAOABObjectPropertyName.y));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Width, StringEnum.GetStringValue(AAOABObjectPropertyName.Width));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Height, StringEnum.GetStringValue(AAOABObjectPropertyName.Height));

                // Role and ChildSucc are fixed placeholder entries and are never selected.
                this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.Role), "AAOABObjectRole_AnyRolesString"));
                this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.ChildSucc), "AAOABObjectRole_AnyRolesString"));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Description, StringEnum.GetStringValue(AAOABObjectPropertyName.Description));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_ObjectState, StringEnum.GetStringValue(AAOABObjectPropertyName.State));
                this.AddCheckPointAttribute(CheckPointAttributes.CPSMARTConst_Action, StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectAction));
            }
            else
            {
                // Otherwise the same attribute order is built from the command-named properties,
                // into whichever object isCheckPoint chooses.
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_AccName, StringEnum.GetStringValue(AAOABObjectPropertyName.Name), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_AccValue, StringEnum.GetStringValue(AAOABObjectPropertyName.AccValue), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Class, StringEnum.GetStringValue(AAOABObjectPropertyName.Class), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Parent, StringEnum.GetStringValue(AAOABObjectPropertyName.Parent), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Window, StringEnum.GetStringValue(AAOABObjectPropertyName.Window), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_ObjectType, StringEnum.GetStringValue(AAOABObjectPropertyName.Object), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_AccPath, StringEnum.GetStringValue(AAOABObjectPropertyName.AccPath), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_ObjectIndex, StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectIndex), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_x, StringEnum.GetStringValue(AAOABObjectPropertyName.x), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_y, StringEnum.GetStringValue(AAOABObjectPropertyName.y), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Width, StringEnum.GetStringValue(AAOABObjectPropertyName.Width), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Height, StringEnum.GetStringValue(AAOABObjectPropertyName.Height), isCheckPoint);
                if (isCheckPoint)
                {
                    this.checkPointObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.Role), "AAOABObjectRole_AnyRolesString"));
                    this.checkPointObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.ChildSucc), "AAOABObjectRole_AnyRolesString"));
                }
                else
                {
                    this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.Role), "AAOABObjectRole_AnyRolesString"));
                    this.commandObject.SmartObject.AttributeInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(AAOABObjectPropertyName.ChildSucc), "AAOABObjectRole_AnyRolesString"));
                }
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Description, StringEnum.GetStringValue(AAOABObjectPropertyName.Description), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_ObjectState, StringEnum.GetStringValue(AAOABObjectPropertyName.State), isCheckPoint);
                this.AddCommandAttribute(CommandAttibuteName.mSMARTConst_Action, StringEnum.GetStringValue(AAOABObjectPropertyName.ObjectAction), isCheckPoint);
            }
        }

        /// <summary>
        /// After AddAttributes, adds the recorded text attribute values as locating properties
        /// </summary>
        /// <param name="isCheckPoint"></param>
        private void AddTextAttributes(bool isCheckPoint = false)
        {
            if (this.textAttributes == null)
            {
                return;
            }

            // Loops over textAttributes even for the checkpoint, so checkPointTextAttributes needs
            // at least as many entries. Example: edtValue=OK|edtIndex=2 gives Value OK at flag
            // position 14 and Index 2 at position 15.
            for (int i = 0; i < this.textAttributes.Length; i++)
            {
                // An entry with a known name must contain '=', since info[1] is read. Unknown
                // names are skipped before that read.
                string[] info = this.textAttributes[i].Split(new char[] { this.attributeValueSeparator });
                if (isCheckPoint)
                {
                    info = this.checkPointTextAttributes[i].Split(new char[] { this.attributeValueSeparator });
                }

                bool isPositive = this.IsFlagSet(i + 14);
                AAOABObjectPropertyName propertyName = AAOABObjectPropertyName.Name;

                bool isExsit = this.textAttributeNames.TryGetValue(info[0], out propertyName);

                if (isExsit)
                {
                    if (isCheckPoint)
                    {
                        // Checkpoint text properties are always added unselected; only the command
                        // object uses the flag.
                        this.checkPointObject.SmartObject.PropertyInformation.Add(new AAPropertyInfo(false, StringEnum.GetStringValue(propertyName), info[1]));
                    }
                    else
                    {
                        this.commandObject.SmartObject.PropertyInformation.Add(new AAPropertyInfo(isPositive, StringEnum.GetStringValue(propertyName), info[1]));
                    }
                }
            }
        }

        /// <summary>
        /// To acquire current smartobject type
        /// </summary>
        /// <param name="type">object property of type</param>
        /// <returns>SMART object type</returns>
        private AAOABObjectType GetObjectType(string type)
        {
            // Each technology kind has its own name table, and an unknown kind gives ANY.
            switch (this.TechnologyKind)
            {
                case WindowsNativeKind:
                    return this.GetNativeObjectType(type);
                case FlashUIKind: //smart FlashUI Platform
                    return this.GetUiObjectType(type);
                case JavaKind:
                    return this.GetJavaObjectType(type);
                default:
                    return AAOABObjectType.ANY;
            }
        }

        /// <summary>
        /// To acquire UI platform SMART object type
        /// </summary>
        /// <param name="type">object role of type</param>
        /// <returns>SMART object type</returns>
        private AAOABObjectType GetUiObjectType(string type)
        {
            RoleNameFilter filter = new RoleNameFilter();
            filter.type = type;
            List<AAOABObjectRole> rls = new List<AAOABObjectRole>();
            // Removes every occurrence of the AAOBJECTROLESTRING_STATUSBAR substring before
            // matching.
            filter.type = filter.type.Replace("AAOBJECTROLESTRING_STATUSBAR", "");

            // Order matters, because List.Find returns the first role with a matching name. For a
            // name listed more than once, such as AAOBJECTROLESTRING_MANAGINGBARLETYPE, only the
            // first type (Edit) is ever returned.
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBAR", AAOABObjectType.Application));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBARLETYPE", AAOABObjectType.Edit));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBARLETYPE", AAOABObjectType.Text));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBARLETYPE", AAOABObjectType.Image));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBARLETYPE", AAOABObjectType.Icon));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBARLETYPE", AAOABObjectType.Button));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MANAGINGBARLETYPE", AAOABObjectType.CheckBox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_WINDOWTITLEBAR", AAOABObjectType.RadioButton));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_WINDOWCONTROL", AAOABObjectType.Combobox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_HELP", AAOABObjectType.DropDown));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_TEXTTYPE", AAOABObjectType.ListBox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ICONSTRING", AAOABObjectType.ListItem));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_BUTTONMENUSTRING", AAOABObjectType.MenuItem));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MENUITEMSTRING", AAOABObjectType.MenuItem));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_CHECKMENUSRING", AAOABObjectType.Tree));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_RADIOMENUSTRING", AAOABObjectType.Window));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_WEBPAGETYPE", AAOABObjectType.Pane));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_COMPTYPE", AAOABObjectType.Panel));

            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_SCROLLSTRING", AAOABObjectType.RadioGroup));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_DECREMENTBTN", AAOABObjectType.ListView));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_INCREBTNSTRING", AAOABObjectType.Table));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_TABSTRING", AAOABObjectType.Table));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_RABLEBTNING", AAOABObjectType.TableCell));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_CUSTOMBUSY", AAOABObjectType.Group));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_PAINTERING", AAOABObjectType.ProgressBar));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_COLORSTRING", AAOABObjectType.Component));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ANIMATTXT", AAOABObjectType.ToolBar));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_APPTOOL", AAOABObjectType.ToolTip));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ERRORSTRING", AAOABObjectType.StatusBar));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MENUBUTTON", AAOABObjectType.OptionPane));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_SPLITBUTTON", AAOABObjectType.Dialog));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ROWINGINFOBAR", AAOABObjectType.Link));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_COMBOITEM", AAOABObjectType.Separator));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_COMBOITEM", AAOABObjectType.RootPane));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_LABEL", AAOABObjectType.Document));

            // A name with no match keeps this role, so the result is ANY.
            AAOABObjectRole role = new AAOABObjectRole(filter.type, AAOABObjectType.ANY);

            AAOABObjectRole foundRole = rls.Find(new Predicate<AAOABObjectRole>(filter.MatchesName));
            if (foundRole != null)
            {
                role = foundRole;
            }

            return role.Type;
        }

        /// <summary>
        /// To acquire java platform SMART object type
        /// </summary>
        /// <param name="type">object propertyt of type</param>
        /// <returns>SMART object type</returns>
        private AAOABObjectType GetJavaObjectType(string type)
        {
            RoleTypeFilter filter = new RoleTypeFilter();
            filter.type = type;
            List<AAOABObjectRole> rls = new List<AAOABObjectRole>();

            // Same first-match rule: AAOBJECTROLESTRING_EMBEDDEDODJECT appears three times and
            // always gives Edit. No substring is stripped here, unlike the FlashUI table.
            rls.Add(new AAOABObjectRole("AAMP_Object_ListItem", AAOABObjectType.Edit));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_EMBEDDEDODJECT", AAOABObjectType.Edit));
            rls.Add(new AAOABObjectRole("AAROBJECTROLETYPSTRCD_LISTING", AAOABObjectType.Edit));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_COLUMNINGLIST", AAOABObjectType.Edit));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_TABLETYPE", AAOABObjectType.Text));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_GRIDTYPE", AAOABObjectType.ToggleButton));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_SCROLLINGLIST", AAOABObjectType.Image));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ENTRYFLASH", AAOABObjectType.Icon));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ENTRYFLASH", AAOABObjectType.Button));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UATABCELL", AAOABObjectType.CheckBox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UATABLETYPE", AAOABObjectType.RadioButton));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UATABLECOLUMN", AAOABObjectType.Combobox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UATABLECELL", AAOABObjectType.Combobox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UATABLEROW", AAOABObjectType.ListBox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UAROWHEADER", AAOABObjectType.ListBox));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UACOLUMNHEADER", AAOABObjectType.ListItem));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UASCROLLPANE", AAOABObjectType.Menu));
            rls.Add(new AAOABObjectRole("AAROBJECTROLESTRING_ENTRYFLSAHSTRING", AAOABObjectType.MenuItem));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_EMBEDDEDODJECT", AAOABObjectType.Tree));

            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_MENUTYPE", AAOABObjectType.Window));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_BORDERTYING", AAOABObjectType.Pane));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_WINDOWDIALOG", AAOABObjectType.Panel));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_WINDOWPANE", AAOABObjectType.TabControl));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_ROWSTYPE", AAOABObjectType.RadioGroup));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_HEADERSTRING", AAOABObjectType.ListView));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_HEADERSTRING", AAOABObjectType.Table));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_STATUSBARINGTYPE", AAOABObjectType.TableCell));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_UASTATUSBAR", AAOABObjectType.TableCell));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_PAGELIST", AAOABObjectType.TreeViewItem));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_PAGELIST", AAOABObjectType.Application));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_EMBEDDEDODJECT", AAOABObjectType.Panel));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_NAVIGTYPE", AAOABObjectType.Separator));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_SCROLLBAR", AAOABObjectType.Link));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_TOOLTYPE", AAOABObjectType.Component));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_SORTAXIS", AAOABObjectType.ToolBar));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_BALLOONTIPSTRING", AAOABObjectType.ToolTip));
            rls.Add(new AAOABObjectRole("AAOBJECTROLESTRING_TOOLTIP", AAOABObjectType.Window));

            AAOABObjectRole role = new AAOABObjectRole(filter.type, AAOABObjectType.ANY);

            AAOABObjectRole foundRole = rls.Find(new Predicate<AAOABObjectRole>(filter.MatchesRoleName));
            if (foundRole != null)
            {
                role = foundRole;
            }

            return role.Type;
        }

        /// <summary>
        /// To acquire winXp platform with specific SMART object type
        /// </summary>
        /// <param name="type">attribute value of type</param>
        /// <returns>SMART object type</returns>
        private AAOABObjectType GetNativeObjectType(string type)
        {
            // A fresh table is built on every call. Lookup is exact and case-sensitive, and any
            // unlisted name gives ANY.
            Dictionary<string, AAOABObjectType> objects = new Dictionary<string, AAOABObjectType>();

            objects.Add("JAServer", AAOABObjectType.JavaApplet);
            objects.Add("WL_Frame", AAOABObjectType.MultipleWindow);
            objects.Add("UAWindow", AAOABObjectType.UAWindow);
            objects.Add("Window", AAOABObjectType.MenuBar);
            objects.Add("WIN_STANDARD", AAOABObjectType.Calendar);
            objects.Add("WIN_BUTTON", AAOABObjectType.DateTime);
            objects.Add("WIN_CHECKBOX", AAOABObjectType.Password);
            objects.Add("WIN_RADIOBUTTON", AAOABObjectType.TableCell);
            objects.Add("WIN_STATICTEXT", AAOABObjectType.Label);
            objects.Add("WIN_NATIVETABLE", AAOABObjectType.Canvas);
            objects.Add("WIN_WIN_NATIVETABLE", AAOABObjectType.CheckBox);
            objects.Add("WIN_CONSOLE", AAOABObjectType.ANY);
            objects.Add("WIN_DIALOG_FRAME", AAOABObjectType.Console);
            objects.Add("WIN_DIALOG_BUTTON", AAOABObjectType.TableRow);
            objects.Add("WIN_DIALOG_TEXT", AAOABObjectType.TableColumn);
            objects.Add("WIN_DIALOG_CHOICE", AAOABObjectType.Splitter);
            objects.Add("WIN_DIALOG_CHOICE_LIST", AAOABObjectType.Chart);
            objects.Add("WIN_DIALOG_LIST", AAOABObjectType.RadioButton);
            objects.Add("WIN_DIALOG_RADIOGROUP", AAOABObjectType.ScrollBar);
            objects.Add("WIN_DIALOG_SLIDER", AAOABObjectType.Frame);
            objects.Add("WIN_WIN_CONSOLE_TREE", AAOABObjectType.Document);
            objects.Add("WIN_STATUSBAR", AAOABObjectType.TabPage);
            objects.Add("WIN_NATIVE_TOOLBAR", AAOABObjectType.Viewer);
            objects.Add("WIN_IWAVIEWERS_SWT_IWA_VIEWER", AAOABObjectType.StatusBar);
            objects.Add("WIN_APP_TOOLBAR", AAOABObjectType.ColorChooser);
            objects.Add("WIN_APP_STATUSBAR", AAOABObjectType.ProgressBar);
            objects.Add("WIN_APP_WIN_BROWSER", AAOABObjectType.FileChooser);
            objects.Add("WIN_APP_WIN_APPLET", AAOABObjectType.DesktopIcon);
            objects.Add("WIN_AP_Window", AAOABObjectType.RootPane);
            objects.Add("WIN_SUP_ToplevelContainer", AAOABObjectType.Group);

            objects.Add("WIN_FILECHOOSER", AAOABObjectType.ListBox);
            objects.Add("WIN_COLORCHOOSER", AAOABObjectType.ListItem);
            objects.Add("WIN_DESKTOPICON", AAOABObjectType.Tree);
            objects.Add("WIN_ROOTPANE", AAOABObjectType.MenuItem);
            objects.Add("WIN_JOPTIONPANE:JOPTIONPANE", AAOABObjectType.Menu);
            objects.Add("WIN_TABBEDPANE", AAOABObjectType.Combobox);
            objects.Add("WIN_FORM_COMPONENT", AAOABObjectType.DropDown);
            objects.Add("WIN_MENU", AAOABObjectType.RadioGroup);
            objects.Add("WIN_MENUBAR", AAOABObjectType.TabControl);
            objects.Add("WIN_MENUITEM", AAOABObjectType.Window);
            objects.Add("WIN_SCROLLBAR", AAOABObjectType.ToolTip);
            objects.Add("WIN_TOOLTIP", AAOABObjectType.Header);
            objects.Add("WIN_PANEL", AAOABObjectType.Text);
            objects.Add("WIN_CELLRENDERERPANE", AAOABObjectType.Button);
            objects.Add("WIN_FOLDERTREE", AAOABObjectType.TableHeader);
            objects.Add("WIN_DIRECTORYCOMBO", AAOABObjectType.DataGrid);
            objects.Add("WIN_DIRECTORYCOMBO_MENU", AAOABObjectType.ToolBar);
            objects.Add("WIN_DATECHOOSER_PANELDAY", AAOABObjectType.OptionPane);
            objects.Add("WIN_BASICDATE_PANEL", AAOABObjectType.Component);
            objects.Add("WIN_UNKNOWN_50", AAOABObjectType.CellRenderer);
            objects.Add("WIN_UNKNOWN_51", AAOABObjectType.Icon);
            objects.Add("WIN_UNKNOWN_52", AAOABObjectType.Application);
            objects.Add("WIN_UNKNOWN_53", AAOABObjectType.Dialog);
            objects.Add("WIN_UNKNOWN_54", AAOABObjectType.Table);
            objects.Add("WIN_UNKNOWN_55", AAOABObjectType.Edit);
            objects.Add("WIN_UNKNOWN_56", AAOABObjectType.Pane);
            objects.Add("WIN_UNKNOWN_57", AAOABObjectType.Link);
            objects.Add("WIN_UNKNOWN_58", AAOABObjectType.Separator);
            objects.Add("WIN_UNKNOWN_59", AAOABObjectType.DirectoryCombo);
            objects.Add("WIN_UNKNOWN_60", AAOABObjectType.Panel);

            return objects.ContainsKey(type) ? objects[type] : AAOABObjectType.ANY;
        }

        /// <summary>
        /// To acquire element link in target combox content string,replace some special symbol
        /// </summary>
        /// <param name="accPath">combox string content</param>
        /// <returns>string content</returns>
        private string ConvertAccPath(string accPath)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                string[] childSrcs = null;
                // For UIA, the path is split on char 31 and element 0 is skipped. Later elements
                // split on '=': exactly 5 fields are skipped, fewer than 4 end the loop, and the
                // rest add field 2, comma-joined. Example: r, a=b=c=d, e=f=g=h=i, j=k=l=m gives
                // c,l.
                if (this.commandObject.Technology == AAOABTechnologyType.MicrosoftUIA)
                {
                    childSrcs = (accPath.Split(this.unitSeparator));

                    for (int i = 1; i < childSrcs.Length; i++)
                    {
                        string[] childElements = childSrcs[i].Split(this.uiaElementSeparator);

                        if (childElements.Length != 5)
                        {
                            if (childElements.Length < 4)
                            {
                                break;
                            }

                            if (sb.Length > 0)
                            {
                                sb.Append(",");
                            }
                            sb.Append(childElements[2]);
                        }
                    }

                    return sb.ToString();
                }
                else if (this.commandObject.Technology == AAOABTechnologyType.Java)
                {
                    // Java gives an empty path.
                    return string.Empty;
                }
                else if (this.commandObject.Technology == AAOABTechnologyType.MicrosoftIE)
                {
                    try
                    {
                        // For IE, the first and last elements are skipped. Each middle element
                        // adds its number before the first marker, plus one, with a leading '/'
                        // for the first and '|' between later ones. Example: h, 0HWND:x, 3PAR:y, t
                        // (char 31 between) gives /1|4.
                        childSrcs = (accPath.Split(this.pathSeparator));

                        for (int i = 1; i < childSrcs.Length - 1; i++)
                        {
                            string[] childElements = childSrcs[i].Split(this.pathMarkers, StringSplitOptions.None);

                            if (sb.Length > 0)
                            {
                                sb.Append("|");
                            }
                            else
                            {
                                sb.Append("/");
                            }

                            // A non-numeric prefix throws, and the inner catch keeps what was
                            // built so far. The '|' appended just before the failure is removed by
                            // TrimEnd below.
                            sb.Append(Convert.ToInt32(childElements[0]) + 1);
                        }
                    }
                    catch { }

                    return sb.ToString().TrimEnd(new char[] { '|' });
                }
                else
                {
                    // Other technologies keep the path unchanged.
                    return accPath;
                }
            }
            catch
            {
                // Any other failure, such as a null path under UIA, gives an empty path.
                return string.Empty;
            }
        }
        #endregion
    }
}
