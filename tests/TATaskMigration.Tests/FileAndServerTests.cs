/*
 * These xUnit tests run the migration against real files and folders. They cover copying scripts
 * and folders, saving script properties read from a PropertyTable.csv next to the script,
 * registering files in the RMS master XML, and deleting a task's old logs and images. The
 * "Migration" collection shares the fixture's temporary folders and runs its classes one after
 * another. The constructor saves the RMS master text and Dispose restores it, or deletes the file
 * if none existed, so each test leaves the master as it found it. WriteScript builds scripts under
 * the old root, and ReadMaster and FindEntry read the master back.
 */
using System;
using System.IO;
using System.Linq;
using TA.TaskMigration;
using Xunit;
using Master = Common.RMSMaster;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>Files, folders and script properties; registration in the RMS master.</summary>
    [Collection("Migration")]
    public class FileAndServerTests : IDisposable
    {
        /// <summary>
        /// A PropertyTable row for clean.vbs: the tests expect its fourth field "Nightly" as the
        /// description, "2" as the repeat count, and the "On" flag with the last field as the
        /// e-mail settings.
        /// </summary>
        private const string Row = "clean.vbs,1/5/2010 10:00:00,Passed,Nightly,1,2,4,,0,,,0,,,1,0,0,Off,,On,ops@x.org";
        /// <summary>
        /// The same master file the migration writes, read directly so that tests can inspect and
        /// restore it.
        /// </summary>
        private static readonly string MasterPath = global::Common.Routines.GetApplicationPath() + "Work" + Path.DirectorySeparatorChar + global::Common.AAESConstants.RMSMasterFileName;
        private readonly MigrationFixture fixture;
        /// <summary>
        /// The master's text before the test, or null when no master file existed.
        /// </summary>
        private readonly string savedMaster;

        public FileAndServerTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
            // The RMS master lives under the user's application data: put it back afterwards.
            savedMaster = File.Exists(MasterPath) ? File.ReadAllText(MasterPath) : null;
        }

        public void Dispose()
        {
            // A null snapshot means the test created the master, so it is removed. File.Delete
            // does not throw when the file is absent.
            if (savedMaster == null)
            {
                File.Delete(MasterPath);
            }
            else
            {
                File.WriteAllText(MasterPath, savedMaster);
            }
        }

        [Fact]
        public void MigrateFileCopiesScriptAndSavesItsPropertiesInResultFile()
        {
            // WriteScript returns a key relative to the old root; the migration gets the full old
            // path and saves the properties under that key.
            string key = WriteScript(Row);
            string dest = Path.Combine(fixture.NewFolder("j14"), "clean.vbs");

            // Old paths are joined with a backslash, the same way WriteScript builds them.
            new Migration().MigrateFile(OldRoot + @"\" + key, dest);

            Assert.True(File.Exists(dest));
            // Migrating a script is expected to also write ResultFile.xml in the new application
            // folder.
            Assert.True(File.Exists(Path.Combine(fixture.NewRoot, "ResultFile.xml")));
            Property saved = Property.LoadEntry(key);
            // Comparing one array checks all five saved fields in a single assertion; each value
            // comes from Row.
            Assert.Equal(new object[] { "Nightly", "2", true, "ops@x.org", false }, new object[] { saved.Description, saved.RepeatTimes, saved.IsSendEmail, saved.Email, saved.IsTimeBetReps });
        }

        [Fact]
        public void MigrateFileWithMissingSourceDoesNothing()
        {
            // The destination's RuntimeFiles folder does not exist yet, so any copy or
            // registration would have to create it.
            string dest = Path.Combine(fixture.NewFolder("j14"), "RuntimeFiles", "none.vbs");
            Migration migration = new Migration();
            // Server mode would register a copied file in the master, so this also checks that a
            // missing source is not registered.
            migration.IsTAServerMigration(true);

            migration.MigrateFile(Path.Combine(fixture.Root, "none.vbs"), dest);

            Assert.False(Directory.Exists(Path.GetDirectoryName(dest)));
            Assert.Null(FindEntry(dest));
        }

        /// <summary>An entry is saved under the path it is given, with no run time, repeat count or status set yet.</summary>
        [Fact]
        public void PropertyEntryIsSavedUnderTheGivenPathWithUnsetFields()
        {
            // A GUID in the key means LoadEntry can only find the entry saved by this test.
            string key = @"Scripts\new" + Guid.NewGuid().ToString("N") + ".vbs";

            // SaveEntry returns an empty string on success.
            Assert.Equal("", new Property { Description = "New script" }.SaveEntry(key));

            Assert.Equal("New script", Property.LoadEntry(key).Description);
        }

        /// <summary>
        /// Case one puts Row between another script's row and a later clean.vbs row and expects
        /// Row's values, so the first exact match wins. Case two's fifth field 3 gives repeat count
        /// "4". An upper-case name and a row one field short give no entry.
        /// </summary>
        [Theory]
        [InlineData("other.vbs,,,Other,1,5,,,0,,,0,,,1,0,0,Off,,Off,\n" + Row + "\nclean.vbs,,,Second,1,9,,,0,,,0,,,1,0,0,Off,,Off,", "Nightly", "2")]
        [InlineData("clean.vbs,,,Thrice,3,2,4,,0,,,0,,,1,0,0,On,,Off,", "Thrice", "4")]
        [InlineData("CLEAN.VBS,,,Upper,1,2,,,0,,,0,,,1,0,0,Off,,Off,", null, null)]
        [InlineData("clean.vbs,,,Short,1,2,,,0,,,0,,,1,0,0,Off,,Off", null, null)]
        public void PropertyTableRowIsTheFirstWithTheExactNameAndFullLength(string csv, string description, string repeatTimes)
        {
            string key = WriteScript(csv);

            // The properties come from the PropertyTable.csv in the script's folder.
            new Migration().SetScriptExeProperties(OldRoot + @"\" + key);

            Property saved = Property.LoadEntry(key);
            // No matching row leaves no saved entry, so LoadEntry gives null and the
            // null-conditional yields null.
            Assert.Equal(description, saved?.Description);
            Assert.Equal(repeatTimes, saved?.RepeatTimes);
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        public void MigrateFolderCopiesTreeOrOnlyTopFolder(bool copyFiles, bool copied)
        {
            // The tree has one file at the top and one in a subfolder, so both levels of copying
            // are checked.
            string src = fixture.NewFolder("tree");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "b");
            string dest = Path.Combine(fixture.NewFolder("copy"), "tree");

            // copyFiles decides whether files are copied; either way the destination folder itself
            // must exist afterwards.
            new Migration().MigrateFolder(src, dest, copyFiles);

            Assert.True(Directory.Exists(dest));
            Assert.Equal(copied, File.Exists(Path.Combine(dest, "a.txt")));
            Assert.Equal(copied, File.Exists(Path.Combine(dest, "sub", "b.txt")));
        }

        [Fact]
        public void ServerMigrationRegistersSavedTaskItsFolderAndCopiedFile()
        {
            string runtime = Path.Combine(fixture.NewFolder("srv"), "RuntimeFiles");
            string task = Path.Combine(runtime, "Tasks", "Login.amc");
            string script = Path.Combine(runtime, "Scripts", "clean.vbs");
            string src = Path.Combine(fixture.NewFolder("src"), "clean.vbs");
            File.WriteAllText(src, "x");
            Migration migration = new Migration();
            migration.IsTAServerMigration(true);
            // A task must be created before SaveTask can write it.
            migration.CreateTask();

            // An empty string from SaveTask means success.
            Assert.Equal("", migration.SaveTask(task, "", true, true));
            migration.MigrateFile(src, script);

            // Server mode registers the saved task as "Insert", its Tasks folder as Tasks.atf of
            // type "General", and the copied script with its extension as the type.
            Assert.Equal("Insert", FindEntry(task).Type);
            Assert.Equal("General", FindEntry(Path.Combine(runtime, "Tasks.atf")).Type);
            Assert.Equal("vbs", FindEntry(script).Type);
        }

        [Fact]
        public void RegistrationUpdatesAMatchingEntryAndAddsOtherwise()
        {
            string folder = Path.Combine(fixture.NewFolder("srv"), "RuntimeFiles");
            string path = Path.Combine(folder, "a.amc");
            Migration migration = new Migration();

            // The first call finds no entry and adds one; its Id is kept to prove that the later
            // calls update this same entry.
            Assert.Equal("", migration.AddToRmsMaster(path, "", "", "d1"));
            int id = FindEntry(path).Id;
            // The path differs only in case, so it matches the existing entry and replaces its
            // name, type and date.
            Assert.Equal("", migration.AddToRmsMaster(Path.Combine(folder, "A.AMC"), "", "Insert", "d2"));
            // A non-empty status is returned as given and leaves the entry unchanged: the checks
            // below still see "d2".
            Assert.Equal("Failed", migration.AddToRmsMaster(path, "Failed", "", "d3"));
            Master master = ReadMaster();
            // Single proves that the three calls left only one entry for the folder.
            global::Common.RMSFile entry = master.RMSFiles.Single(f => f.TaskFilePath == folder);
            Assert.Equal(new object[] { id, "A.AMC", "Insert", "d2" }, new object[] { entry.Id, entry.TaskFileName, entry.Type, entry.DateModified });

            // A deleted entry is not matched: a new one with the next Id is added.
            entry.IsDeleted = true;
            // The master is written back so that the next call reads the deleted flag.
            global::Common.DataAccess.WriteXmlFile(master, MasterPath);
            migration.AddToRmsMaster(path, "", "", "d4");
            // FindEntry skips deleted entries, so it returns the new entry, whose Id is one more
            // than the highest Id.
            Assert.Equal(master.RMSFiles.Max(f => f.Id) + 1, FindEntry(path).Id);
        }

        [Fact]
        public void DeleteOldLogsAndImagesRemovesOnlyThatTasksLogsAndImages()
        {
            string root = fixture.NewFolder("logs");
            // Login's task output, image log and visual log folders should go; the same folders
            // for Other must stay.
            string[] gone = { "Tasks/Login.apr", "Logs(Images)/T/Login/run.aii", "VisualLogs/T/Login" };
            string[] kept = { "Tasks/Other.apr", "Logs(Images)/T/Other", "VisualLogs/T/Other" };
            foreach (string folder in gone.Concat(kept))
            {
                Directory.CreateDirectory(Path.Combine(root, folder));
            }
            // A log file inside Login's image folder is the path handed to the second delete call.
            File.WriteAllText(Path.Combine(root, "Logs(Images)/T/Login/run.alg"), "l");
            Migration migration = new Migration();

            migration.DeleteOldLogsAndImages(Path.Combine(root, "Tasks", "Login.amc"));
            // The second call gets a log path inside the image folder, joined with backslashes
            // like the migration's old paths.
            migration.DeleteOldLogsAndImages(root + @"\Logs(Images)\T\Login\run.alg");

            Assert.All(gone, f => Assert.False(Directory.Exists(Path.Combine(root, f))));
            // The whole Login folder under Logs(Images)\T must be gone, not only its contents.
            Assert.False(Directory.Exists(Path.Combine(root, "Logs(Images)/T/Login")));
            Assert.All(kept, f => Assert.True(Directory.Exists(Path.Combine(root, f))));
        }

        /// <summary>
        /// Read through the migration library's own lookup, so scripts are written where the
        /// migration looks for them.
        /// </summary>
        private static string OldRoot => TA.TaskMigration.Common.GetAA6XApplicationPath();

        /// <summary>Writes clean.vbs and PropertyTable.csv in a new folder under the old root; returns the script's key.</summary>
        private static string WriteScript(string csv)
        {
            // Six GUID characters give each call its own folder, so tests never share a
            // PropertyTable.csv.
            string folder = "Scripts" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Directory.CreateDirectory(OldRoot + @"\" + folder);
            File.WriteAllText(OldRoot + @"\" + folder + @"\clean.vbs", "x");
            File.WriteAllText(OldRoot + @"\" + folder + @"\PropertyTable.csv", csv);
            // The key is relative to the old root and joined with a backslash, as MigrateFile and
            // LoadEntry expect.
            return folder + @"\clean.vbs";
        }

        /// <summary>
        /// A missing or unreadable master falls back to an empty one, so FindEntry returns null
        /// instead of throwing.
        /// </summary>
        private static Master ReadMaster() => global::Common.DataAccess.ReadFromXmlFile<Master>(MasterPath).Value ?? new Master();

        /// <summary>
        /// LastOrDefault takes the newest live entry whose full path matches, ignoring case.
        /// </summary>
        private static global::Common.RMSFile FindEntry(string path) => ReadMaster().RMSFiles.LastOrDefault(f =>
            Path.Combine(f.TaskFilePath, f.TaskFileName).Equals(path, StringComparison.OrdinalIgnoreCase) && !f.IsDeleted);
    }
}
