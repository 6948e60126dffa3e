/*
 * Tests MigrateWorkflow, which turns an old diagram XML of ShapeNode and DiagramLink elements,
 * plus an optional datetime.dat schedule row, into a Workflow task. Migrate writes the source into
 * a fresh folder, runs the migration, reopens the saved task and parses the diagram from its last
 * command, so each test can check both the commands and the diagram. Node tooltips hold the old
 * node kind and its fields split on ›. The tests pin which command each kind becomes, how ids,
 * positions and shapes carry over, how link texts map to keys, and when nothing is saved.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TA.Common;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;
using TA.Core.TaskModel.CommandModel;
using Xunit;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>An old workflow diagram migrated into a Workflow task.</summary>
    [Collection("Migration")]
    public class WorkflowTests
    {
        private const string Old = @"C:\u\My Apps\Action Automation\Tasks\";
        private readonly MigrationFixture fixture;

        public WorkflowTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void WorkflowBecomesTaskWithCommandsDiagramAndSchedule()
        {
            // After the leading number, the second tooltip field names the node kind and the rest
            // are its arguments: a RunTask path in the old Tasks folder, or a Command's display
            // name and values.
            string nodes = Node("1", "0›Terminator", 200, 70) + Node("2", "1›RunTask›" + Old + "Daily.aatt››1,3›Normal›0›1:0000:00›››")
                + Node("3", "2›Command›Wait Command›5") + Node("4", "3›Command›Pause Command›Look") + Node("5", "4›End");
            string links = Link("1", "2", "T") + Link("2", "3", "T") + Link("3", "4", "T") + Link("3", "5", "F") + Link("4", "5", "T");
            // The datetime.dat row's first field matches the diagram, and its later fields become
            // the properties asserted at the end.
            var (task, diagram) = Migrate(nodes, links, "Flow.hs,1/5/2010 10:00:00,Complete,Nightly,1,2,,,5,,00:30,,,0,1,,,0,,1,ops@example.com,,,2");

            // Each Command node is followed by an XML command, while the RunTask node is not, and
            // the task ends with the HTMLEXIT command that holds the diagram.
            Assert.Equal(new[] { "RunTaskV1/", "MWCCommand/WaitV1", "XML/", "MWCCommand/PauseV1", "XML/", "HTMLEXIT/" }, task.Commands.Select(c => c.Group + "/" + c.Name));
            ICommand run = task.Commands[0];
            // The .aatt path is rebased under NewRoot with the .aap extension.
            Assert.Equal(fixture.NewRoot + @"\Tasks\Daily.aap", run.GetParameter("Task"));
            // From 1,3 come Option 1 and Times 3, and Normal becomes Speed. The 0 before the time
            // field gives OnErr, and Interval 1 is the first part of 1:0000:00. The empty last
            // field gives an empty Var.
            Assert.Equal(new object[] { 1, "3", "1", "0", "Normal", "" }, new[] { "Option", "Times", "Interval", "OnErr", "Speed", "Var" }.Select(run.GetParameter));
            Assert.Equal("5", task.Commands[1].GetParameter("WaitTime"));
            Assert.Equal("Look", task.Commands[3].GetParameter("Title"));
            XElement start = diagram.Element("Nodes").Elements().First();
            // The start node gets Id 0 and moves from 200,70 to 50,20.
            Assert.Equal(new[] { "0", "50", "20" }, new[] { "Id", "X", "Y" }.Select(a => (string)start.Attribute(a)));
            // Command-backed nodes take their command's CommandID as Id, while the end node keeps
            // its old id 5.
            Assert.Equal(new[] { "0", run.CommandID, task.Commands[1].CommandID, task.Commands[3].CommandID, "5" }, diagram.Element("Nodes").Elements().Select(n => (string)n.Attribute("Id")));
            Assert.Equal(new[] { "TRUE_KEY", "TRUE_KEY", "TRUE_KEY", "IF_FALSE_KEY", "TRUE_KEY" }, diagram.Element("Links").Elements().Select(Key));
            // Command nodes get the text C= plus command name and value, and a tooltip of
            // parameter=value.
            Assert.Equal(new[] { "C=WaitV1 5|WaitTime=5", "C=PauseV1 Look|Title=Look" }, diagram.Element("Nodes").Elements().Skip(2).Take(2).Select(n => (string)n.Attribute("Text") + "|" + (string)n.Attribute("ToolTip")));
            TaskProperties p = task.Properties;
            Assert.Equal(("Nightly", (short)1, "2", "5", true, (short)2), (p.Description, p.RepeatType, p.RepeatTimes, p.RepeatInterval, p.IsNotifyEMail, p.PriorityType));
        }

        /// <summary>
        /// In the first row, option 2 with time 0:0012:30 gives Interval 0, Mins 0012 and Secs 30,
        /// and the trailing v1 becomes Var. With option 3, the 08:15:45 in the option field gives
        /// Hr, Min and Sec, and Interval and OnErr come back as booleans. The Drop Variable node's
        /// final 1 gives WindowID 1 and WindowExistance True, and Measure Image Change copies its
        /// title into ClassName.
        /// </summary>
        [Theory]
        [InlineData("1›RunTask›" + Old + "P.aatt››2,3›Fast›1›0:0012:30›››v1", "RunTaskV1", "", "Interval|Mins|Secs|Var", "0|0012|30|v1")]
        [InlineData("1›RunTask›" + Old + "P.aatt››3,08:15:45›Slow›1›1:0000:00›››", "RunTaskV1", "", "Hr|Min|Sec|Interval|OnErr", "08|15|45|True|True")]
        [InlineData("2›Command›Set Speed Command›7", "MWCCommand", "SetSpeedV1", "Speed", "7")]
        [InlineData("2›Command›HTML Dialog Control Command›Dlg›obj", "MWCCommand", "HTMLControlV1", "Title|HTMLControlObj", "Dlg|obj")]
        [InlineData("2›Command›Drop Variable Command›Notepad›››››››1", "MWCCommand", "DropVariableV1", "Title|WindowID|WindowExistance", "Notepad|1|True")]
        [InlineData("2›Command›Measure Image Change Command›Calc", "Measure", "MeasureImageChangeV1", "ClassName|Title", "Calc|Calc")]
        public void NodeKindBecomesItsCommand(string toolTip, string group, string name, string parameters, string values)
        {
            var (task, diagram) = Migrate(Node("1", toolTip));

            ICommand command = task.Commands[0];
            Assert.Equal(group + "/" + name, command.Group + "/" + command.Name);
            // Values are turned to strings with the invariant culture so that numbers and booleans
            // compare as text.
            Assert.Equal(values, string.Join("|", parameters.Split('|').Select(n => Convert.ToString(command.GetParameter(n), CultureInfo.InvariantCulture))));
            XElement node = diagram.Element("Nodes").Element("ShapeNode");
            Assert.Equal(command.CommandID, (string)node.Attribute("Id"));
            // In these rows, RunTask nodes become rectangles and command nodes decisions.
            Assert.Equal(group == "RunTaskV1" ? "Rectangle" : "Decision", (string)node.Attribute("Shape"));
            Assert.Equal(group == "RunTaskV1" ? "HTMLEXIT" : "XML", task.Commands[1].Group);
        }

        [Fact]
        public void StartEndAndOtherNodesAreRestyledOrKept()
        {
            // Kind 9 is unknown: that node keeps its position as a plain Rectangle with no text
            // and adds no command. The start node moves from -8,70 to 2,20 and the end node from
            // 175,353 to 50,100, both as Terminators, with Start text and the START trait on the
            // first.
            var (task, diagram) = Migrate(Node("1", "0›Terminator", -8, 70) + Node("2", "9›Other", 1, 2) + Node("3", "4›End", 175, 353));

            Assert.Equal(new[] { "HTMLEXIT" }, task.Commands.Select(c => c.Group));
            Assert.Equal(new[] { "0|2|20|Terminator|Start|START", "2|1|2|Rectangle||", "3|50|100|Terminator|End|" },
                diagram.Element("Nodes").Elements().Select(n => string.Join("|", new[] { "Id", "X", "Y", "Shape", "Text" }.Select(a => (string)n.Attribute(a)))
                    + "|" + (string)n.Elements("Trait").FirstOrDefault(t => (string)t.Attribute("Key") == WorkflowC.SHAPE_NODE_TYPE_KEY)?.Attribute("Value")));
        }

        [Fact]
        public void LinkTextsGiveLinkKeys()
        {
            // This creates five links between the same two nodes, one per text: T and the unknown
            // Q give TRUE_KEY, Y gives IF_TRUE_KEY, and F and N give IF_FALSE_KEY.
            string links = string.Concat(new[] { "T", "F", "Y", "N", "Q" }.Select(t => Link("1", "2", t)));
            var (_, diagram) = Migrate(Node("1", "0›Terminator") + Node("2", "4›End"), links);

            Assert.Equal(new[] { "TRUE_KEY", "IF_FALSE_KEY", "IF_TRUE_KEY", "IF_FALSE_KEY", "TRUE_KEY" }, diagram.Element("Links").Elements().Select(Key));
        }

        [Theory]
        [InlineData("P.aatp", @"\Tasks\P.aam")]
        [InlineData("P.txt", null)]
        public void RunTaskExtensionDecidesTask(string file, string task)
        {
            // The .aatp extension becomes .aam under NewRoot, and .txt leaves Task null, yet Times
            // and the next command still migrate.
            var (migrated, _) = Migrate(Node("1", "1›RunTask›" + Old + file + "››1,3›Normal›0›1:0000:00›››") + Node("2", "2›Command›Wait Command›5"));

            Assert.Equal(task == null ? null : fixture.NewRoot + task, migrated.Commands[0].GetParameter("Task"));
            Assert.Equal("3", migrated.Commands[0].GetParameter("Times"));
            Assert.Equal("WaitV1", migrated.Commands[1].Name);
        }

        [Fact]
        public void FirstMatchingDateTimeRowGivesSchedule()
        {
            // Rows are picked by their first field, so the Other.hs row is skipped and only the
            // first Flow.hs row, B, counts; C is ignored.
            var (task, _) = Migrate(Node("1", "0›Terminator"), "", "Other.hs,,,A\nFlow.hs,,,B,3,5,6,,5,,,,,0,1,,,0,,0,,,,2\nFlow.hs,,,C,1,7,,,5,,,,,0,1,,,0,,0,,,,2");

            Assert.Equal(("B", (short)3, "6"), (task.Properties.Description, task.Properties.RepeatType, task.Properties.RepeatTimes));
        }

        [Fact]
        public void MissingSourceReturnsError()
        {
            string dest = Path.Combine(fixture.NewFolder("wf"), "Flow.awf");

            // With no file at the source path, an error string comes back and no destination is
            // written.
            Assert.NotEqual("", new Migration().MigrateWorkflow(dest + ".xml", dest));
            Assert.False(File.Exists(dest));
        }

        /// <summary>A node that cannot be read stops the migration: its error is returned and no half-converted task is saved.</summary>
        [Fact]
        public void UnreadableNodeReturnsErrorAndSavesNothing()
        {
            string folder = fixture.NewFolder("wf"), src = Path.Combine(folder, "Flow.xml"), dest = Path.Combine(folder, "Flow.awf");
            File.WriteAllText(src, "<Diagram><Nodes>" + Node("1", "Broken") + Node("2", "2›Command›Wait Command›5") + "</Nodes><Links /></Diagram>");

            Assert.NotEqual("", new Migration().MigrateWorkflow(src, dest));
            Assert.False(File.Exists(dest));
        }

        /// <summary>
        /// Writes the diagram as NewRoot/x/Flow.xml (and datetime.dat under the old root), migrates
        /// it to Flow.awf beside it and returns the reopened task and its HTMLEXIT diagram.
        /// </summary>
        private (ITask, XElement) Migrate(string nodes, string links = "", string dateTime = null)
        {
            // Six hex characters of a new GUID name the folder, and the same name is reused for
            // the Common Files folder under OldBase, which ties the schedule file to this diagram.
            string name = "wf" + Guid.NewGuid().ToString("N").Substring(0, 6), folder = Path.Combine(fixture.NewRoot, name);
            Directory.CreateDirectory(folder);
            string src = Path.Combine(folder, "Flow.xml"), dest = Path.Combine(folder, "Flow.awf");
            File.WriteAllText(src, "<Diagram><Nodes>" + nodes + "</Nodes><Links>" + links + "</Links></Diagram>");
            if (dateTime != null)
            {
                string old = Directory.CreateDirectory(Path.Combine(fixture.OldBase, "Action Automation", "Common Files", name)).FullName;
                File.WriteAllText(Path.Combine(old, "datetime.dat"), dateTime);
            }
            Assert.Equal("", new Migration().MigrateWorkflow(src, dest));
            ITask task = new Task(dest, "", TaskTypes.Workflow, TaskOpenModes.InMemory);
            // The diagram XML is read from the XMLDATA parameter of the task's last command.
            return (task, XElement.Parse((string)task.Commands.Last().GetParameter(CommonConstants.XMLDATA)));
        }

        /// <summary>
        /// Serialises one ShapeNode that sits at 175,210 unless a position is given, always 105 by
        /// 35 in size.
        /// </summary>
        private static string Node(string id, string toolTip, float x = 175, float y = 210)
        {
            return new XElement("ShapeNode", new XAttribute("Id", id), new XAttribute("X", x), new XAttribute("Y", y),
                new XAttribute("Width", 105), new XAttribute("Height", 35), new XAttribute("ToolTip", toolTip)).ToString();
        }

        private static string Link(string origin, string destination, string text)
        {
            return new XElement("DiagramLink", new XAttribute("Origin", origin), new XAttribute("Destination", destination), new XAttribute("Text", text)).ToString();
        }

        private static string Key(XElement link)
        {
            // Single fails the test if a link has no link-text trait or more than one.
            return (string)link.Elements("Trait").Single(t => (string)t.Attribute("Key") == WorkflowC.LINK_TEXT_KEY).Attribute("Value");
        }
    }
}
