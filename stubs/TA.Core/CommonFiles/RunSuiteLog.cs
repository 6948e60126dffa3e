// Stand-in for the product's core library: run-suite log files (TA.Core.CommonFiles.RunSuiteLog).
using System.Collections.Generic;
using System.Xml.Linq;

namespace TA.Core.CommonFiles.RunSuiteLog
{
    /// <summary>
    /// A run-suite log: summary properties and one entry per test, saved as XML.
    /// </summary>
    public class RunSuiteLogFile
    {
        public RunSuiteLogFile()
        {
        }

        /// <summary>
        /// Reads a file written by Save.
        /// </summary>
        public RunSuiteLogFile(string path)
        {
            XElement root = CommonFileXml.Load(path);
            CommonFileXml.Get(root.Element("Properties"), Properties);
            CommonFileXml.GetAll(root, "Log", Logs, () => new RunSuiteLog(this));
        }

        public RunSuiteLogProperties Properties { get; } = new RunSuiteLogProperties();
        public List<RunSuiteLog> Logs { get; } = new List<RunSuiteLog>();

        public void Save(string path)
        {
            XElement root = new XElement("RunSuiteLogFile", CommonFileXml.Put(new XElement("Properties"), Properties));
            foreach (RunSuiteLog log in Logs)
            {
                root.Add(CommonFileXml.Put(new XElement("Log"), log));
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
    /// Summary values of a run-suite log.
    /// </summary>
    public class RunSuiteLogProperties
    {
        public string Title { get; set; }
        public string RunSuiteName { get; set; }
        public string Start { get; set; }
        public string Stop { get; set; }
        public string Status { get; set; }
        public string Disabled { get; set; }
        public string NotRun { get; set; }
        public string Passed { get; set; }
        public string Failed { get; set; }
        public string FailedDueToCheckpoint { get; set; }
        public string Total { get; set; }
    }

    /// <summary>
    /// One test run of the suite.
    /// </summary>
    public class RunSuiteLog
    {
        private readonly RunSuiteLogFile owner;

        public RunSuiteLog(RunSuiteLogFile owner)
        {
            this.owner = owner;
        }

        public string Path { get; set; }
        public string Status { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Name { get; set; }
    }
}
