using System;

namespace TA.TaskMigration
{
    /// <summary>
    /// Base of the recorded keyboard and mouse events. It installs no hook and has no public
    /// read/write members, so XmlSerializer writes nothing for it.
    /// </summary>
    [Serializable]
    public class GlobalHook
    {
        /// <summary>
        /// Also the Shift flag of a VkKeyScanEx result, which subclasses subtract or divide by.
        /// </summary>
        protected const int WM_KEYDOWN = 0x100;

        public GlobalHook()
        {
        }
    }

    /// <summary>
    /// Low-level keyboard hook data.
    /// </summary>
    public struct KeyboardHookStruct
    {
        public int vkCode, scanCode, flags, time, dwExtraInfo;
    }

    /// <summary>
    /// Low-level mouse hook data; only the point is read.
    /// </summary>
    public struct MouseLlHookStruct
    {
        public System.Drawing.Point pt;
    }
}
