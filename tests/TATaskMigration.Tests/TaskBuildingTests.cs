/*
 * Builds a task from nothing through the migration class's stateful calls, saves it and reopens it
 * as a Task to check its commands and parameters. The test keeps the order this API takes:
 * CreateTask first, then CreateCommand, then parameters for that command. A list or array is
 * filled before it is attached as a parameter, and SaveCommand adds the current command to the
 * task before the next CreateCommand.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;
using TA.Core.TaskModel.CommandModel;
using Xunit;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>A task built command by command and saved.</summary>
    [Collection("Migration")]
    public class TaskBuildingTests
    {
        private readonly MigrationFixture fixture;

        public TaskBuildingTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SavedTaskHoldsCommandsWithListAndArrayParameters()
        {
            string path = Path.Combine(fixture.NewFolder("task"), "Tasks", "Demo.amc");
            Migration migration = new Migration();
            migration.CreateTask();
            migration.CreateCommand("MWCCommand", "WaitV1");
            Assert.Equal("", migration.SetParameter("WaitTime", "5"));
            migration.CreateNewList();
            migration.AddListElement("red");
            migration.AddListElement("blue");
            migration.SetListParameter("Colors");
            migration.SaveCommand();
            migration.CreateCommand("MWCCommand", "PauseV1");
            migration.CreateNewArray(2, 2);
            migration.SetArrayElement(1, 0, "c");
            migration.SetArrayParameter("Grid");
            // The reloaded command has no Grid2 value, so a built array fills only the first
            // parameter it is attached to.
            migration.SetArrayParameter("Grid2");
            // True disables the command; the first command, never switched, stays enabled.
            migration.EnableDisableCommand(true);
            migration.SaveCommand();

            Assert.Equal("", migration.SaveTask(path, "", true, true));

            // Reopened in memory from the saved file, so the assertions check what was written
            // rather than the migration object's state.
            ITask task = new Task(path, "", TaskTypes.General, TaskOpenModes.InMemory);
            List<ICommand> commands = task.Commands.Cast<ICommand>().ToList();
            Assert.Equal(new[] { "WaitV1", "PauseV1" }, commands.Select(c => c.Name));
            Assert.Equal("5", commands[0].GetParameter("WaitTime"));
            Assert.Equal(new[] { "red", "blue" }, (List<string>)commands[0].GetParameter("Colors"));
            Assert.False(commands[0].IsDisabled);
            Assert.Equal("c", ((string[,])commands[1].GetParameter("Grid"))[1, 0]);
            Assert.Null(commands[1].GetParameter("Grid2"));
            Assert.True(commands[1].IsDisabled);
        }
    }
}
