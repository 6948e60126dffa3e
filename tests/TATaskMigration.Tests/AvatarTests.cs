using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using TA.Core.CommonFiles.Avatar;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;
using Xunit;
using Migration = TA.TaskMigration.TATaskMigration;

namespace TATaskMigration.Tests
{
    /// <summary>Avatars migrated into Master.uob or the task's local avatar.</summary>
    [Collection("Migration")]
    public class AvatarTests
    {
        private const char DE = (char)0xDE, EA = (char)0xEA, EC = (char)0xEC, E6 = (char)0xE6, E7 = (char)0xE7;
        private readonly MigrationFixture fixture;
        private readonly string folder, image;

        public AvatarTests(MigrationFixture fixture)
        {
            this.fixture = fixture;
            folder = fixture.NewFolder("j15");
            image = Path.Combine(folder, "win.bmp");
            using (Bitmap b = new Bitmap(3, 2))
            {
                b.Save(image, ImageFormat.Bmp);
            }
        }

        [Fact]
        public void GlobalAvatarGoesIntoMasterFileAndIsFoundAfterwards()
        {
            Migration m = new Migration();
            Assert.False(m.IsavatarPresent("AV01", true));
            Assert.Equal("", m.MigrateAvatarProperty(Win("Calculator", "AV01", "global"), true));
            Assert.Equal("", m.AvatarTechnoloy(0));
            Assert.Equal("", m.MigrateAvatarNode(Root(19, "1"), "Window"));
            Assert.Equal("", m.MigrateAvatarNode(Rec(19, "7", "", "", "push button", "131", "150", "120", "40", "30", "1", "Calculator", "Calculator", "", "6", "Press", "6",
                "0002" + EC + "seven", "", E7 + "0<index-end>a" + E7 + "6<index-end>b" + E7), "Button"));
            Assert.Equal("", m.AvatarImaage(image, true));
            Assert.Equal("", m.MigrateAvatar(true));
            Assert.True(m.IsavatarPresent("AV01", true));
            Assert.False(m.IsavatarPresent("AV00", true));

            Avatar a = ReadGlobal("AV01");
            Assert.Equal(new object[] { "Calculator/Calculator/Window", "SciCalc", @"C:\calc.exe", 100, 50, 300, 200 },
                new object[] { a.Name, a.WindowClass, a.ApplicationPath, a.WindowLeft, a.WindowTop, a.WindowWidth, a.WindowHeight });
            Assert.NotNull(a.Image);
            ObjectNode c = a.RootNode.ChildObjects.Single();
            Assert.Equal(new[] { "50", "70", "170", "135", "<path-root>1<path-separator>7", "6", "Press" },
                new[] { "Left", "Top", "X", "Y", "Path", "ChildIndex", "DefaultAction" }.Select(k => c.Attributes[k]));
            Assert.Equal("seven", c.Properties["Name"]);
        }

        [Fact]
        public void NodesAreLinkedUnderRootOrUnderTheNodeNamedByTheirParentField()
        {
            Avatar a = MigrateGlobal("AV10", 0, Root(19, "1"), Node(19, "A", "~~"), Node(19, "B", "A"), Node(19, "C", "Nobody"));
            ObjectNode child = a.RootNode.ChildObjects.Single();
            Assert.Equal("A", child.Attributes["Name"]);
            Assert.Equal("B", child.ChildObjects.Single().Attributes["Name"]);
            Assert.Empty(child.ChildObjects[0].ChildObjects);
        }

        [Theory]
        [InlineData("1")]
        [InlineData("BACK")]
        [InlineData("FWD")]
        [InlineData("Desktop")]
        [InlineData("")]
        public void ANodeWithRootParentFieldStartsANewRoot(string parent)
        {
            string second = Root(19, parent).Replace("Calculator", "Second");
            Avatar a = MigrateGlobal("AV2" + parent, 0, Root(19, "1"), Node(19, "A", "~~"), second);
            Assert.Equal("Calculator/Second/Window", a.Name);
            Assert.Empty(a.RootNode.ChildObjects);
        }

        [Fact]
        public void OlderFourteenFieldRecordIsWidenedWithMouseMoveAsDefaultAction()
        {
            string old = Rec(14, "Old", "", "", "push button", "1", "110", "60", "20", "10", "1", "~~", "~~", "", E7 + "0<index-end>a" + E7 + "2<index-end>c" + E7);
            ObjectNode n = MigrateGlobal("AV30", 0, Root(19, "1"), old).RootNode.ChildObjects.Single();
            Assert.Equal(new[] { "MouseMove", "0", "<path-root>1<path-separator>3", "10", "10" },
                new[] { "DefaultAction", "ChildIndex", "Path", "Left", "Top" }.Select(k => n.Attributes[k]));
        }

