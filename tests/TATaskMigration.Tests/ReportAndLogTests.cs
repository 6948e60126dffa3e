/*
 * These tests write files in the old formats and run the migration methods on them. The old
 * formats are binary reports, text logs whose fields start with "å", and folders of JPEG visual
 * logs. Each result is then read with the core library's file classes (ReportFile, TestLogFile,
 * RunSuiteLogFile, VisualLogFile) and compared field by field. Every test writes into a fresh
 * folder from the shared fixture. Report info and old visual logs are placed where the migration
 * looks for them: beside the source, or under the fixture's old base folder.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using TA.Core.CommonFiles.Report;
using TA.Core.CommonFiles.RunSuiteLog;
using TA.Core.CommonFiles.TestLog;
using TA.Core.CommonFiles.VisualLog;
using Xunit;
using Rep = TA.Core.CommonFiles.Report.Report;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>Reports, logs and visual logs.</summary>
    [Collection("Migration")]
    public class ReportAndLogTests
    {
        private readonly MigrationFixture fixture;

        public ReportAndLogTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Writes an old binary report: five Int32s, the type, the option code and its string (if any),
        /// four flags, the date mode and its strings; each string is an Int32 count and its characters.
        /// </summary>
        private static void WriteReport(string path, string type, int option, string optionText, int[] flags, int dateMode, params string[] dates)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // Each string is its character count as an Int32, then its characters through
                // BinaryWriter's default UTF-8 encoding.
                void Str(string s) { w.Write(s.Length); w.Write(s.ToCharArray()); }
                // The five leading Int32s are zero; the type string follows them.
                for (int i = 0; i < 5; i++) w.Write(0);
                Str(type);
                w.Write(option);
                // A null option text writes no string, as for options that carry none.
                if (optionText != null) Str(optionText);
                foreach (int f in flags) w.Write(f);
                w.Write(dateMode);
                foreach (string d in dates) Str(d);
            }
        }

        private string WriteLog(string name, params string[] lines)
        {
            string path = Path.Combine(fixture.NewFolder("j12"), name);
            // The logs are UTF-8 without a byte order mark, so the encoding test can compare exact
            // output bytes.
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
            return path;
        }

        [Fact]
        public void ReportKeepsTypeOptionFlagsDateAndInfo()
        {
            string dir = fixture.NewFolder("j10");
            string src = Path.Combine(dir, "weekly.rprt"), dest = Path.Combine(dir, "new", "weekly.rtdx");
            // The option text holds two paths, each inside pipes. The migration is expected to
            // join them with one "|" and change the .atmn and .wkfl extensions to .atmx and .wkfx.
            // Date mode 0 with "last7days" should give option "1" and text "Last7Days".
            WriteReport(src, "TaskErrors", (int)Rep.OptionTypes.Task, @"|C:\Work\a.atmn||C:\Work\b.wkfl|", new[] { 1, 0, 1, 0 }, 0, "last7days");
            // A LogInfo.info beside the source supplies the report's properties. Its first field
            // is the new file name, its fourth is the description, and its last two are the notify
            // flag and the e-mail address.
            File.WriteAllText(Path.Combine(dir, "LogInfo.info"), "weekly.rtdx,1/5/2010 10:00:00,Complete,Weekly errors,,,,,,,,,,,,,,,,1,ops@example.com");

            // A source another reader holds open, sharing it for reading only, is still migrated.
            using (File.Open(src, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // An empty string from MigrateReportFile means the file was written.
                Assert.Equal("", new Migration().MigrateReportFile(src, dest));
            }

            ReportFile file = new ReportFile(dest);
            Rep r = file.Logs.Single();
            Assert.Equal(Rep.ReportTypes.TaskErrors, r.ReportType);
            Assert.Equal(Rep.OptionTypes.Task, r.OptionType);
            // The old text's extra pipes collapse to one separator between the two paths.
            Assert.Equal(@"C:\Work\a.atmx|C:\Work\b.wkfx", r.OptionVal);
            // The four Int32 flags become booleans: 1 is true and 0 is false.
            Assert.Equal(new[] { true, false, true, false }, new[] { r.RunEntriesIncluded, r.CreateEntriesIncluded, r.ModifyEntriesIncluded, r.DeleteEntriesIncluded });
            Assert.Equal(("1", "Last7Days"), (r.DateOption, r.DateOptionText));
            Assert.Equal(("Weekly errors", "1", "ops@example.com"), (file.Properties.Description, file.Properties.IsNotifyEmail, file.Properties.Email));
        }

        /// <summary>The caller's key is used: text encrypted under one key reads back with it, and another key gives other text.</summary>
        [Fact]
        public void SecurityMethodsUseTheCallersKey()
        {
            // Encrypting the same text under another key must give other cipher text, so the key
            // is not ignored.
            global::TATaskMigration.Report.SecurityMethods security = new global::TATaskMigration.Report.SecurityMethods();
            string cipher = security.EncryptString("Weekly errors", "first key");

            Assert.Equal("Weekly errors", security.DecryptString(cipher, "first key"));
            Assert.NotEqual(cipher, security.EncryptString("Weekly errors", "other key"));
        }

        /// <summary>
        /// Case one shows the type name matched without regard to case, option 0 becoming
        /// MachineName with the trailing backslash dropped, and "this week" becoming "ThisWeek".
        /// Date mode 1 with two dates gives option "3" and a date range. An unknown type falls back
        /// to TaskActivity, and option 7 falls back to WhoAll. Date mode 5 reads no strings,
        /// leaving the texts null.
        /// </summary>
        [Theory]
        [InlineData("taskerrors", 0, @"PC01\", 0, new[] { "this week" }, Rep.ReportTypes.TaskErrors, Rep.OptionTypes.MachineName, "PC01", "1", "ThisWeek", "", "")]
        [InlineData("Workflow", 2, null, 1, new[] { "1/1/2010", "1/31/2010" }, Rep.ReportTypes.Workflow, Rep.OptionTypes.WhoAll, "", "3", "", "1/1/2010", "1/31/2010")]
        [InlineData("Unknown", 7, null, 0, new[] { "someday" }, Rep.ReportTypes.TaskActivity, Rep.OptionTypes.WhoAll, "", "1", "None", "", "")]
        [InlineData("LoginLog", 2, null, 5, new string[0], Rep.ReportTypes.LoginLog, Rep.OptionTypes.WhoAll, "", "5", null, null, null)]
        public void ReportTypeOptionAndDateRules(string type, int option, string optionText, int dateMode, string[] dates,
            Rep.ReportTypes expType, Rep.OptionTypes expOption, string expVal, string expDate, string expText, string expStart, string expEnd)
        {
            string dir = fixture.NewFolder("j10r");
            string src = Path.Combine(dir, "r.rprt"), dest = Path.Combine(dir, "r.rtdx");
            WriteReport(src, type, option, optionText, new[] { 0, 0, 0, 0 }, dateMode, dates);

            Assert.Equal("", new Migration().MigrateReportFile(src, dest));

            Rep r = new ReportFile(dest).Logs.Single();
            Assert.Equal((expType, expOption, expVal), (r.ReportType, r.OptionType, r.OptionVal));
            Assert.Equal((expDate, expText, expStart, expEnd), (r.DateOption, r.DateOptionText, r.StartRangeDate, r.EndRangeDate));
        }

        [Fact]
        public void MissingSourceWritesNothing()
        {
            string dir = fixture.NewFolder("missing");
            Migration migration = new Migration();

            // A missing source still returns this message instead of the empty success string, and
            // nothing is written.
            Assert.Equal("File successfully migrated.", migration.MigrateReportFile(Path.Combine(dir, "none.rprt"), Path.Combine(dir, "none.rtdx")));
            // No output folder is created for a missing log either, so the folder must stay empty.
            migration.MigrateLogFile(Path.Combine(dir, "none.log"), Path.Combine(dir, "out", "none.log"));

            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void LogFileIsRewrittenAsUtf16()
        {
            // "über café" includes non-ASCII letters, so the output bytes show whether the UTF-8
            // input was decoded and re-encoded.
            string src = WriteLog("plain.log", "über café");
            string dest = Path.Combine(Path.GetDirectoryName(src), "out", "plain.log");

            new Migration().MigrateLogFile(src, dest);

            // Encoding.Unicode is UTF-16 little-endian; the expected bytes are its byte order mark
            // and the text with one "\n" at the end.
            Assert.Equal(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes("über café\n")), File.ReadAllBytes(dest));
        }

        [Fact]
        public void TestLogKeepsStepsCheckpointsAndFailedStatus()
        {
            // Each line is made of fields that start with "å"; header fields end with "]". In a
            // step line, the Error field splits with "ë" and "é" into a name, an expected value
            // and an actual value.
            string src = WriteLog("a.tsl",
                "åTest Start: 1/2/2010 10:00:00]",
                "åAction: Step]åStatus YesåLine 3åEvent Data Recognition Command: find windowåError NoneåStart Time 10:00:02åEnd Time 10:00:03åRecorded Image 2",
                "åAction: Step]åStatus NoåLine 4åEvent Data Recognition Command: verify buttonåError TextëOKëCancelén/aåStart Time 10:00:04åEnd Time 10:00:05åRecorded Image 3",
                "åCheckpoints Total: 2]", "åCheckpoints Passed: 1]", "åCheckpoints Failed: 1]",
                "åTest End: 1/2/2010 10:00:09]", "åStatus: Failure]");
            string dest = Path.Combine(Path.GetDirectoryName(src), "a.tlgx");

            Assert.Equal("", new Migration().MigrateTestLog(src, dest));

            TestLogFile log = new TestLogFile(dest);
            // A final Failure with one failed checkpoint gives "Checkpoint Failed"; the three
            // counts are copied as text.
            Assert.Equal(("Checkpoint Failed", "2", "1", "1"), (log.Properties.Status, log.Properties.CPTotal, log.Properties.CPPassed, log.Properties.CPFailed));
            Assert.Equal(("1/2/2010 10:00:00", "1/2/2010 10:00:09"), (log.Properties.StartTime, log.Properties.EndTime));
            Assert.Equal(new[] { "3", "4" }, log.Logs.Select(l => l.Line));
            // Both steps, "find window" and "verify button", map to the command name
            // VerifyExistance in the Recognition Command group.
            Assert.All(log.Logs, l => Assert.Equal(("VerifyExistance", "Recognition Command"), (l.CommandName, l.GroupName)));
            Assert.Equal(("10:00:04", "10:00:05"), (log.Logs[1].StartTime, log.Logs[1].EndTime));
            ObjectProperty p = log.Logs[1].ObjectProperty.Single();
            // "Text" in the Error field becomes the property name "Error Text", with "OK" as the
            // expected value and "Cancel" as the actual value.
            Assert.Equal(("Error Text", "OK", "Cancel"), (p.Name, p.ExpectedValue, p.Value));
        }

        /// <summary>
        /// The final status depends on both fields. Failure gives "Checkpoint Failed" only when a
        /// checkpoint failed, and "Completed" otherwise. Success stays Success, and a log without a
        /// status line gives "Complete".
        /// </summary>
        [Theory]
        [InlineData("Failure", true, "Checkpoint Failed")]
        [InlineData("Failure", false, "Completed")]
        [InlineData("Success", true, "Success")]
        [InlineData(null, false, "Complete")]
        public void TestLogFinalStatus(string status, bool checkpointFailed, string expected)
        {
            // A null status writes an empty second line, so the log has no Status field.
            string src = WriteLog("s.tsl", "åCheckpoints Failed: " + (checkpointFailed ? 1 : 0) + "]", status == null ? "" : "åStatus: " + status + "]");
            string dest = Path.Combine(Path.GetDirectoryName(src), "s.tlgx");

            Assert.Equal("", new Migration().MigrateTestLog(src, dest));

            Assert.Equal(expected, new TestLogFile(dest).Properties.Status);
        }

        /// <summary>A step's status is its Status field: OK means Yes, an error turns Yes into Mismatch, and a No step fails the test.</summary>
        [Theory]
        [InlineData("Yes", "None", "Yes", "Success")]
        [InlineData("OK", "None", "Yes", "Success")]
        [InlineData("Yes", "TextëOKëCancelén/a", "Mismatch", "Success")]
        [InlineData("No", "None", "No", "Checkpoint Failed")]
        public void TestLogStepStatus(string status, string error, string expected, string testStatus)
        {
            string src = WriteLog("t.tsl", "åAction: Step]åStatus " + status + "åLine 1åEvent Data Recognition Command: find windowåError " + error + "åStart Time 10:00:02åEnd Time 10:00:03åRecorded Image 1", "åStatus: Success]");
            string dest = Path.Combine(Path.GetDirectoryName(src), "t.tlgx");

            Assert.Equal("", new Migration().MigrateTestLog(src, dest));

            TestLogFile log = new TestLogFile(dest);
            Assert.Equal((expected, testStatus), (log.Logs.Single().Status, log.Properties.Status));
        }

        private static string TestLine(string file, string status, string name)
        {
            // A run suite entry is "Test:0", then "å"-separated fields: the log file name, start
            // and end times, the status between colons, and the full test path.
            return "Test:0å" + file + "å1/2/2010 10:00:01å1/2/2010 10:00:09å:" + status + @":åC:\Users\u\My Apps\Action Automation\Tests\" + name;
        }

        [Fact]
        public void RunSuiteLogKeepsTestsStatusesAndTotals()
        {
            string src = WriteLog("suite.rlog", "Run Suite Start:1/2/2010 10:00:00",
                TestLine("run_100102_101500.tsl", "Passed", "a.tamn"), TestLine("run_100102_101600.tsl", "Failed", "b.tamn"),
                TestLine("c.atl", "Not Run", "c.tamn"), "Run Suite End:1/2/2010 10:05:00");
            string dest = Path.Combine(Path.GetDirectoryName(src), "suite.rlgx");

            Assert.Equal("", new Migration().MigrateRunSuiteLog(src, dest));

            RunSuiteLogFile log = new RunSuiteLogFile(dest);
            RunSuiteLogProperties p = log.Properties;
            // The start and stop come from the "Run Suite Start:" and "Run Suite End:" lines.
            Assert.Equal(("1/2/2010 10:00:00", "1/2/2010 10:05:00"), (p.Start, p.Stop));
            Assert.Equal(("1", "1", "1", "3"), (p.Passed, p.Failed, p.NotRun, p.Total));
            Assert.Equal(new[] { "Passed", "Failed", "Not Run" }, log.Logs.Select(l => l.Status));
            // Only the part of the test path from "\Tests" onward is kept.
            Assert.Equal(@"\Tests\a.tamn", log.Logs[0].Path);
            // The Not Run test gets an empty start time even though its line holds one.
            Assert.Equal(new[] { "1/2/2010 10:00:01", "1/2/2010 10:00:01", "" }, log.Logs.Select(l => l.StartTime));
        }

        [Fact]
        public void RunSuiteTotalsCountCheckpointFailuresAsFailedAndSkipUnknown()
        {
            // This log has no start or end lines; one test has each of the statuses Disabled,
            // Passed, "Failed Due To Checkpoint" and "Odd".
            string src = WriteLog("t.rlog", TestLine("a.atl", "Disabled", "a.tamn"), TestLine("b.atl", "Passed", "b.tamn"),
                TestLine("c.atl", "Failed Due To Checkpoint", "c.tamn"), TestLine("d.atl", "Odd", "d.tamn"));
            string dest = Path.Combine(Path.GetDirectoryName(src), "t.rlgx");

            Assert.Equal("", new Migration().MigrateRunSuiteLog(src, dest));

            RunSuiteLogFile log = new RunSuiteLogFile(dest);
            RunSuiteLogProperties p = log.Properties;
            // A checkpoint failure counts under both Failed and FailedDueToCheckpoint. The unknown
            // "Odd" status counts under neither, so the total is 3.
            Assert.Equal(("1", "1", "1", "1", "3"), (p.Disabled, p.Passed, p.Failed, p.FailedDueToCheckpoint, p.Total));
            // The unknown status is not counted in the totals, but its entry is still logged, so
            // there are four entries.
            Assert.Equal(4, log.Logs.Count);
            // The Disabled test is logged with an empty end time.
            Assert.Equal("", log.Logs[0].EndTime);
        }

        [Fact]
        public void VisualLogFoldersBecomeApcFilesWithLines()
        {
            // The unique folder name makes the test's visual log path its own.
            string test = "T" + Path.GetFileName(fixture.NewFolder("j13"));
            // Old visual logs sit under the old base's Common Files folder, as test, task, play
            // and command folders holding numbered JPEGs.
            string old = Path.Combine(fixture.OldBase, "Action Automation", "Common Files", "VisualLogs", test, "Login");
            foreach (string play in new[] { "Play1", "Play2" })
            {
                foreach (string cmd in new[] { "Cmd1", "Cmd2" })
                {
                    Directory.CreateDirectory(Path.Combine(old, play, cmd));
                    foreach (int n in new[] { 1, 2 })
                    {
                        using (Bitmap b = new Bitmap(4, 3))
                        {
                            b.Save(Path.Combine(old, play, cmd, "Login_" + n + ".jpg"), ImageFormat.Jpeg);
                        }
                    }
                }
            }

            // The migration is given the new task path. It uses the test folder and task name to
            // find the old logs and to name Loginvlogs.avc under the new VisualLogs folder.
            new Migration().MigrateVisualLogs(Path.Combine(fixture.NewRoot, "AutomatedRuntimes", test, "Login.amc"));

            string[] apcs = Directory.GetFiles(Path.Combine(fixture.NewRoot, "VisualLogs", test, "Loginvlogs.avc"), "*.apc", SearchOption.AllDirectories);
            // Each of the four play and command folders becomes one .apc file.
            Assert.Equal(4, apcs.Length);
            VisualLogFile file = new VisualLogFile(Path.Combine(fixture.NewRoot, "VisualLogs", test, "Loginvlogs.avc", "Play2", "Cmd1.apc"));
            // Each JPEG becomes one log entry named from its number: Login_1.jpg gives
            // "Line.1.stp".
            Assert.Equal(new[] { "Line.1.stp", "Line.2.stp" }, file.Logs.Select(l => l.LineNumber).OrderBy(s => s));
            // The image keeps the 4-pixel width of the bitmap written above.
            Assert.Equal(4, file.Logs[0].VisualImage.Width);
        }
    }
}
