using System.Drawing;

namespace TA.TaskMigration.TaskMigration.Properties
{
    /// <summary>
    /// Toolbox images of the workflow form: blank placeholders of the picture boxes' sizes.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Start { get { return new Bitmap(100, 35); } }
        internal static Bitmap End { get { return new Bitmap(100, 35); } }
        internal static Bitmap If { get { return new Bitmap(101, 70); } }
        internal static Bitmap ForNext { get { return new Bitmap(99, 35); } }
        internal static Bitmap RunTask { get { return new Bitmap(99, 35); } }
    }
}
