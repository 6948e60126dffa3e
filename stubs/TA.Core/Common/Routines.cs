// Stand-in for the product's core library: shared helper routines (TA.Common.Routines).
using System;
using System.IO;
using Microsoft.Win32;

namespace TA.Common
{
    /// <summary>
    /// Product facts, folder names and path helpers.
    /// </summary>
    public static class Routines
    {
        public static string ProductVersion
        {
            get { return "7.0"; }
        }

        /// <summary>
        /// Folder name of test logs; MLC swaps it for ReportDataFolder to find report data.
        /// </summary>
        public static string TestLogFilesFolder
        {
            get { return "TestLogs"; }
        }

        public static string ReportDataFolder
        {
            get { return "ReportData"; }
        }

        public static string GetProductName()
        {
            return "Task Automation";
        }

        /// <summary>
        /// True while an AvatarFile on the global "Master.uob" is open and not yet closed.
        /// </summary>
        public static bool IsGlobalAvatarFileOpened()
        {
            return TA.Core.CommonFiles.Avatar.AvatarFile.IsGlobalOpen;
        }

        /// <summary>
        /// A path under the application folder becomes "{ApplicationFolder}rest{/ApplicationFolder}"
        /// (the tag form the log converter uses); any other path, or "", comes back unchanged.
        /// </summary>
        public static string ConvertToRelativePath(string path)
        {
            string root = ApplicationFolder().TrimEnd('/', '\\');
            if (string.IsNullOrEmpty(path) || root.Length == 0 || !path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }
            return "{ApplicationFolder}" + path.Substring(root.Length).TrimStart('/', '\\') + "{/ApplicationFolder}";
        }

        /// <summary>
        /// The application folder: the same HKCU value and default the migration's Common reads.
        /// </summary>
        private static string ApplicationFolder()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Action Automation 7.0"))
            {
                object value = key == null ? null : key.GetValue("ApplicationPath");
                return value != null ? value.ToString() : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My Apps\Action Automation");
            }
        }
    }
}
