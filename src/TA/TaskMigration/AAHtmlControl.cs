using System;
using System.Collections.Generic;

namespace TA.TaskMigration
{
    /// <summary>
    /// One recorded web control, serialized as the tail of a web command. Members follow
    /// AAHtmlControlProperty; SearchControlBy is a field so its members can be set in place.
    /// </summary>
    [Serializable]
    public class AAHtmlControl
    {
        public int CommandIndex, IEWindowIndicator;
        public string IEImageIndicator, PageURL;
        public bool IsURLChecked;
        public string PageURLForOpenExisting;
        public bool IsTitleChecked;
        public string PagetitleForOpenExisting, WinTitleforHtmlDoc, ControlType, ControlTag;
        public int ControlIndex;
        public string ControlId, ControlName;
        public int SourceIndex, SelectedIndex;
        public string Value;
        public bool IsOnClick;
        public string HtmAction;
        public List<HTMLActionValueCollection> HtmActionVal;
        public bool FireOnClick;
        public string AfterKeyword, BeforeKeyword, ColumnDesc;
        public bool HasFrame;
        public string FrameName;
        public int FrameIndexCounter;
        public bool HasFormAsParent;
        public string FormName, FormId;
        public int FormIndex;
        public string Tableindex;
        public int TableRow, TableCell;
        public string CopyDataSrc, ExtractVariableForURL, ExtractVariable, Csvpath;
        public bool CsvAppendTrueFalse;
        public string ImagePath, FilePath, WaitTopageLoad;
        public bool OnErrorCheckBox;
        public int ValueFrom;
        public bool ControlFindChk;
        public string ControlCollIndex;
        public List<HTMLAttribute> HtmlAttribute;
        public bool IsChecked, IsSingleExtractData, IfWebControlExist;
        public string InnerHtml, InnerText;
        public List<ExtractMultipleData> EMDSelectedField;
        public HTMLSearchOptions SearchControlBy;
        public string sessionName, WindowIndicator;
    }

    /// <summary>
    /// One name/value attribute of a web control.
    /// </summary>
    [Serializable]
    public class HTMLAttribute
    {
        public string PrortyName, PrortyValue;
    }

    /// <summary>
    /// A struct: callers take default(T) and then set the value.
    /// </summary>
    [Serializable]
    public struct HTMLActionValueCollection
    {
        public string HTMLActionValue;
    }
}
