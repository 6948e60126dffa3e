/*
 * Records one key press as a Keys code plus Control, Shift and Alt flags, serialized under short
 * XML element names.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TA.TaskMigration
{
    [System.Serializable]
    public class KeystrokeData
    {
        [XmlElement("KCO")]
        public Keys KeyCode { get; set; }
        [XmlElement("CK")]
        public bool Control { get; set; }
        [XmlElement("SK")]
        public bool Shift { get; set; }
        [XmlElement("AK")]
        public bool Alt { get; set; }
    }
}
