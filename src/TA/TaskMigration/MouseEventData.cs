/*
 * Serializable snapshot of a mouse event's button, click count, wheel delta and position, stored
 * both as a Point and as separate X and Y, plus a RelativeToWindow flag.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace TA.TaskMigration
{
    [System.Serializable]
    public class MouseEventData
    {
        [XmlElement("MB")]
        public MouseButtons Button { get; set; }
        [XmlElement("MC")]
        public int Clicks { get; set; }
        [XmlElement("DE")]
        public int Delta { get; set; }
        [XmlElement("MP")]
        public Point Location { get; set; }
        [XmlElement("MX")]
        public int X { get; set; }
        [XmlElement("MY")]
        public int Y { get; set; }
        [XmlElement("MR")]
        public bool RelativeToWindow { get; set; }
    }
}
