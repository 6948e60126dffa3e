/*
 * Couples a captured mouse event with a serializable copy of its data. SetMouseData copies the
 * live MouseEventArgs into MouseData, which is the part that gets saved; GetMouseEvent later
 * builds a new MouseEventArgs from that copy. Members marked XmlIgnore, including the hook
 * structure and the window and button texts, are not persisted.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using System;

namespace TA.TaskMigration
{
    [System.Serializable]
    public class MouseEvent : GlobalHook
    {
        [XmlElement("MT")]
        public MacroMouseEventType MacroEventType;
        [XmlElement("TE")]
        public int TimeSinceLastEvent;

        [XmlIgnore]
        public string WinInd;

        [XmlIgnore]
        public string WinTitle;

        [XmlIgnore]
        public string BtnTitle;

        [XmlElement("MD")]
        public MouseEventData MouseData;

        [XmlIgnore]
        public MouseLlHookStruct MouseLhHookStruct;

        private MouseEventArgs _mouseEvents;

        public MouseEvent()
        {
            MouseData = new MouseEventData();
        }

        [XmlIgnore]
        public MouseEventArgs MouseEvents
        {
            get { return _mouseEvents; }
            set { _mouseEvents = value; }
        }

        /// <summary>
        /// MouseEvents must be set first, or the first read throws NullReferenceException.
        /// </summary>
        public void SetMouseData()
        {
            MouseData.Button = MouseEvents.Button;
            MouseData.Clicks = MouseEvents.Clicks;
            MouseData.Delta = MouseEvents.Delta;
            MouseData.Location = MouseEvents.Location;
            MouseData.X = MouseEvents.X;
            MouseData.Y = MouseEvents.Y;
        }

        public MouseEventArgs GetMouseEvent()
        {
            // A Clicks value of 3 becomes 2, and any other count becomes 1. Delta is cut to its
            // low 16 bits and sign-extended, so a stored 65416 comes back as -120.
            return new MouseEventArgs(MouseData.Button, MouseData.Clicks == 3 ? 2 : 1, MouseData.X, MouseData.Y, (int)(short)MouseData.Delta);
        }

    }
}
