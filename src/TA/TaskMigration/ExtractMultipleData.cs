/*
 * Defines two value types for XmlSerializer. ExtractMultipleData ties a column name, object name,
 * control index, value and action to an ordered list of EMDCommand entries. Each entry holds two
 * tag/class/index sets plus element name, id and source index. Every property is written as a
 * short-named XML attribute, and the list is written as a nested XCMD element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TA.TaskMigration
{
    #region ExtractMultipleData

    /// <summary>
    /// Because this is a struct, reading it from a list or array yields a copy; setting a property
    /// on that copy leaves the stored entry unchanged, so write the whole value back.
    /// </summary>
    [Serializable]
    public struct ExtractMultipleData
    {
        int uniqueId;
        /// <summary>
        /// The AttributeName strings are the names used in the stored XML; renaming one means
        /// attributes written under the old name are no longer read into this property.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "UqId")]
        public Int32 UniqueId
        {
            get { return uniqueId; }
            set { uniqueId = value; }
        }
        string columnName;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "CmnN")]
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }
        string objectName;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ObjN")]
        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }
        int controlIndex;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "CtIx")]
        public Int32 ControlIndex
        {
            get { return controlIndex; }
            set { controlIndex = value; }
        }
        string dataValue;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "Valu")]
        public string Value
        {
            get { return dataValue; }
            set { dataValue = value; }
        }
        string action;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "Act")]
        public string Action
        {
            get { return action; }
            set { action = value; }
        }
        /// <summary>
        /// This is a public field with no initializer, so a default instance holds null here rather
        /// than an empty list. On output it becomes an XCMD element with one Cmd child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArray("XCMD")]
        [System.Xml.Serialization.XmlArrayItem("Cmd")]
        public List<EMDCommand> Command;
    }

    /// <summary>
    /// The second tag/class/index set reuses the first set's attribute names with a 2 suffix.
    /// </summary>
    [Serializable]
    public struct EMDCommand
    {
        HtmlPathStatus pathStatus;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "PSta")]
        public HtmlPathStatus PathStatus
        {
            get { return pathStatus; }
            set { pathStatus = value; }
        }
        string tagName;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "TgNm")]
        public string TagName
        {
            get { return tagName; }
            set { tagName = value; }
        }
        string className;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ClNm")]
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }
        /// <summary>
        /// Both index fields are 64-bit while ControlIndex is 32-bit, and SourceIndex is a string,
        /// so values need conversion between them.
        /// </summary>
        long indexNo;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "IxNo")]
        public Int64 IndexNo
        {
            get { return indexNo; }
            set { indexNo = value; }
        }
        string tagName2;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "TgNm2")]
        public string TagName2
        {
            get { return tagName2; }
            set { tagName2 = value; }
        }
        string className2;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ClNm2")]
        public string ClassName2
        {
            get { return className2; }
            set { className2 = value; }
        }
        long indexNo2;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "IxNo2")]
        public Int64 IndexNo2
        {
            get { return indexNo2; }
            set { indexNo2 = value; }
        }
        string elementName;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ElNm")]
        public string ElementName
        {
            get { return elementName; }
            set { elementName = value; }
        }
        string elementId;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ElId")]
        public string ElementId
        {
            get { return elementId; }
            set { elementId = value; }
        }
        string sourceIndex;
        [System.Xml.Serialization.XmlAttribute(AttributeName = "SrIx")]
        public string SourceIndex
        {
            get { return sourceIndex; }
            set { sourceIndex = value; }
        }
    }

    #endregion
}
