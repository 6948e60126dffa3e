// Stand-in for the product's core library: the window description a task registers (TA.Core.TaskModel.WindowModel).
using System;
using System.Drawing;
using TA.Core.Shared.Enums;

namespace TA.Core.TaskModel.WindowModel
{
    public struct WindowStructure
    {
        public string ApplicationPath;
        public string Title;
        public string WindowClass;
        public IntPtr Handle;
        public int ID;
        public bool IsChildWindow;
        public Point Location;
        public Size Resolution;
        public Size WindowSize;
        public WindowStates WindowState;
    }
}
