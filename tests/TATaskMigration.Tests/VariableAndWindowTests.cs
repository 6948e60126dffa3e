/*
 * Checks that variables, windows and task properties set through the migration class survive
 * SaveTask and come back when the file is reopened as a Task. Each test starts from NewTask, which
 * creates an empty task, and ends with SaveAndOpen, so every assertion reads the saved file. The
 * tests cover value, Excel, database, random and list variables, and how a list's option picks its
 * sub-values. They also cover same-name replacement, unknown type names, window numbering and the
 * positional property array, including what happens when one of its values fails to parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;
using TA.Core.TaskModel.VariableModel;
using TA.Core.TaskModel.WindowModel;
using Xunit;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>Variables, windows and properties saved with the task.</summary>
    [Collection("Migration")]
    public class VariableAndWindowTests
    {
        private readonly MigrationFixture fixture;

        public VariableAndWindowTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SavedTaskHoldsValueExcelDatabaseRandomAndListVariables()
        {
            Migration migration = NewTask();
            migration.AddVariableValue("vName", "Value", "Alice", "");
            migration.AddVariableValue("vPrice", "ExcelFile", "/data/prices.xls", "Price");
            migration.AddVariableValue("vDb", "Database", "Server=db1", "select 1");
            migration.AddVariableRandom("vRnd", "Number", 4, 10, 99);
            migration.CreateNewList();
            migration.AddListElement("red");
            migration.AddListElement("blue");
            // The list built by the two AddListElement calls becomes this variable's value;
            // SaveListVariable then stores it under its name.
            migration.CreateListVariable("vColors", false, "CSV", "/data/colors.csv", "B2", "B9", "Cell");
            migration.SaveListVariable("vColors");
            // A second value variable with an existing name replaces the first, so vName reads the
            // later value.
            migration.AddVariableValue("vName", "Value", "Bob", "");
            // vBad does not reach the saved file: seven calls leave five variables, one lost to
            // the vName replacement and one to this line, and no exception is thrown here.
            migration.AddVariableValue("vBad", "AlphaNumeric", "x", "");

            VariableCollection v = SaveAndOpen(migration).Variables;
            Assert.Equal(5, v.Count);
            Assert.Equal("Bob", v["vName"].Value);
            // For an Excel value variable the last argument is stored as the column name, with the
            // Column option.
            Assert.Equal(new[] { "/data/prices.xls", "Price", "Column" }, new[] { v["vPrice"].FilePath, v["vPrice"].ColumnName, v["vPrice"].ExcelCsvOption.ToString() });
            Assert.Equal(new[] { "Server=db1", "select 1" }, new[] { v["vDb"].ConnString, v["vDb"].SqlQuery });
            Assert.Equal(new object[] { Variable.RandomTypes.Number, 4, 10, 99 }, new object[] { v["vRnd"].RandomType, v["vRnd"].TextLength, v["vRnd"].From, v["vRnd"].To });
            Assert.Equal(new[] { "/data/colors.csv", "Cell", "B2", "B9" }, new[] { v["vColors"].FilePath, v["vColors"].ExcelCsvOption.ToString(), v["vColors"].FromCell, v["vColors"].ToCell });
            Assert.Equal(new[] { "red", "blue" }, (List<string>)v["vColors"].Value);
        }

        /// <summary>
        /// Each row gives the old option, the option expected after saving, and which of
        /// ColumnName, RowName and FromCell should hold the first cell argument S1. Range is saved
        /// as Sheet, with S1 as the row.
        /// </summary>
        [Theory]
        [InlineData("Sheet", "Sheet", null, "S1", null)]
        [InlineData("Column", "Column", "S1", null, null)]
        [InlineData("Cell", "Cell", null, null, "S1")]
        [InlineData("Range", "Sheet", null, "S1", null)]
        public void CsvListVariableTakesSubvaluesByOption(string excelopt, string option, string column, string row, string fromCell)
        {
            Migration migration = NewTask();
            migration.CreateListVariable("v", true, "CSV", "/data/a.csv", "S1", "S2", excelopt);

            Variable v = SaveAndOpen(migration).Variables["v"];
            Assert.Equal(new[] { option, column, row, fromCell }, new[] { v.ExcelCsvOption.ToString(), v.ColumnName, v.RowName, v.FromCell });
            // The true passed as the second argument comes back as MakeRandom.
            Assert.True(v.MakeRandom);
        }

        [Fact]
        public void ListAndRandomVariablesReplaceSameNameAndUnknownTypesThrow()
        {
            Migration migration = NewTask();
            migration.AddVariableValue("v", "Value", "a", "");
            // A list variable named v replaces the value variable of that name.
            migration.CreateListVariable("v", false, "File", "/data/list.txt", "", "", "");
            Assert.Equal("/data/list.txt", SaveAndOpen(migration).Variables["v"].FilePath);
            // A random variable with the same name then replaces the list one, as the final Type
            // check shows; SaveListVariable for a name never created adds nothing.
            migration.AddVariableRandom("v", "Text", 8, 0, 0);
            migration.SaveListVariable("missing");
            // An unknown random type and an unknown list source type both throw ArgumentException.
            Assert.Throws<ArgumentException>(() => migration.AddVariableRandom("w", "Colour", 1, 0, 0));
            Assert.Throws<ArgumentException>(() => migration.CreateListVariable("w", false, "Sheet", "", "", "", ""));

            VariableCollection saved = SaveAndOpen(migration).Variables;
            Assert.Equal(1, saved.Count);
            Assert.Equal(Variable.Types.RandomVariable, saved["v"].Type);
        }

        [Fact]
        public void WindowsAndPropertiesStandInSavedTask()
        {
            Migration migration = NewTask();
            // Windows get numbers as strings in the order they are first added. Adding the same
            // window again returns its first number, and the first location and state are the ones
            // kept.
            Assert.Equal("1", migration.AddWindow("Untitled - Notepad", "Notepad", @"C:\Windows\notepad.exe", 10, 20, 640, 480, "Normal"));
            Assert.Equal("2", migration.AddWindow("Calculator", "CalcFrame", @"C:\Windows\calc.exe", 30, 40, 300, 200, "Iconic"));
            Assert.Equal("1", migration.AddWindow("Untitled - Notepad", "Notepad", @"C:\Windows\notepad.exe", 50, 60, 400, 300, "Iconic"));
            // Split on | gives an empty first field. Per the assertions, the description, e-mail
            // and hot key sit at fields 1, 2 and 5, followed by seven flags and then the times,
            // numbers, schedule and status. The SetProperty calls after it override single
            // properties by name.
            migration.SetProperties("|Daily|ops@x.org|||Ctrl+F5|True|False|True|False|True|False|True||10:00|1|2|00:05|3|1|2|00:30|Mon|Ready".Split('|'));
            migration.SetProperty("Description", "Nightly");
            migration.SetProperty("RepeatTimes", "5");
            migration.SetProperty("TotalClicks", "12");
            // The title lookup ignores case: CALCULATOR finds window 2, and an unknown title gives
            // null.
            Assert.Equal(2, migration.GetTaskWindowFromWindowTitle("CALCULATOR").ID);
            Assert.Null(migration.GetTaskWindowFromWindowTitle("Paint"));

            Task task = SaveAndOpen(migration);
            TaskProperties p = task.Properties;
            Assert.Equal(new[] { "Nightly", "ops@x.org", "Ctrl+F5", "10:00", "00:05", "5", "00:30", "Mon", "Ready" }, new[] { p.Description, p.Email, p.HotKey, p.LastRunTime, p.RepeatInterval, p.RepeatTimes, p.RunDuration, p.Schedule, p.Status });
            Assert.Equal(new[] { true, false, true, false, true, false, true }, new[] { p.IsBlockKeystroke, p.IsCapsLockOn, p.IsNotifyEMail, p.IsNumLockOn, p.IsRepeatOnError, p.IsRunWithSimilerWindows, p.IsStealthMode });
            Assert.Equal(new short[] { 1, 2, 1, 2, 12 }, new[] { p.PlayModeType, p.PriorityType, p.RepeatType, p.ReplaySpeedType, p.TotalClicks });
            TaskWindow[] windows = task.Windows.ToArray();
            Assert.Equal(new[] { "Untitled - Notepad", "Calculator" }, windows.Select(w => w.Title));
            // Normal is saved as Normalized and Iconic as Minimized.
            Assert.Equal(new[] { WindowStates.Normalized, WindowStates.Minimized }, windows.Select(w => w.WindowStates[1]).ToArray());
            Assert.Equal(new System.Drawing.Point(10, 20), windows[0].Locations[1]);
            Assert.Equal(new System.Drawing.Size(800, 600), windows[1].Resolutions[1]);
        }

        [Fact]
        public void FailedPropertyValuesKeepEarlierOnes()
        {
            Migration migration = NewTask();
            // Fields before the unparseable yes are kept, but IsCapsLockOn still reads false
            // although True follows it.
            migration.SetProperties("|Daily|ops@x.org|||F5|yes|True".Split('|'));
            migration.SetProperty("RepeatType", "2");
            // A value that does not parse leaves RepeatType at the 2 set before, and the unknown
            // name Colour does not stop the save.
            migration.SetProperty("RepeatType", "often");
            migration.SetProperty("Colour", "red");

            TaskProperties p = SaveAndOpen(migration).Properties;
            Assert.Equal(new[] { "Daily", "ops@x.org", "F5" }, new[] { p.Description, p.Email, p.HotKey });
            Assert.False(p.IsCapsLockOn);
            Assert.Equal(2, p.RepeatType);
        }

        private static Migration NewTask()
        {
            Migration migration = new Migration();
            migration.CreateTask();
            return migration;
        }

        /// <summary>
        /// Each call saves to a new folder from the fixture, so one migration can be saved twice in
        /// a test, as the replacement test does.
        /// </summary>
        private Task SaveAndOpen(Migration migration)
        {
            string path = Path.Combine(fixture.NewFolder("j2j3"), "T.amc");
            Assert.Equal("", migration.SaveTask(path, "", true, true));
            return new Task(path, "", TaskTypes.General, TaskOpenModes.InMemory);
        }
    }
}
