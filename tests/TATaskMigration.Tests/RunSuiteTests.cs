/*
 * Tests that turn an old line-based run suite into a new suite file with MigrateRunSuite, then
 * read the result back through RunSuite and Task. WriteSuite gives each test's source lines a
 * folder of their own from the shared fixture. The checks cover test paths, per-test settings,
 * enabled flags and the domain, project and test set. The first test also edits properties on the
 * migrated suite and checks that a failed OpenRunSuite neither creates a file nor replaces the
 * suite opened before it.
 */
using System.IO;
using System.Linq;
using TA.Core.CommonFiles.RunSuite;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;
using Xunit;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>A run suite migrated, then its properties edited.</summary>
    [Collection("Migration")]
    public class RunSuiteTests
    {
        // Old test folder, with the marker Common.ConvertToAA70ApplicationPath replaces.
        private const string Old = @"C:\Users\me\Documents\My Apps\Action Automation\AutomatedRuntimes\";
        private readonly MigrationFixture fixture;

        public RunSuiteTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void MigratedSuiteHoldsTestsAndEditedProperties()
        {
            string dest = Path.Combine(fixture.NewFolder("j11"), "Suites", "suite.ams");
            Migration migration = new Migration();
            // The source lines, in order, are three old test paths with a suppress line after the
            // second, then a ?-separated ParamSettings line whose last three fields give domain,
            // project and test set. After that comes one settings line per test, where Default
            // gives empty settings, and a closing ConstantSetting line. An empty string back means
            // success.
            Assert.Equal("", migration.MigrateRunSuite(WriteSuite(Old + "Login.amc", Old + "Search.amc", "SuppressSearchErrors", Old + "Pay.ads",
                "ParamSettings?x?y?DOMAIN1?Shop?Smoke", "Default", "Default", "-retry 2", "ConstantSetting"), dest));
            Assert.Equal("", migration.OpenRunSuite(dest));
            migration.SetProperty("Description", "Nightly");
            // This open fails on a missing path, yet the RepeatTimes set below still lands in the
            // suite opened before, as the later RepeatTimes 3 assertion shows.
            Assert.NotEqual("", migration.OpenRunSuite(dest + ".missing"));
            migration.SetProperty("RepeatTimes", "3");
            Assert.Equal("", migration.SaveRunSuiteProperties());

            Assert.False(File.Exists(dest + ".missing"));
            RunSuite suite = new RunSuite(dest);
            Assert.Equal(new[] { "DOMAIN1", "Shop", "Smoke" }, new[] { suite.DomainName, suite.ProjectName, suite.TestSet });
            Assert.All(suite.TestFiles, t => Assert.StartsWith(fixture.NewRoot, t.TestFilePath));
            Assert.Equal(new[] { @"RuntimeFiles\Login.amc", @"RuntimeFiles\Search.amc", @"RuntimeFiles\Pay.ads" }, suite.TestFiles.Select(t => t.TestFilePath.Substring(t.TestFilePath.IndexOf("RuntimeFiles"))));
            Assert.Equal(new[] { "", "", "-retry 2" }, suite.TestFiles.Select(t => t.Settings));
            // Search follows the suppress line, so it alone comes out disabled.
            Assert.Equal(new[] { true, false, true }, suite.TestFiles.Select(t => t.Enabled));
            TaskProperties p = new Task(dest, "", TaskTypes.MatchRunSuite, TaskOpenModes.InMemory).Properties;
            Assert.Equal(new[] { "Nightly", "3" }, new[] { p.Description, p.RepeatTimes });
        }

        [Fact]
        public void SuppressBeforeAnyTestAndNoneTestSetAreIgnored()
        {
            string dest = Path.Combine(fixture.NewFolder("j11"), "s.ams");
            // With one test, the Default line after ConstantSetting is not taken as a second
            // settings line; in the next test, two settings lines for one test make the migration
            // fail.
            Assert.Equal("", new Migration().MigrateRunSuite(WriteSuite("SuppressAllErrors", Old + "A.amc", "ParamSettings?x?y?D?P?None", "-fast", "ConstantSetting", "Default"), dest));

            RunSuite suite = new RunSuite(dest);
            Assert.Null(suite.TestSet);
            Assert.Equal("-fast", suite.TestFiles.Single().Settings);
            Assert.True(suite.TestFiles.Single().Enabled);
        }

        [Fact]
        public void MoreSettingsLinesThanTestsReturnErrorAndSaveNothing()
        {
            string dest = Path.Combine(fixture.NewFolder("j11"), "s.ams");
            Assert.NotEqual("", new Migration().MigrateRunSuite(WriteSuite(Old + "A.amc", "ParamSettings?x?y?D?P?T", "Default", "-fast"), dest));
            // A non-empty error leaves no destination file behind.
            Assert.False(File.Exists(dest));
        }

        private string WriteSuite(params string[] lines)
        {
            string path = Path.Combine(fixture.NewFolder("old"), "suite.rnst");
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}
