// Stand-in for the product's core library: the windows a task registers (TA.Core.TaskModel.WindowModel).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using TA.Core.CommonFiles;
using TA.Core.Shared.Enums;

namespace TA.Core.TaskModel.WindowModel
{
    /// <summary>
    /// Names a registered window; its text is the window ID.
    /// </summary>
    public class Indicator
    {
        public Indicator(int id) => this.ID = id;
        public int ID { get; }

        /// <summary>
        /// Reads the text ToString produced.
        /// </summary>
        public static Indicator Parse(string text) => new Indicator(int.Parse(text.Trim(), CultureInfo.InvariantCulture));
        public override string ToString() => this.ID.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A registered window; the maps hold its recorded positions, sizes and states by entry key.
    /// </summary>
    public class TaskWindow
    {
        public int ID { get; set; }
        public bool IsChildWindow { get; set; }
        public string Title { get; set; }
        public string WindowClass { get; set; }
        public string ApplicationPath { get; set; }
        public IntPtr Handle { get; set; }
        public IDictionary<int, Point> Locations { get; } = new Dictionary<int, Point>();
        public IDictionary<int, Size> Resolutions { get; } = new Dictionary<int, Size>();
        public IDictionary<int, Size> WindowSizes { get; } = new Dictionary<int, Size>();
        public IDictionary<int, WindowStates> WindowStates { get; } = new Dictionary<int, WindowStates>();
    }

    /// <summary>
    /// The task's windows.
    /// </summary>
    public class WindowCollection : IEnumerable<TaskWindow>
    {
        private readonly List<TaskWindow> items = new List<TaskWindow>();
        public int Count => this.items.Count;

        /// <summary>
        /// Finds the window with the same title, class and application path, or registers it under entry key 1.
        /// </summary>
        public Indicator GetIndicator(WindowStructure window)
        {
            TaskWindow w = this.items.Find(x => x.Title == window.Title && x.WindowClass == window.WindowClass && x.ApplicationPath == window.ApplicationPath);
            if (w == null)
            {
                w = new TaskWindow
                {
                    ID = this.items.Count == 0 ? 1 : this.items.Max(x => x.ID) + 1,
                    IsChildWindow = window.IsChildWindow,
                    Title = window.Title,
                    WindowClass = window.WindowClass,
                    ApplicationPath = window.ApplicationPath,
                    Handle = window.Handle,
                };
                w.Locations[1] = window.Location;
                w.Resolutions[1] = window.Resolution;
                w.WindowSizes[1] = window.WindowSize;
                w.WindowStates[1] = window.WindowState;
                this.items.Add(w);
            }
            return new Indicator(w.ID);
        }

        /// <summary>
        /// The registered window as a structure (entry key 1), or an empty structure.
        /// </summary>
        public WindowStructure GetWindow(Indicator indicator)
        {
            var s = new WindowStructure();
            TaskWindow w = this.items.Find(x => x.ID == indicator.ID);
            if (w != null)
            {
                s.ID = w.ID;
                s.IsChildWindow = w.IsChildWindow;
                s.Title = w.Title;
                s.WindowClass = w.WindowClass;
                s.ApplicationPath = w.ApplicationPath;
                s.Handle = w.Handle;
                w.Locations.TryGetValue(1, out s.Location);
                w.Resolutions.TryGetValue(1, out s.Resolution);
                w.WindowSizes.TryGetValue(1, out s.WindowSize);
                w.WindowStates.TryGetValue(1, out s.WindowState);
            }
            return s;
        }

        public IEnumerator<TaskWindow> GetEnumerator() => this.items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

        /// <summary>
        /// "Windows" element: one "Window" per window, with Location, Resolution, Size and State entries.
        /// </summary>
        internal XElement ToXml()
        {
            return new XElement("Windows", this.items.Select(w => CommonFileXml.Put(new XElement("Window",
                w.Locations.Select(p => Entry("Location", p.Key, p.Value.X, p.Value.Y)),
                w.Resolutions.Select(p => Entry("Resolution", p.Key, p.Value.Width, p.Value.Height)),
                w.WindowSizes.Select(p => Entry("Size", p.Key, p.Value.Width, p.Value.Height)),
                w.WindowStates.Select(p => Entry("State", p.Key, p.Value, null))), w)));
        }

        internal void LoadXml(XElement element)
        {
            foreach (XElement e in element?.Elements("Window") ?? Enumerable.Empty<XElement>())
            {
                var w = new TaskWindow();
                CommonFileXml.Get(e, w);
                foreach (XElement m in e.Elements())
                {
                    int k = (int)m.Attribute("K"), b = (int?)m.Attribute("B") ?? 0;
                    string a = (string)m.Attribute("A");
                    switch (m.Name.LocalName)
                    {
                        case "Location": w.Locations[k] = new Point(int.Parse(a), b); break;
                        case "Resolution": w.Resolutions[k] = new Size(int.Parse(a), b); break;
                        case "Size": w.WindowSizes[k] = new Size(int.Parse(a), b); break;
                        case "State": w.WindowStates[k] = (WindowStates)Enum.Parse(typeof(WindowStates), a); break;
                    }
                }
                this.items.Add(w);
            }
        }

        private static XElement Entry(string name, int key, object a, object b) => new XElement(name, new XAttribute("K", key), new XAttribute("A", a), b == null ? null : new XAttribute("B", b));
    }
}
