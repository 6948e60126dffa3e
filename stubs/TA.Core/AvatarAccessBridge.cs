// Stand-in for the avatar access bridge: window details of a stored avatar (AAAvatarAccessBridge).
using System.Drawing;
using TA.Core.CommonFiles.Avatar;
using TA.Core.TaskModel.WindowModel;

namespace AAAvatarAccessBridge
{
    /// <summary>
    /// Reads window details from the avatars of one avatar file.
    /// </summary>
    public class AvatarAccessBridge
    {
        private readonly AvatarFile file;

        public AvatarAccessBridge(AvatarFile file)
        {
            this.file = file;
        }

        /// <summary>
        /// The window of the avatar with this ID; an empty structure when no avatar has it.
        /// </summary>
        public WindowStructure GetAvatarWindowDetails(string avatarId)
        {
            WindowStructure ws = new WindowStructure();
            foreach (Avatar a in file.Avatars)
            {
                if (a.ID == avatarId)
                {
                    ws.Title = a.WindowTitle;
                    ws.WindowClass = a.WindowClass;
                    ws.ApplicationPath = a.ApplicationPath;
                    ws.Handle = a.WindowHandle;
                    ws.Location = new Point(a.WindowLeft, a.WindowTop);
                    ws.WindowSize = new Size(a.WindowWidth, a.WindowHeight);
                    ws.WindowState = a.WindowState;
                    break;
                }
            }
            return ws;
        }
    }
}
