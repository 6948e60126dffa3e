/*
 * Shared definitions with no executable code: enums, two XML-mapped structs and one COM interface.
 * Several enums attach a readable label to each member through WebRecorderAttributes.StringValue.
 * Others fix the short names that XmlSerializer writes in place of member and field names.
 * ITATaskMigration publishes the migration operations to late-bound COM clients, and its
 * TaskWindow return type is why TA.Core.TaskModel.WindowModel is imported.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using TA.Core.TaskModel.WindowModel;

namespace TA.TaskMigration
{
	/// <summary>
	/// No member has an explicit value, so each integer is its position counting from zero.
	/// CommandIndex is 0 and WindowIndicator, the 56th member, is 55. If any caller or stored data
	/// relies on those integers, inserting or reordering members shifts every later value.
	/// </summary>
	public enum AAHtmlControlProperty
	{
		CommandIndex,
		IEWindowIndicator,
		IEImageIndicator,
		PageURL,
		IsURLChecked,
		PageURLForOpenExisting,
		IsTitleChecked,
		PagetitleForOpenExisting,
		WinTitleforHtmlDoc,
		ControlType,
		ControlTag,
		ControlIndex,
		ControlId,
		ControlName,
		SourceIndex,
		SelectedIndex,
		Value,
		IsOnClick,
		HtmAction,
		HtmActionVal,
		FireOnClick,
		AfterKeyword,
		BeforeKeyword,
		ColumnDesc,
		HasFrame,
		FrameName,
		FrameIndex,
		HasFormAsParent,
		FormName,
		FormId,
		FormIndex,
		Tableindex,
		TableRow,
		TableCell,
		CopyDataSrc,
		ExtractVariableForURL,
		ExtractVariable,
		Csvpath,
		CsvAppendTrueFalse,
		ImagePath,
		FilePath,
		WaitTopageLoad,
		OnErrorCheckBox,
		ValueFrom,
		ControlFindChk,
		ControlCollIndex,
		HtmlAttribute,
		IsChecked,
		IsSingleExtractData,
		IfWebControlExist,
		InnerHtml,
		InnerText,
		EMDSelectedField,
		SearchControlBy,
		sessionName,
		WindowIndicator
	}

	/// <summary>
	/// Each member's StringValue label can differ from its identifier. LeftClick carries "Left
	/// Click" and ExtractToCSV carries "Export To CSV", so code that reads the attribute and code
	/// that calls ToString see different text.
	/// </summary>
	public enum AAOABObjectAction
	{
		[WebRecorderAttributes.StringValue("Click")]
		Click,
		[WebRecorderAttributes.StringValue("Left Click")]
		LeftClick,
		[WebRecorderAttributes.StringValue("Right Click")]
		RightClick,
		[WebRecorderAttributes.StringValue("Double Click")]
		DoubleClick,
		[WebRecorderAttributes.StringValue("Middle Click")]
		MiddleClick,
		[WebRecorderAttributes.StringValue("Set Text")]
		SetText,
		[WebRecorderAttributes.StringValue("Send Keystrokes")]
		SendKeystroke,
		[WebRecorderAttributes.StringValue("Set Focus")]
		SetFocus,
		[WebRecorderAttributes.StringValue("Get Text")]
		GetText,
		[WebRecorderAttributes.StringValue("Append Text")]
		AppendText,
		[WebRecorderAttributes.StringValue("Check")]
		Check,
		[WebRecorderAttributes.StringValue("UnCheck")]
		UnCheck,
		/// <summary>
		/// The label is kept exactly as written, and any text matched against it must match
		/// character for character.
		/// </summary>
		[WebRecorderAttributes.StringValue("Intermideiate")]
		SetIntermideateState,
		[WebRecorderAttributes.StringValue("Toggle")]
		Toggle,
		[WebRecorderAttributes.StringValue("Select")]
		Select,
		[WebRecorderAttributes.StringValue("Get Selected Index")]
		GetSelectedIndex,
		[WebRecorderAttributes.StringValue("Get Selected Text")]
		GetSelectedText,
		[WebRecorderAttributes.StringValue("Select Item By Index")]
		SelectItemByIndex,
		[WebRecorderAttributes.StringValue("Select Item By Text")]
		SelectItemByText,
		[WebRecorderAttributes.StringValue("Get Text By Index")]
		GetTextByIndex,
		[WebRecorderAttributes.StringValue("Get Index By Text")]
		GetIndexByText,
		[WebRecorderAttributes.StringValue("Get Name")]
		GetName,
		[WebRecorderAttributes.StringValue("Get Value")]
		GetValue,
		[WebRecorderAttributes.StringValue("Get Status")]
		GetStatus,
		[WebRecorderAttributes.StringValue("Get Property")]
		GetProperty,
		[WebRecorderAttributes.StringValue("Get All Children Name")]
		GetChildrenName,
		[WebRecorderAttributes.StringValue("Get All Children Value")]
		GetChildrenValue,
		[WebRecorderAttributes.StringValue("Get Total Items")]
		GetTotalItems,
		[WebRecorderAttributes.StringValue("Get Total Rows")]
		GetTotalRows,
		[WebRecorderAttributes.StringValue("Get Total Columns")]
		GetTotalColumns,
		[WebRecorderAttributes.StringValue("Get Cell By Index")]
		GetCellByIndex,
		[WebRecorderAttributes.StringValue("Get Cell By Text")]
		GetCellByText,
		[WebRecorderAttributes.StringValue("Set Cell By Index")]
		SetCellByIndex,
		[WebRecorderAttributes.StringValue("Set Cell By Text")]
		SetCellByText,
		[WebRecorderAttributes.StringValue("Export To CSV")]
		ExtractToCSV,
		[WebRecorderAttributes.StringValue("Export To Array")]
		ExtractToArray,
		[WebRecorderAttributes.StringValue("Expand")]
		Expand,
		[WebRecorderAttributes.StringValue("Collaps")]
		Collaps
	}

	/// <summary>
	/// Numbering starts at 1, so Check is 1, UnCheck is 2 and Toggle is 3. The default value of a
	/// field of this type is 0, which matches no named member.
	/// </summary>
	public enum CheckBoxAction
	{
		Check = 1,
		UnCheck,
		Toggle
	}

	/// <summary>
	/// Uses the same names and the same 1 to 3 numbering as CheckBoxAction but is a separate type.
	/// Moving a value between the two needs an explicit cast.
	/// </summary>
	public enum CheckBoxStatus
	{
		Check = 1,
		UnCheck,
		Toggle
	}

	/// <summary>
	/// Internal to the assembly. The 18 members count up from zero, from CPSMARTConst_Description
	/// at 0 to CPSMARTConst_Height at 17.
	/// </summary>
	internal enum CheckPointAttributes
	{
		CPSMARTConst_Description,
		CPSMARTConst_ObjectState,
		CPSMARTConst_ObjectIndex,
		CPSMARTConst_ObjectTextAtt,
		CPSMARTConst_ObjectType,
		CPSMARTConst_ObjectRole,
		CPSMARTConst_ObjectAction,
		CPSMARTConst_AccValue,
		CPSMARTConst_AccName,
		CPSMARTConst_Class,
		CPSMARTConst_Parent,
		CPSMARTConst_Window,
		CPSMARTConst_Type,
		CPSMARTConst_Action,
		CPSMARTConst_x,
		CPSMARTConst_y,
		CPSMARTConst_Width,
		CPSMARTConst_Height
	}

	/// <summary>
	/// Internal, with positional values from zero. The last three members use a different prefix
	/// from the rest but are numbered in the same sequence, so constSMARTJAVA_ControlRoleType is
	/// 31.
	/// </summary>
	internal enum CommandAttibuteName
	{
		mSMARTConst_IsAvatarEdit,
		mSMARTConst_Description,
		mSMARTConst_ObjectState,
		mSMARTConst_ObjectIndex,
		mSMARTConst_ObjectTextAtt,
		mSMARTConst_SearchArea,
		mSMARTConst_ObjectType,
		mSMARTConst_Variable,
		mSMARTConst_ObjectAction,
		mSMARTConst_AccValue,
		mSMARTConst_AccPath,
		mSMARTConst_AccName,
		mSMARTConst_Class,
		mSMARTConst_Parent,
		mSMARTConst_Window,
		mSMARTConst_Type,
		mSMARTConst_Action,
		mSMARTConst_x,
		mSMARTConst_y,
		mSMARTConst_Width,
		mSMARTConst_Height,
		mSMARTConst_CheckPoint,
		mSMARTConst_TableRow,
		mSMARTConst_TableColumn,
		mSMARTConst_mCorAction,
		mSMARTConst_mImgAction,
		mSMARTConst_mCorVariable,
		mSMARTConst_mImgVariable,
		mSMARTConst_mWaitControl,
		constSMARTUI_AutomationId,
		constSMARTUI_ControlRoleType,
		constSMARTJAVA_ControlRoleType
	}

	/// <summary>
	/// Positional values: SMARTCommand is 0, SMARTCheckPoint is 1 and SMARTIF is 2.
	/// </summary>
	public enum CommandType
	{
		SMARTCommand,
		SMARTCheckPoint,
		SMARTIF
	}

	/// <summary>
	/// Each action carries a display label through StringValue. Most labels are the identifier
	/// split into words. SelectRadioButtonStatus is the exception: its label is the identifier
	/// unchanged.
	/// </summary>
	public enum HTMLControlAction
	{
		[WebRecorderAttributes.StringValue("Perform OnClick")]
		PerformOnClick,
		[WebRecorderAttributes.StringValue("Get Text")]
		GetText,
		[WebRecorderAttributes.StringValue("Get URL")]
		GetURL,
		[WebRecorderAttributes.StringValue("Get Total Item")]
		GetTotalItem,
		[WebRecorderAttributes.StringValue("Get Selected Item")]
		GetSelectedItem,
		[WebRecorderAttributes.StringValue("Get Selected Index")]
		GetSelectedIndex,
		[WebRecorderAttributes.StringValue("Get Item By Index")]
		GetItemByIndex,
		[WebRecorderAttributes.StringValue("Get Radio Button Status")]
		GetRadioButtonStatus,
		[WebRecorderAttributes.StringValue("Get Check Box Status")]
		GetCheckBoxStatus,
		[WebRecorderAttributes.StringValue("Set Text")]
		SetText,
		[WebRecorderAttributes.StringValue("Append Text")]
		AppendText,
		[WebRecorderAttributes.StringValue("Set Check Box Status")]
		SetCheckBoxStatus,
		[WebRecorderAttributes.StringValue("Select the Radio Button")]
		SelecttheRadioButton,
		[WebRecorderAttributes.StringValue("Select Item By Index")]
		SelectItemByIndex,
		[WebRecorderAttributes.StringValue("Select Item By Text")]
		SelectItemByText,
		[WebRecorderAttributes.StringValue("Right Click OnContextMenu")]
		RightClickOnContextMenu,
		[WebRecorderAttributes.StringValue("Extract Table")]
		ExtractTable,
		[WebRecorderAttributes.StringValue("Extract Data")]
		ExtractData,
		[WebRecorderAttributes.StringValue("Get Navigate URL")]
		GetNavigateURL,
		[WebRecorderAttributes.StringValue("SelectRadioButtonStatus")]
		SelectRadioButtonStatus,
		[WebRecorderAttributes.StringValue("Get Image")]
		GetImage,
		[WebRecorderAttributes.StringValue("Get Image Path")]
		GetImagePath
	}

	/// <summary>
	/// Values run from NoControl at 0 to OtherHTMLControl at 13. The label for TableControl is
	/// "Table Cell", so code that looks the member up by its label must use that text.
	/// </summary>
	public enum HTMLControlIndex
	{
		[WebRecorderAttributes.StringValue("No Control")]
		NoControl,
		[WebRecorderAttributes.StringValue("Text Box")]
		TextBox,
		[WebRecorderAttributes.StringValue("Password Box")]
		PasswordBox,
		[WebRecorderAttributes.StringValue("Radio")]
		Radio,
		[WebRecorderAttributes.StringValue("Checkbox")]
		CheckBox,
		[WebRecorderAttributes.StringValue("Select Box")]
		SelectBox,
		[WebRecorderAttributes.StringValue("Command Button")]
		CommandButton,
		[WebRecorderAttributes.StringValue("Hyperlink")]
		Hyperlink,
		[WebRecorderAttributes.StringValue("Image Box")]
		ImageBox,
		[WebRecorderAttributes.StringValue("Text Area")]
		TextArea,
		[WebRecorderAttributes.StringValue("Table Cell")]
		TableControl,
		[WebRecorderAttributes.StringValue("Division")]
		Division,
		[WebRecorderAttributes.StringValue("Label")]
		Label,
		[WebRecorderAttributes.StringValue("Other HTML Control")]
		OtherHTMLControl
	}

	/// <summary>
	/// XmlSerializer writes each flag as an attribute under the short name given, not under the
	/// field name. Renaming a field leaves the XML unchanged, but changing an AttributeName stops
	/// existing XML from filling that field. A default instance has all five flags false.
	/// </summary>
	public struct HTMLSearchOptions
	{
		[XmlAttribute(AttributeName = "SBNm")]
		public bool SearchByControlName;

		[XmlAttribute(AttributeName = "Id")]
		public bool SearchByControlId;

		[XmlAttribute(AttributeName = "Cap")]
		public bool SearchByCaption;

		[XmlAttribute(AttributeName = "Indx")]
		public bool SearchByIndex;

		[XmlAttribute(AttributeName = "Attr")]
		public bool SearchByAttribute;
	}

	/// <summary>
	/// Unlike most enums here, this one starts at 1. RootElement is 1, SubElement is 2 and
	/// DataElement is 3, and 0 matches no member.
	/// </summary>
	[Serializable]
	public enum HtmlPathStatus
	{
		RootElement = 1,
		SubElement,
		DataElement
	}

	/// <summary>
	/// The fixed Guid and the IDispatch interface type expose this contract to COM clients.
	/// Late-bound callers reach members through the DispId numbers, not through method order or
	/// names. Each DispId must therefore stay unique and unchanged, or existing COM callers will
	/// invoke the wrong member.
	/// </summary>
	[Guid("5E85A5CD-4F3D-4B91-B0A6-E830C053AED3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITATaskMigration
	{
		[DispId(1)]
		void CreateTask();

		[DispId(2)]
		void CreateCommand(string groupName, string commandName);

		[DispId(3)]
		string SetParameter(string parameterName, string value);

		[DispId(4)]
		void SaveCommand();

		[DispId(5)]
		string SaveTask(string taskFilePath, string password, bool editTime, bool playTime);

		[DispId(6)]
		void AddVariableValue(string name, string type, string value, string subvalue);

		[DispId(7)]
		void AddVariableRandom(string name, string randomType, int textLength, int from, int to);

		[DispId(8)]
		void CreateListVariable(string name, bool makeRandom, string valueType, string value, string subvalue, string subvalue1, string excelopt);

		[DispId(9)]
		string AddWindow(string wndtitle, string wndclass, string wndapppath, int left, int top, int width, int height, string state);

		[DispId(10)]
		void SetProperties(string[] values);

		[DispId(11)]
		void SetProperty(string name, string value);

		[DispId(12)]
		void EnableDisableCommand(bool bIsDisabled);

		[DispId(14)]
		void SetImageIndicator(string imagepath);

		[DispId(15)]
		void SetImageParameter(string name, string imagepath);

		[DispId(16)]
		void CreateNewArray(int row, int cols);

		[DispId(17)]
		void SetArrayElement(int row, int col, string value);

		[DispId(18)]
		void SetArrayParameter(string name);

		[DispId(19)]
		void SetBlankArrayParameter(string name);

		[DispId(20)]
		void CreateNewList();

		[DispId(21)]
		void AddListElement(string value);

		[DispId(22)]
		void SetListParameter(string name);

		[DispId(23)]
		void SetBlankListParameter(string name);

		[DispId(24)]
		void InsertKeystrokeCommand(string keystrokeData, string winTitle, string windowIndicator, bool enable, string Delay, string totalDelay, bool Encrypt, string imagePath);

		[DispId(25)]
		void MigrateFile(string srcFile, string destFile);

		/// <summary>
		/// The parameter's default of false is published in the interface metadata. A caller that
		/// omits it therefore gets false.
		/// </summary>
		[DispId(26)]
		string SetWRCommand(string oldCommandString, bool isFromIfWebControl = false);

		/// <summary>
		/// copyFiles defaults to true when a caller omits it.
		/// </summary>
		[DispId(27)]
		void MigrateFolder(string sourcePath, string destinationPath, bool copyFiles = true);

		[DispId(28)]
		void MigrateVisualLogs(string destTestFile);

		[DispId(29)]
		void InsertMouseScrollAction(int mX, int mY, int delay, int delta);

		[DispId(30)]
		void MouseScrollCommandSave(int delay, bool isDisable);

		[DispId(31)]
		void InsertMouseScrollCommand();

		[DispId(32)]
		void InsertMouseMoveAction(string mX, string mY, int delay);

		[DispId(33)]
		void MouseMoveCommandSave(int delay, bool isDisable, string X1, string Y1, string X2, string Y2);

		[DispId(34)]
		void InsertMouseMoveCommand();

		[DispId(35)]
		void SaveListVariable(string name);

		/// <summary>
		/// Declared out of numeric order with DispId 13, which fills the gap between 12 and 14.
		/// Dispatch goes by that number, so its position in the interface does not matter.
		/// </summary>
		[DispId(13)]
		void SetManageWindoCommand(string commandType, string commandString, string commandPath, bool isEnable, string windowCounter, string ImagePath);

		[DispId(36)]
		string MigrateWorkflow(string srcFile, string destFile);

		[DispId(37)]
		void MigrateLogFile(string srcFile, string destFile);

		[DispId(38)]
		string MigrateReportFile(string srcFile, string destFile);

		/// <summary>
		/// This overload and the next share a name but carry separate DispIds, 39 and 40. Each one
		/// therefore stays separately reachable through IDispatch.
		/// </summary>
		[DispId(39)]
		void SetScriptExeProperties(string srcfile);

		[DispId(40)]
		void SetScriptExeProperties(string[] values, string filepath);

		[DispId(41)]
		string AddToRmsMaster(string taskFilePath, string isResult, string fileType, string dateofFileCreated);

		[DispId(42)]
		string MigrateRunSuite(string srcFile, string destFile);

		[DispId(43)]
		void SetListTypParameter(string name, string value);

		[DispId(44)]
		string MigrateRunSuiteLog(string srcRunSuiteFile, string destRunSuiteFile);

		[DispId(45)]
		string MigrateTestLog(string srcTest, string destTest);

		[DispId(46)]
		string DeleteOldLogsAndImages(string destFile);

		[DispId(47)]
		string MigrateAvatarProperty(string avatarobj, bool IsGlobal);

		[DispId(48)]
		string MigrateAvatarNode(string strNode, string role);

		[DispId(49)]
		string MigrateAvatar(bool IsGlobal);

		[DispId(50)]
		string AvatarImaage(string imagefile, bool IsGlobal);

		[DispId(51)]
		string AvatarTechnoloy(int tech);

		[DispId(52)]
		void SetSmartRecorderCommand(string CommandString, string WindowIndicator, string ImageIndicator, string AvatarID, int PlayModeType, int CaptureTech, int CommandSource, string ImagePath, int CommandType, string ObjectID, int XPos, int YPos, string ImagePer, bool IsMClick, string checkedproperties);

		[DispId(53)]
		bool IsavatarPresent(string avtarId, bool IsGlobal);

		[DispId(54)]
		string OpenRunSuite(string runSuiteFile);

		[DispId(55)]
		string SaveRunSuiteProperties();

		/// <summary>
		/// Returns the TaskWindow type from TA.Core.TaskModel.WindowModel, which is why that
		/// namespace is imported.
		/// </summary>
		[DispId(56)]
		TaskWindow GetTaskWindowFromWindowTitle(string windowTitile);

		[DispId(57)]
		void IsTAServerMigration(bool _ServerMigration);
	}

	/// <summary>
	/// Positional values from zero, so Keystrokes is 0 and TotalKeys is 8.
	/// </summary>
	public enum KeysXml
	{
		Keystrokes,
		Wnd,
		Encrypt,
		WndInd,
		ImgInd,
		Text,
		PlayMode,
		Delay,
		TotalKeys
	}

	/// <summary>
	/// Each XmlEnum name replaces the member name in serialized output. For example, MouseDouble is
	/// written as "EMDO" and None as "EN". XML holding any other text for this type cannot be read
	/// back into a member.
	/// </summary>
	[Serializable]
	public enum MacroMouseEventType
	{
		[XmlEnum(Name = "EMM")]
		MouseMove,
		[XmlEnum(Name = "EMD")]
		MouseDown,
		[XmlEnum(Name = "EMU")]
		MouseUp,
		[XmlEnum(Name = "EMW")]
		MouseWheel,
		[XmlEnum(Name = "EMC")]
		MouseClick,
		[XmlEnum(Name = "EMDO")]
		MouseDouble,
		[XmlEnum(Name = "EKD")]
		KeyDown,
		[XmlEnum(Name = "EKU")]
		KeyUp,
		[XmlEnum(Name = "EN")]
		None
	}

	/// <summary>
	/// Fourteen positional members, from MouseClk at 0 to Y1 at 13.
	/// </summary>
	public enum MouseClickXml
	{
		MouseClk,
		Wnd,
		WndInd,
		X,
		Y,
		Title,
		BtnType,
		Event,
		RelativeTo,
		Img,
		ImgInd,
		Delay,
		X1,
		Y1
	}

	/// <summary>
	/// Three of the member names are the same as the names of three enum types declared in this
	/// namespace. Inside this enum's own body, those simple names refer to the members and not to
	/// the types.
	/// </summary>
	public enum MouseEventXml
	{
		MouseClickXml,
		MousewheelXml,
		MouseMoveXml,
		Delay
	}

	/// <summary>
	/// Positional values: MouseMove is 0, X1 through Y2 are 1 to 4, MouseMoves is 5 and Delay is 6.
	/// </summary>
	public enum MouseMoveXml
	{
		MouseMove,
		X1,
		Y1,
		X2,
		Y2,
		MouseMoves,
		Delay
	}

	/// <summary>
	/// Positional values from MouseScroll at 0 to Delay at 4.
	/// </summary>
	public enum MousewheelXml
	{
		MouseScroll,
		Scroll,
		Iterations,
		MouseWheels,
		Delay
	}

	/// <summary>
	/// Internal, with 28 positional members from ClkType at 0 to PropName at 27.
	/// </summary>
	internal enum ParameterName
	{
		ClkType,
		CmdOpt,
		AvtId,
		ObjId,
		PlayMode,
		WindowTitle,
		WndInd,
		Wait,
		ObjInfo,
		ObjInfoOrg,
		ImgThumb,
		ObjName,
		ObjType,
		ImgInd,
		Opt,
		Text,
		SelectCheckBoxStatus,
		SelChkBoxStat,
		AssignVar,
		Index,
		CSVPath,
		Row,
		Column,
		FindText,
		Name,
		Value,
		AppendText,
		PropName
	}

	/// <summary>
	/// XmlSerializer stores each field as a child element under the two-letter name given. Changing
	/// an ElementName makes earlier XML for that field unreadable. In a default instance the three
	/// ints are 0 and the four strings are null.
	/// </summary>
	public struct PathStruct
	{
		[XmlElement(ElementName = "CI")]
		public int index;

		[XmlElement(ElementName = "CT")]
		public string controlType;

		[XmlElement(ElementName = "CN")]
		public string controlName;

		[XmlElement(ElementName = "CX")]
		public int X;

		[XmlElement(ElementName = "CY")]
		public int Y;

		[XmlElement(ElementName = "AI")]
		public string AutomationId;

		[XmlElement(ElementName = "SO")]
		public string searchOrder;
	}

	/// <summary>
	/// Starts at 1, so Object is 1, Coordinate is 2, Image is 3 and None is 4. A default field of
	/// this type is 0, which is not None.
	/// </summary>
	public enum PlayMode
	{
		Object = 1,
		Coordinate,
		Image,
		None
	}

	/// <summary>
	/// Internal, with twelve positional members from Task at 0 to OnErr at 11.
	/// </summary>
	internal enum RunTask
	{
		Task,
		Option,
		Times,
		Hr,
		Min,
		Sec,
		Speed,
		Var,
		Interval,
		Mins,
		Secs,
		OnErr
	}

	/// <summary>
	/// The five members line up one to one with the five flags of HTMLSearchOptions, in the same
	/// order. Their values run from 0 to 4.
	/// </summary>
	public enum SearchControlBy
	{
		ControlName,
		ControlId,
		Caption,
		Index,
		Attributes
	}

	/// <summary>
	/// The values are the Win32 SetWindowPos flag bits, typed as uint. Callers combine them with
	/// bitwise OR and a cast, since the enum has no Flags attribute.
	/// </summary>
	public enum SetWindowPosFlags : uint
	{
		SWP_ASYNCWINDOWPOS = 16384u,
		SWP_DEFERERASE = 8192u,
		SWP_DRAWFRAME = 32u,
		/// <summary>
		/// Shares bit 32 with SWP_DRAWFRAME. Converting 32 back to this enum cannot tell the two
		/// names apart.
		/// </summary>
		SWP_FRAMECHANGED = 32u,
		SWP_HIDEWINDOW = 128u,
		SWP_NOACTIVATE = 16u,
		SWP_NOCOPYBITS = 256u,
		SWP_NOMOVE = 2u,
		SWP_NOOWNERZORDER = 512u,
		SWP_NOREDRAW = 8u,
		/// <summary>
		/// Shares bit 512 with SWP_NOOWNERZORDER, so the two names are interchangeable.
		/// </summary>
		SWP_NOREPOSITION = 512u,
		SWP_NOSENDCHANGING = 1024u,
		SWP_NOSIZE = 1u,
		SWP_NOZORDER = 4u,
		SWP_SHOWWINDOW = 64u
	}
}
