/*
 * These tests build keystroke, mouse scroll and mouse move commands through the migration class.
 * Each test calls CreateTask, inserts a command, adds its actions and calls the matching save
 * method. SaveAndRead then writes the task to Tasks\Input.amc in a fresh folder and reopens it in
 * memory with Task to inspect the stored parameters. Keystroke and mouse event lists are stored as
 * XML strings in parameters, and Events and Mouse read them back with XmlSerializer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;
using TA.Core.TaskModel.CommandModel;
using TA.TaskMigration;
using Xunit;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>Keystroke command; mouse scroll and mouse move commands.</summary>
    [Collection("Migration")]
    public class KeystrokeAndMouseTests
    {
        private readonly MigrationFixture fixture;

        public KeystrokeAndMouseTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void KeystrokeCommandHoldsEventsOfTheText()
        {
            Migration migration = NewTask();
            // AddWindow returns the window index that the keystroke command stores as WndInd.
            string ind = migration.AddWindow("Untitled - Notepad", "Notepad", "", 0, 0, 640, 480, "Normal");
            // "100" is the gap in milliseconds between key events. The trailing space in "1.2 " is
            // trimmed in the stored Delay.
            migration.InsertKeystrokeCommand("Hello[ENTER]", "Untitled - Notepad", ind, true, "100", "1.2 ", false, "");
            // This call's per-key delay "abc" is not a number; the single command read back shows
            // it is expected to add nothing.
            migration.InsertKeystrokeCommand("Hi", "Untitled - Notepad", ind, true, "abc", "1", false, "");

            ICommand command = Assert.Single(SaveAndRead(migration));
            Assert.Equal("Keystrokes", command.Name);
            Assert.False(command.IsDisabled);
            // TotalKeys counts keys, not events: five letters of "Hello" plus ENTER give 6.
            Assert.Equal(new object[] { "Untitled - Notepad", ind, "Hello[ENTER]", "1.2", "6", "False" },
                new[] { "Wnd", "WndInd", "Text", "Delay", "TotalKeys", "Encrypt" }.Select(command.GetParameter));
            List<KeyStrokeEvent> events = Events(command);
            // Each key gives a down and an up event, so the six keys give 12 events. Capital H
            // carries Shift, and the other letters do not.
            Assert.Equal("+H +H E E L L L L O O Enter Enter", Keys(events, null));
            Assert.Equal(new[] { MacroMouseEventType.KeyDown, MacroMouseEventType.KeyUp }, events.Take(2).Select(e => e.MacroEventType).ToArray());
            // Every event but the last waits the 100 ms gap; the final event has 0.
            Assert.Equal(new[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 0 }, events.Select(e => e.TimeSinceLastEvent));
        }

        /// <summary>
        /// Bracket tokens name keys: "[[]" and "[]]" are literal brackets and "[$]" is unshifted
        /// D4. A "!" outside brackets is shifted D1. An unknown token such as "[NOPE]" empties the
        /// whole command.
        /// </summary>
        [Theory]
        [InlineData("a[TAB]b", "A Tab B", "3")]
        [InlineData("[F1][ESC]", "F1 Escape", "2")]
        [InlineData("[[]", "Oem4", "1")]
        [InlineData("[$]", "D4", "1")]
        [InlineData("a[]]b", "A OemCloseBrackets B", "3")]
        [InlineData("[$][ENTER][]]", "D4 Enter OemCloseBrackets", "3")]
        [InlineData("aB!", "A +B +D1", "3")]
        [InlineData("a[SHIFT UP]b", "A LShiftKey B", "3")]
        [InlineData("x[NOPE]", "", "0")]
        public void KeystrokeTextGivesKeysByBracketTokensAndShift(string text, string keyDowns, string totalKeys)
        {
            Migration migration = NewTask();
            migration.InsertKeystrokeCommand(text, "W", "1", true, "10", "0", false, "");

            ICommand command = Assert.Single(SaveAndRead(migration));
            // Text with an unknown token may store no event list, so a null list is treated as
            // empty.
            Assert.Equal(keyDowns, Keys(Events(command) ?? new List<KeyStrokeEvent>(), MacroMouseEventType.KeyDown));
            Assert.Equal(totalKeys, command.GetParameter("TotalKeys"));
        }

        [Fact]
        public void ScrollAndMoveCommandsHoldTheCollectedActions()
        {
            Migration migration = NewTask();
            migration.InsertMouseScrollCommand();
            for (int i = 0; i < 3; i++)
            {
                // Three wheel actions at delta 120 become Iterations "3" with direction "up".
                migration.InsertMouseScrollAction(400, 300, 50, 120);
            }

            // The 200 becomes the Delay, and false leaves the command enabled.
            migration.MouseScrollCommandSave(200, false);
            migration.InsertMouseMoveCommand();
            migration.InsertMouseMoveAction("10", "20", 0);
            // The x value "x" is not a number, so this point is dropped and three of the four
            // points remain.
            migration.InsertMouseMoveAction("x", "5", 0);
            migration.InsertMouseMoveAction("150", "210", 30);
            migration.InsertMouseMoveAction("300", "400", 30);
            // With several points, X1/Y1 and X2/Y2 come from the first and last points, not from
            // the "0" arguments. The true argument disables the command.
            migration.MouseMoveCommandSave(100, true, "0", "0", "0", "0");

            List<ICommand> commands = SaveAndRead(migration);
            Assert.Equal(new[] { "MouseScroll", "MouseMove" }, commands.Select(c => c.Name));
            Assert.Equal(new object[] { "up", "200", "3" }, new[] { "Scroll", "Delay", "Iterations" }.Select(commands[0].GetParameter));
            Assert.Equal(3, Mouse(commands[0], "MouseWheels").Count(e => e.MouseData.Delta == 120));
            Assert.False(commands[0].IsDisabled);
            Assert.Equal(new object[] { "10", "20", "300", "400", "100" }, new[] { "X1", "Y1", "X2", "Y2", "Delay" }.Select(commands[1].GetParameter));
            Assert.Equal(new[] { new Point(10, 20), new Point(150, 210), new Point(300, 400) }, Mouse(commands[1], "MouseMoves").Select(e => e.GetMouseEvent().Location));
            Assert.True(commands[1].IsDisabled);
        }

        /// <summary>
        /// A positive delta gives "up" and a negative one gives "dn". The cases expect a delta of
        /// 60 to leave Scroll unset.
        /// </summary>
        [Theory]
        [InlineData(120, "up")]
        [InlineData(-120, "dn")]
        [InlineData(60, null)]
        public void ScrollDirectionFollowsTheWheelDelta(int delta, string scroll)
        {
            Migration migration = NewTask();
            migration.InsertMouseScrollCommand();
            migration.InsertMouseScrollAction(1, 2, 0, delta);
            migration.MouseScrollCommandSave(0, false);

            Assert.Equal(scroll, Assert.Single(SaveAndRead(migration)).GetParameter("Scroll"));
        }

        [Fact]
        public void ScrollWithoutWheelEventIsUpAndWithoutActionsIsNotAdded()
        {
            Migration migration = NewTask();
            migration.InsertMouseScrollCommand();
            // A scroll command with no collected actions is saved as nothing, so only the second
            // command appears.
            migration.MouseScrollCommandSave(0, false);
            migration.InsertMouseScrollCommand();
            // A move action inside a scroll command still counts as an action, and with no wheel
            // delta the direction falls back to "up" with one iteration.
            migration.InsertMouseMoveAction("5", "6", 0);
            migration.MouseScrollCommandSave(0, false);

            ICommand command = Assert.Single(SaveAndRead(migration));
            Assert.Equal(new object[] { "up", "1" }, new[] { "Scroll", "Iterations" }.Select(command.GetParameter));
        }

        [Fact]
        public void MoveWithOnePointKeepsThePassedCoordinates()
        {
            Migration migration = NewTask();
            migration.InsertMouseMoveCommand();
            migration.InsertMouseMoveAction("10", "20", 0);
            // With only one point, the coordinates passed to the save call are stored unchanged.
            migration.MouseMoveCommandSave(0, false, "1", "2", "3", "4");

            Assert.Equal(new object[] { "1", "2", "3", "4" }, new[] { "X1", "Y1", "X2", "Y2" }.Select(Assert.Single(SaveAndRead(migration)).GetParameter));
        }

        private static Migration NewTask()
        {
            Migration migration = new Migration();
            migration.CreateTask();
            return migration;
        }

        private List<ICommand> SaveAndRead(Migration migration)
        {
            // Each call saves into its own new folder, so tasks from other tests are never read.
            string path = Path.Combine(fixture.NewFolder("j45"), "Tasks", "Input.amc");
            Assert.Equal("", migration.SaveTask(path, "", true, true));
            // InMemory mode reads the saved file back into the command list without changes being
            // written.
            return new Task(path, "", TaskTypes.General, TaskOpenModes.InMemory).Commands.Cast<ICommand>().ToList();
        }

        private static List<KeyStrokeEvent> Events(ICommand command)
        {
            return (List<KeyStrokeEvent>)new XmlSerializer(typeof(List<KeyStrokeEvent>)).Deserialize(new StringReader((string)command.GetParameter("Keystrokes")));
        }

        private static List<MouseEvent> Mouse(ICommand command, string name)
        {
            return (List<MouseEvent>)new XmlSerializer(typeof(List<MouseEvent>)).Deserialize(new StringReader((string)command.GetParameter(name)));
        }

        /// <summary>The key codes of the events of the given type (all if null), "+" marking Shift.</summary>
        private static string Keys(List<KeyStrokeEvent> events, MacroMouseEventType? type)
        {
            // A null type keeps every event; "+" is placed before a key code whose Shift flag is
            // set.
            return string.Join(" ", events.Where(e => type == null || e.MacroEventType == type).Select(e => (e.KeyData.Shift ? "+" : "") + e.KeyData.KeyCode));
        }
    }
}
