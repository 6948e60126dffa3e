/*
 * Holds file-extension constants and works out application folders from the registry and from
 * environment variables, falling back to fixed folders under the user's Personal (Documents)
 * folder. GetAA70ApplicationPath feeds ApplicationFolder, ReportFolder and
 * ConvertToAA70ApplicationPath, and GetAA6XApplicationPath feeds GetAA6XRelativePath.
 * GetApplicationPath feeds GetAAS70ApplicationPath, whose result SetAASApplicationPath stores for
 * GetAASApplicationPath, so the setter must run before the getter is useful. Registry lookups
 * swallow errors and return their default or an empty string instead of throwing.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace TA.TaskMigration
{
    /// <summary>
    /// Static class that contains common defines
    /// </summary>
    public static class Common
    {
         // Constants
        /// <summary>
        /// File extensions for task, workflow, report, exe, script
        /// </summary>
        public const string EXT_TASK = ".atmn";
        public const string EXT_WORKFLOW = ".wkfl";
        public const string EXT_REPORT = ".rprt";
        public const string EXT_EXE = ".exe";
        public const string EXT_JAVA_SCRIPT = ".js";
        public const string EXT_VB_SCRIPT = ".vbs";
        public const string EXT_TASKX = ".atmx";
        public const string EXT_WORKFLOWX = ".wkfx";
        public const string EXT_REPORTX = ".rtdx";
        public const string EXT_TEST = ".tamn";
        public const string EXT_TESTX = ".tamx";
        public const string EXT_TESTLOG = ".tlog";
        public const string EXT_TESTLOGX = ".tlgx";
        public const string EXT_RUNSUITE = ".rnst";
        public const string EXT_RUNSUITEX = ".rnsx";
        public const string EXT_RUNSUITELOG = ".rlog";
        public const string EXT_RUNSUITELOGX = ".rlgx";
        public const string TestingAnywhereFiles = "Testing Anywhere Files";
        public const string TestingAnywhere = "Testing Anywhere";
        public const string TestingAnywhereConst = @"Testing Anywhere\Testing Anywhere";

        public const int TagFieldDelimeter = 229; // 0xE5
        public const int CheckpointFieldDelimiter = 233; // 0xE9
        public const int ObjectPropertiesFieldDelimiter = 235; // 0xEB

        /// <summary>
        /// Messages from Common.resx beside this file, embedded under the SDK's default name.
        /// </summary>
        public static readonly System.Resources.ResourceManager resMan = new System.Resources.ResourceManager("TA.TaskMigration.TA.TaskMigration.Common", typeof(Common).Assembly);

        /// <summary>
        /// Folders replaced by %ApplicationFolder% and %ReportFolder% in migrated log paths.
        /// </summary>
        public static string ApplicationFolder { get { return GetAA70ApplicationPath(); } }
        /// <summary>
        /// Nothing is cached here, so every read of ApplicationFolder or ReportFolder queries the
        /// registry again.
        /// </summary>
        public static string ReportFolder { get { return Path.Combine(GetAA70ApplicationPath(), "Reports"); } }

        /// <summary>
        /// Stays null until SetAASApplicationPath runs, and then keeps the path computed at that
        /// moment even if the environment variables change later.
        /// </summary>
        private static string aasApplicationPath;

        /// <summary>
        /// Remembers GetAAS70ApplicationPath for GetAASApplicationPath.
        /// </summary>
        public static void SetAASApplicationPath()
        {
            aasApplicationPath = GetAAS70ApplicationPath();
        }

        /// <summary>
        /// Returns only the stored value, so before SetAASApplicationPath has been called this is
        /// null.
        /// </summary>
        public static string GetAASApplicationPath()
        {
            return aasApplicationPath;
        }

        /// <summary>
        /// Opens the current-user key with write access and creates it when it is missing, so the
        /// first call leaves an empty key behind. The ApplicationPath value wins when present; a
        /// missing value or any exception keeps the fixed default under Personal.
        /// </summary>
        public static string GetAA70ApplicationPath()
        {
            string createKeyPath = @"Software\Action Automation 7.0";
            string appKey = @"ApplicationPath";
            string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My Apps\Action Automation");

            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(createKeyPath, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(createKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                if (key.GetValue(appKey) != null)
                {
                    defaultPath = key.GetValue(appKey).ToString();
                }

                key.Close();
            }
            catch
            {
            }

            return defaultPath;
        }

        /// <summary>
        /// Uses the same open-or-create pattern as GetAA70ApplicationPath, but BaseInstallPath is
        /// treated as a base folder with two fixed subfolders appended. When the value is absent,
        /// the default is returned without those subfolders.
        /// </summary>
        public static string GetAA6XApplicationPath()
        {
            string createKeyPath = @"Software\SolveNor\ActionAutomation";
            string appKey = @"BaseInstallPath";
            string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My Apps\Action Automation");
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(createKeyPath, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(createKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                if (key.GetValue(appKey) != null)
                {
                    defaultPath = Path.Combine(key.GetValue(appKey).ToString(), @"Action Automation\Common Files");
                }

                key.Close();
            }
            catch
            {
            }

            return defaultPath;
        }

        /// <summary>
        /// Involves no registry lookup: the result is always a fixed folder under Personal.
        /// </summary>
        public static string GetAAS6XApplicationPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My AAS Apps");
        }

        /// <summary>
        /// When GetApplicationPath returns an empty string, Path.Combine yields just the relative
        /// folder name "AAS70Apps".
        /// </summary>
        public static string GetAAS70ApplicationPath()
        {
            return Path.Combine(GetApplicationPath(), @"AAS70Apps");
        }

        /// <summary>
        /// Tries the variable named by VariableConstants.HOMEDRIVE first and uses
        /// VariableConstants.SYSTEMDRIVE only when the first is unset or empty. When both are
        /// empty, the result is an empty string.
        /// </summary>
        public static string GetApplicationPath()
        {
            string basePath = string.Empty;
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable(VariableConstants.HOMEDRIVE)))
            {
                basePath = Path.Combine(Environment.GetEnvironmentVariable(VariableConstants.HOMEDRIVE), @"atOne\data");
            }
            else if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable(VariableConstants.SYSTEMDRIVE)))
            {
                basePath = Path.Combine(Environment.GetEnvironmentVariable(VariableConstants.SYSTEMDRIVE), @"atOne\data");
            }

            return basePath;
        }

        /// <summary>
        /// Replace removes every occurrence of the 6.x path, not only a leading one, and the
        /// separator that followed it stays. For example, "&lt;6x path&gt;\Tasks\a.atmn" becomes
        /// "\Tasks\a.atmn". The registry is read on each call.
        /// </summary>
        public static string GetAA6XRelativePath(string filepath)
        {
            string pathToReturn = string.Empty;
            pathToReturn = filepath.Replace(GetAA6XApplicationPath(), "");

            return pathToReturn;
        }

        /// <summary>
        /// Looks under 3.1\Client or 3.1\ActionWeb in HKLM, then retries under Wow6432Node for a
        /// 32-bit registration. Returns an empty string when neither key has BaseInstallPath, or
        /// when the lookup fails.
        /// </summary>
        public static string GetInstallationPath(bool isGetClientPath = true)
        {
            string returnValue = string.Empty;
            string rootKey = @"SOFTWARE\";
            string subKeyPath = @"SolveNor\Action Automation\3.1";
            try
            {
                if (isGetClientPath)
                {
                    subKeyPath += @"\Client";
                }
                else
                {
                    subKeyPath += @"\ActionWeb";
                }

                RegistryKey theKey = Registry.LocalMachine.OpenSubKey(rootKey + subKeyPath);
                if (theKey == null)
                {
                    // The 32-bit location is tried only when the native key is missing entirely. A
                    // native key that exists without BaseInstallPath does not fall back.
                    rootKey += @"Wow6432Node\";
                    theKey = Registry.LocalMachine.OpenSubKey(rootKey + subKeyPath);
                }

                if (theKey != null)
                {
                    object value = theKey.GetValue("BaseInstallPath");
                    if (value != null)
                    {
                        returnValue = value.ToString();
                    }
                    theKey.Close();
                }

                // A stored value of "0" is treated the same as no value.
                if (returnValue == "0")
                {
                    returnValue = string.Empty;
                }
            }
            catch (Exception)
            {
                returnValue = string.Empty;
            }

            return returnValue;
        }

        public static string ConvertToAA70ApplicationPath(string path, bool isRelativePath = false)
        {
            string returnValue = string.Empty;
            try
            {
                int converPoint = path.LastIndexOf(@"My Apps\Action Automation");
                // The index must be greater than zero, so a path that starts with the marker
                // itself is returned unchanged.
                if (converPoint > 0)
                {
                    if (!isRelativePath)
                    {
                        returnValue = GetAA70ApplicationPath();
                    }

                    // The rest of the path starts with its own separator.
                    returnValue = returnValue + path.Substring(converPoint + @"My Apps\Action Automation".Length);
                }
                else
                {
                    returnValue = path;
                }
            }
            catch (Exception)
            {
                returnValue = path;
            }

            return returnValue;
        }
    }
}
