/*
 * Represents named string values that each carry a checked flag, and groups them into three lists.
 * AAPropertyInfo is a single entry whose members XmlSerializer writes under the short element
 * names CK, PN and PV. SMARTInfo owns three lists of such entries. Its constructor creates each
 * list empty, so callers can add to them at once, though any setter can replace a list with
 * another list or with null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System;


namespace TA.TaskMigration
{
    [Serializable]
    public class AAPropertyInfo
    {
        private bool _isChecked;
        private string _propertyName;
        private string _propertyValue;

        [XmlElement("CK")]
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        [XmlElement("PN")]
        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        [XmlElement("PV")]
        public string PropertyValue
        {
            get { return _propertyValue; }
            set { _propertyValue = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild an entry; the fields start
        /// as false and null until their elements are read.
        /// </summary>
        public AAPropertyInfo() { }

        public AAPropertyInfo(bool isChecked, string propertyName, string propertyValue)
        {
            IsChecked = isChecked;
            PropertyName = propertyName;
            PropertyValue = propertyValue;
        }
    }

    public class SMARTInfo
    {
        private List<AAPropertyInfo> _propertyInfo;
        private List<AAPropertyInfo> _AttributeInformation;
        private List<AAPropertyInfo> _ExtraItemInformation;

        public List<AAPropertyInfo> PropertyInformation
        {
            set { _propertyInfo = value; }
            get { return _propertyInfo; }
        }

        public List<AAPropertyInfo> AttributeInformation
        {
            set { _AttributeInformation = value; }
            get { return _AttributeInformation; }
        }

        public List<AAPropertyInfo> ExtraItemProperty
        {
            set { _ExtraItemInformation = value; }
            get { return _ExtraItemInformation; }
        }

        public SMARTInfo()
        {
            _propertyInfo = new List<AAPropertyInfo>();
            _AttributeInformation = new List<AAPropertyInfo>();
            _ExtraItemInformation = new List<AAPropertyInfo>();
        }
    }
}
