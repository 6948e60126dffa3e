// Stand-in for the product's core library: run suites (TA.Core.CommonFiles.RunSuite), saved in the task file format.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel;

namespace TA.Core.CommonFiles.RunSuite
{
    /// <summary>
    /// One test of a run suite.
    /// </summary>
    public class TestInfo
    {
        public TestInfo(string testFilePath, string settings, bool enabled)
        {
            this.TestFilePath = testFilePath;
            this.Settings = settings;
            this.Enabled = enabled;
        }

        public string TestFilePath { get; }
        public string Settings { get; }
        public bool Enabled { get; internal set; }
    }

    /// <summary>
    /// A list of tests; saved as a "Task" file of type RunSuite with a "Suite" element, so Task(path, ...) opens it.
    /// </summary>
    public class RunSuite
    {
        private readonly List<TestInfo> tests = new List<TestInfo>();

        /// <summary>
        /// Creates an empty suite.
        /// </summary>
        public RunSuite() => this.Properties.Created = DateTime.Now.ToString("G");

        /// <summary>
        /// Opens a saved suite.
        /// </summary>
        public RunSuite(string path)
        {
            XElement root = XDocument.Load(path).Root, suite = root.Element("Suite");
            CommonFileXml.Get(root.Element("Properties"), this.Properties);
            CommonFileXml.Get(suite, this);
            this.tests.AddRange(suite.Elements("Test").Select(t => new TestInfo((string)t.Attribute("Path"), (string)t.Attribute("Settings"), (bool)t.Attribute("Enabled"))));
        }

        public TaskProperties Properties { get; } = new TaskProperties();
        public TaskTypes TaskType => TaskTypes.RunSuite;
        public string DomainName { get; set; }
        public string ProjectName { get; set; }
        public string TestSet { get; set; }

        /// <summary>
        /// The tests in order; null while there are none.
        /// </summary>
        public TestInfo[] TestFiles => this.tests.Count == 0 ? null : this.tests.ToArray();
        public void AddTestEntry(TestInfo test) => this.tests.Add(test);
        public void UpdateTestEntry(TestInfo test, int index) => this.tests[index] = test;
        public void ChangeStatus(int index, bool enabled) => this.tests[index].Enabled = enabled;

        /// <summary>
        /// Writes the suite to path. Returns "" on success, the error text otherwise.
        /// </summary>
        public string Save(string path)
        {
            try
            {
                new XElement("Task", new XAttribute("Type", this.TaskType), CommonFileXml.Put(new XElement("Properties"), this.Properties),
                    CommonFileXml.Put(new XElement("Suite", this.tests.Select(t => new XElement("Test",
                        new XAttribute("Path", t.TestFilePath ?? string.Empty), new XAttribute("Settings", t.Settings ?? string.Empty), new XAttribute("Enabled", t.Enabled)))), this)).Save(path);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
