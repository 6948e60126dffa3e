// Stand-in for the product's core library: report definition files (TA.Core.CommonFiles.Report).
using System.Collections.Generic;
using System.Xml.Linq;

namespace TA.Core.CommonFiles.Report
{
    /// <summary>
    /// A report definition: file properties and its report entries, saved as XML.
    /// </summary>
    public class ReportFile
    {
        public ReportFile()
        {
        }

        /// <summary>
        /// Reads a file written by Save.
        /// </summary>
        public ReportFile(string path)
        {
            XElement root = CommonFileXml.Load(path);
            CommonFileXml.Get(root.Element("Properties"), Properties);
            CommonFileXml.GetAll(root, "Report", Logs, () => new Report(this));
        }

        public ReportProperties Properties { get; } = new ReportProperties();
        public List<Report> Logs { get; } = new List<Report>();

        public void Save(string path)
        {
            XElement root = new XElement("ReportFile", CommonFileXml.Put(new XElement("Properties"), Properties));
            foreach (Report r in Logs)
            {
                root.Add(CommonFileXml.Put(new XElement("Report"), r));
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
    /// File properties of a report definition. IsNotifyEmail is "1" or "0".
    /// </summary>
    public class ReportProperties
    {
        public string Created { get; set; }
        public string LastRunTime { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public string IsNotifyEmail { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// One report: what it lists, for whom, and for which dates.
    /// </summary>
    public class Report
    {
        private readonly ReportFile owner;

        /// <summary>
        /// Order fixed: callers cast an array index to it.
        /// </summary>
        public enum ReportTypes { TaskActivity = 0, TaskErrors, TaskEvents, Task, Workflow, Security, LoginLog }

        /// <summary>
        /// The option codes of old report files are not known; these numbers are the stand-in's choice.
        /// </summary>
        public enum OptionTypes { MachineName = 0, Task = 1, WhoAll = 2 }

        public Report(ReportFile owner)
        {
            this.owner = owner;
        }

        public ReportTypes ReportType { get; set; }
        public OptionTypes OptionType { get; set; }
        public string OptionVal { get; set; }
        public bool RunEntriesIncluded { get; set; }
        public bool CreateEntriesIncluded { get; set; }
        public bool ModifyEntriesIncluded { get; set; }
        public bool DeleteEntriesIncluded { get; set; }
        public string DateOption { get; set; }
        public string DateOptionText { get; set; }
        public string StartRangeDate { get; set; }
        public string EndRangeDate { get; set; }
    }
}