        [Fact]
        public void ExtraPropertiesKeepKnownCodesUnderTheirNamesAndTheFirstOfADuplicate()
        {
            string props = string.Join(EA.ToString(), "0002" + EC + "a", "9999" + EC + "x", "0002" + EC + "dup", "0010" + EC + "srv", "17" + EC + "u");
            string rec = Node(19, "P", "~~").Split(DE).Select((f, i) => i == 16 ? props : f).Aggregate((x, y) => x + DE + y);
            ObjectNode n = MigrateGlobal("AV40", 0, Root(19, "1"), rec).RootNode.ChildObjects.Single();
            Assert.Equal(new[] { "Name=a", "Server  =srv", "UserDefined=u" }, n.Properties.Select(p => p.Key + "=" + p.Value).OrderBy(s => s));
        }

        [Theory]
        [InlineData(0, "MicrosoftActiveAccessibility", "", "<path-root>1", "3")]
        [InlineData(1, "QtAccessibility", "QPushButton", "qtpath", "3")]
        [InlineData(2, "WebAccessibility", "", "", "4")]
        [InlineData(7, "MicrosoftActiveAccessibility", "", "<path-root>1", "3")]
        public void TechnologyDecidesTagNamePathAndChildIndex(int tech, string name, string tag, string path, string childIndex)
        {
            string rec = Rec(20, "T", "", "", "push button", "1", "110", "60", "20", "10", "1", "~~", "~~", "", "", "", "3", "", "",
                E7 + "0<index-end>q" + E7 + E6 + "QPushButton", "\u0010a\u000Fb\u000Fqtpath\u000Fd");
            Avatar a = MigrateGlobal("AV5" + tech, tech, Root(20, "1"), rec);
            ObjectNode n = a.RootNode.ChildObjects.Single();
            Assert.Equal(new[] { name, tag, path, childIndex }, new[] { a.Technology, n.Attributes["htmlTagName"], n.Attributes["Path"], n.Attributes["ChildIndex"] });
        }

        [Fact]
        public void MissingImageReturnsItsErrorAndAddsNothing()
        {
            Migration m = new Migration();
            m.MigrateAvatarProperty(Win("Calculator", "AV60", "global"), true);
            m.MigrateAvatarNode(Root(19, "1"), "Window");
            Assert.Contains("missing.bmp", m.AvatarImaage(Path.Combine(folder, "missing.bmp"), true));
            Assert.Equal("", m.MigrateAvatar(true));
            Assert.False(new Migration().IsavatarPresent("AV60", true));
        }

        [Fact]
        public void LocalAvatarTakesAMatchingTaskWindowAndIsSavedWithTheTask()
        {
            string path = Path.Combine(folder, "Local", "Local.amc");
            Migration m = new Migration();
            m.CreateTask();
            m.AddWindow("Calculator", "TaskCls", "/bin/calc", 7, 8, 70, 80, "Normalized");
            Assert.Equal("", m.MigrateAvatarProperty(Win("CALCULATOR", "LV01", "local"), false));
            m.MigrateAvatarNode(Root(19, "1"), "Window");
            Assert.Equal("", m.AvatarImaage(image, false));
            Assert.Equal("", m.MigrateAvatar(false));
            Assert.False(m.IsavatarPresent("LV01", false));
            Assert.Equal("", m.SaveTask(path, "", true, true));

            Avatar a = new Task(path, "", TaskTypes.General, TaskOpenModes.InMemory).LocalAvatar.Avatars.Single();
            Assert.Equal(new object[] { "LV01", "CALCULATOR", Avatar.AvatarTypes.Local, "TaskCls", 7, 70 },
                new object[] { a.ID, a.Name, a.Type, a.WindowClass, a.WindowLeft, a.WindowWidth });
            Assert.Equal("Calculator", a.RootNode.Attributes["Name"]);
        }

        private Avatar MigrateGlobal(string id, int tech, params string[] nodes)
        {
            Migration m = new Migration();
            Assert.Equal("", m.MigrateAvatarProperty(Win("Calculator", id, "global"), true));
            m.AvatarTechnoloy(tech);
            foreach (string n in nodes)
            {
                Assert.Equal("", m.MigrateAvatarNode(n, "Role"));
            }
            Assert.Equal("", m.AvatarImaage(image, true));
            Assert.Equal("", m.MigrateAvatar(true));
            return ReadGlobal(id);
        }

        private Avatar ReadGlobal(string id)
        {
            AvatarFile f = new AvatarFile(Path.Combine(fixture.NewRoot, "Work", "Master.uob"));
            f.Close();
            return f.Avatars.Single(a => a.ID == id);
        }

        /// <summary>A window record at 100,50, 300x200, class SciCalc.</summary>
        private static string Win(string title, string id, string type) =>
            Rec(8, title, id, "", type, "100", "50", "", string.Join(((char)0xE0).ToString(), "", "Normalized", "SciCalc", "", "", "300", "200", "", @"C:\calc.exe"));

        private static string Root(int n, string parent) => Rec(n, "Calculator", "", "window", "window", "0", "100", "50", "300", "200", "1", parent, parent, "", "0");

        private static string Node(int n, string name, string parent) => Rec(n, name, "", "", "push button", "1", "110", "60", "20", "10", "1", parent, parent, "", "1");

        /// <summary>n fields separated by 0xDE, the first ones given.</summary>
        private static string Rec(int n, params string[] fields) =>
            string.Join(DE.ToString(), fields.Concat(Enumerable.Repeat("", n - fields.Length)));
    }
}
