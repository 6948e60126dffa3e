using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace TATaskMigration.Tests
{
    /// <summary>
    /// Points the application folders (Mono's registry, read by Common.cs) at fresh folders for the
    /// test run, and puts the previous values back afterwards.
    /// </summary>
    public sealed class MigrationFixture : IDisposable
    {
        private const string NewKey = @"Software\Action Automation 7.0";
        private const string OldKey = @"Software\SolveNor\ActionAutomation";
        private readonly object oldNewRoot, oldOldRoot;

        public MigrationFixture()
        {
            Root = Path.Combine(Path.GetTempPath(), "tatm-tests-" + Guid.NewGuid().ToString("N"));
            NewRoot = Path.Combine(Root, "new");
            OldBase = Path.Combine(Root, "old");
            Directory.CreateDirectory(NewRoot);
            oldNewRoot = Set(NewKey, "ApplicationPath", NewRoot);
            oldOldRoot = Set(OldKey, "BaseInstallPath", OldBase);
        }

        /// <summary>The folder holding everything a test writes.</summary>
        public string Root { get; }

        /// <summary>The new version's application folder.</summary>
        public string NewRoot { get; }

        /// <summary>The old version's BaseInstallPath (the old root is a subfolder of it).</summary>
        public string OldBase { get; }

        /// <summary>A new empty folder under Root.</summary>
        public string NewFolder(string name)
        {
            string folder = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public void Dispose()
        {
            Set(NewKey, "ApplicationPath", oldNewRoot);
            Set(OldKey, "BaseInstallPath", oldOldRoot);
            try
            {
                Directory.Delete(Root, true);
                // SaveTask also makes an image folder at the top of the task path's drive.
                string images = Path.Combine(Path.GetPathRoot(Root), "Logs(Images)", Root.Substring(Path.GetPathRoot(Root).Length));
                if (Directory.Exists(images))
                {
                    Directory.Delete(images, true);
                }
            }
            catch (IOException)
            {
            }
        }

        private static object Set(string keyPath, string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                object previous = key.GetValue(name);
                if (value == null)
                {
                    key.DeleteValue(name, false);
                }
                else
                {
                    key.SetValue(name, value);
                }

                return previous;
            }
        }
    }

    /// <summary>
    /// All test classes share one set of application folders and run one after another.
    /// </summary>
    [CollectionDefinition("Migration")]
    public class MigrationCollection : ICollectionFixture<MigrationFixture>
    {
    }
}
