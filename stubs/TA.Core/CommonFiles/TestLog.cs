// Stand-in for the product's core library: test log files (TA.Core.CommonFiles.TestLog).
using System.Collections.Generic;
using System.Xml.Linq;

namespace TA.Core.CommonFiles.TestLog
{
    /// <summary>
    /// A test log: summary properties and one entry per step, saved as XML.
    /// </summary>
    public class TestLogFile
    {
        public TestLogFile()
        {
        }

        /// <summary>
        /// Reads a file written by Save.
        /// </summary>
        public TestLogFile(string path)
        {
            XElement root = CommonFileXml.Load(path);
            CommonFileXml.Get(root.Element("Properties"), Properties);
            foreach (XElement e in root.Elements("Log"))
            {
                TestLog log = new TestLog(this);
                CommonFileXml.Get(e, log);
                CommonFileXml.GetAll(e, "ObjectProperty", log.ObjectProperty, () => new ObjectProperty(this));
                Logs.Add(log);
            }
        }

        public TestLogProperties Properties { get; } = new TestLogProperties();
        public List<TestLog> Logs { get; } = new List<TestLog>();

        public void Save(string path)
        {
            XElement root = new XElement("TestLogFile", CommonFileXml.Put(new XElement("Properties"), Properties));
            foreach (TestLog log in Logs)
            {
                XElement e = CommonFileXml.Put(new XElement("Log"), log);
                foreach (ObjectProperty p in log.ObjectProperty)
                {
                    e.Add(CommonFileXml.Put(new XElement("ObjectProperty"), p));
                }
                root.Add(e);
            }
            CommonFileXml.Save(root, path);
        }

        /// <summary>
        /// Nothing is held open; kept for the callers.
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// Summary values of a test log.
    /// </summary>
    public class TestLogProperties
    {
        public string Status { get; set; }
        public string CPTotal { get; set; }
        public string CPPassed { get; set; }
        public string CPFailed { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }

    /// <summary>
    /// One step of a test run.
    /// </summary>
    public class TestLog
    {
        private readonly TestLogFile owner;

        public TestLog(TestLogFile owner)
        {
            this.owner = owner;
        }

        public string EventData { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Error { get; set; }
        public string Line { get; set; }
        public string RecordedImage { get; set; }
        public string TestRunImage { get; set; }
        public string Status { get; set; }
        public string CommandName { get; set; }
        public string GroupName { get; set; }

        /// <summary>
        /// The object properties checked by this step.
        /// </summary>
        public List<ObjectProperty> ObjectProperty { get; } = new List<ObjectProperty>();
    }

    /// <summary>
    /// One checked object property: expected and actual value.
    /// </summary>
    public class ObjectProperty
    {
        private readonly TestLogFile owner;

        public ObjectProperty(TestLogFile owner)
        {
            this.owner = owner;
        }

        public string Name { get; set; }
        public string ExpectedValue { get; set; }
        public string Value { get; set; }
    }
}
