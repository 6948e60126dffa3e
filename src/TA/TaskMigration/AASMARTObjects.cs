/*
 * Holds the values saved for one object, and XmlSerializer writes them under the root element SI
 * with short element names. The two SMARTInfo members carry the object's own property lists and
 * those of its parent; having no XmlElement attribute, they are written under their property
 * names. The constructor sets nothing, so both SMARTInfo members and every string stay null until
 * assigned, while the rectangle integers start at 0.
 */
using System;

namespace TA.TaskMigration
{
    using AAObjectAccessBridge;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("SI")]
    public class AASMARTObjects
    {
        private SMARTInfo _smartInfo;

        private SMARTInfo _smartInfoParent;

        private bool _isMigration;

        /// <summary>
        /// Technology and SelectedAction are serialized as the names of their enum values, which is
        /// XmlSerializer's default handling of enums.
        /// </summary>
        private AAOABTechnologyType _Technology;

        private string _Platform;

        private AAOABObjectAction _Action;

        /// <summary>
        /// The mouse coordinates and Percentage are kept as strings, so nothing here checks that
        /// they are numeric or in range; the rectangle below is stored as integer left, top, width
        /// and height.
        /// </summary>
        private string _MouseX;

        private string _MouseY;

        private string _Percentage;

        private int _RectLeft;
        private int _RectTop;
        private int _RectWidth;
        private int _RectHeight;
        private string _AvatarUID;

        public SMARTInfo SmartObject
        {
            get
            { return _smartInfo; }
            set
            { _smartInfo = value; }
        }


        public SMARTInfo SmartObjectParent
        {
            set { _smartInfoParent = value; }
            get { return _smartInfoParent; }
        }

        [XmlElement("MG")]
        public bool IsMigration
        {
            get { return _isMigration; }
            set { _isMigration = value; }
        }

        [XmlElement("TEC")]
        public AAOABTechnologyType Technology
        {
            get { return _Technology; }
            set { _Technology = value; }
        }

        [XmlElement("PLF")]
        public string Platform
        {
            get { return _Platform; }
            set { _Platform = value; }
        }

        [XmlElement("SA")]
        public AAOABObjectAction SelectedAction
        {
            get { return _Action; }
            set { _Action = value; }
        }

        [XmlElement("XP")]
        public string MouseX
        {
            get { return _MouseX; }
            set { _MouseX = value; }
        }

        [XmlElement("YP")]
        public string MouseY
        {
            get { return _MouseY; }
            set { _MouseY = value; }
        }

        [XmlElement("PER")]
        public string Percentage
        {
            get { return _Percentage; }
            set { _Percentage = value; }
        }

        [XmlElement("RL")]
        public int RectLeft
        {
            get { return _RectLeft; }
            set { _RectLeft = value; }
        }

        [XmlElement("RT")]
        public int RectTop
        {
            get { return _RectTop; }
            set { _RectTop = value; }
        }

        [XmlElement("RW")]
        public int RectWidth
        {
            get { return _RectWidth; }
            set { _RectWidth = value; }
        }

        [XmlElement("RH")]
        public int RectHeight
        {
            get { return _RectHeight; }
            set { _RectHeight = value; }
        }

        [XmlElement("AUID")]
        public string AvatarUID
        {
            get { return _AvatarUID; }
            set { _AvatarUID = value; }
        }

        /// <summary>
        /// XmlSerializer requires this parameterless constructor and fills the members from their
        /// elements after construction.
        /// </summary>
        public AASMARTObjects()
        {
        }
    }
}
