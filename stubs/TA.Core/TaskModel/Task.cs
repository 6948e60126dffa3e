// Stand-in for the product's core library: tasks, their properties and the task file (TA.Core.TaskModel).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using TA.Core.CommonFiles;
using TA.Core.CommonFiles.Avatar;
using TA.Core.Shared.Enums;
using TA.Core.TaskModel.CommandModel;
using TA.Core.TaskModel.VariableModel;
using TA.Core.TaskModel.WindowModel;

namespace TA.Core.TaskModel
{
    /// <summary>
    /// A task: commands, variables, windows, properties and its local avatar.
    /// </summary>
    public interface ITask
    {
        List<ICommand> Commands { get; }
        VariableCollection Variables { get; }
        WindowCollection Windows { get; }
        TaskProperties Properties { get; }
        AvatarFile LocalAvatar { get; }
        string FilePath { get; }
        TaskTypes TaskType { get; set; }
        string Save(string path, string password, bool editTime, bool playTime);
        string Save(string path);
        string SaveProperties();
        void Close();
    }

    /// <summary>
    /// Task stored as XML: root "Task" (Type, optional Password hash) holding Properties, Variables, Windows, LocalAvatar and Commands.
    /// </summary>
    public class Task : ITask
    {
        /// <summary>
        /// Creates an empty general task.
        /// </summary>
        public Task() => this.Properties.Created = DateTime.Now.ToString("G");

        /// <summary>
        /// Opens a task file. MatchRunSuite requires a file written by RunSuite.Save.
        /// </summary>
        public Task(string path, string password, TaskTypes taskType, TaskOpenModes openMode)
        {
            XElement root = XDocument.Load(path).Root;
            this.TaskType = (TaskTypes)Enum.Parse(typeof(TaskTypes), (string)root.Attribute("Type"));
            if (taskType == TaskTypes.MatchRunSuite && this.TaskType != TaskTypes.RunSuite)
            {
                throw new InvalidDataException("Not a run suite file: " + path);
            }
            string hash = (string)root.Attribute("Password");
            if (!string.IsNullOrEmpty(hash) && hash != Hash(password))
            {
                throw new UnauthorizedAccessException("Wrong password for " + path);
            }
            CommonFileXml.Get(root.Element("Properties"), this.Properties);
            foreach (XElement v in CommonFileXml.Children(root, "Variables"))
            {
                this.Variables.Add(Variable.FromXml(this, v));
            }
            this.Windows.LoadXml(root.Element("Windows"));
            XElement avatar = root.Element("LocalAvatar")?.Elements().FirstOrDefault();
            if (avatar != null)
            {
                this.LocalAvatar.LoadXml(avatar);
            }
            this.Commands.AddRange(CommonFileXml.Children(root, "Commands").Select(c => Command.FromXml(this, c)));
            this.FilePath = path;
        }

        /// <summary>
        /// Opens a task file without a password.
        /// </summary>
        public Task(string path, TaskTypes taskType) : this(path, string.Empty, taskType, TaskOpenModes.InMemory)
        {
        }

        public List<ICommand> Commands { get; } = new List<ICommand>();
        public VariableCollection Variables { get; } = new VariableCollection();
        public WindowCollection Windows { get; } = new WindowCollection();
        public TaskProperties Properties { get; } = new TaskProperties();
        public AvatarFile LocalAvatar { get; } = new AvatarFile();
        public string FilePath { get; private set; }
        public TaskTypes TaskType { get; set; }

        /// <summary>
        /// Writes the whole task to path. Returns "" on success, the error text otherwise.
        /// </summary>
        public string Save(string path, string password, bool editTime, bool playTime)
        {
            try
            {
                new XElement("Task", new XAttribute("Type", this.TaskType),
                    string.IsNullOrEmpty(password) ? null : new XAttribute("Password", Hash(password)),
                    new XAttribute("EditTime", editTime), new XAttribute("PlayTime", playTime),
                    CommonFileXml.Put(new XElement("Properties"), this.Properties),
                    new XElement("Variables", this.Variables.Select(v => v.ToXml())),
                    this.Windows.ToXml(),
                    new XElement("LocalAvatar", this.LocalAvatar.ToXml()),
                    new XElement("Commands", this.Commands.Select(c => ((Command)c).ToXml()))).Save(path);
                this.FilePath = path;
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes the whole task to path without a password.
        /// </summary>
        public string Save(string path) => this.Save(path, string.Empty, false, false);

        /// <summary>
        /// Rewrites the properties in the opened file and keeps the rest of it.
        /// </summary>
        public string SaveProperties()
        {
            try
            {
                XDocument doc = XDocument.Load(this.FilePath);
                doc.Root.Element("Properties")?.Remove();
                doc.Root.AddFirst(CommonFileXml.Put(new XElement("Properties"), this.Properties));
                doc.Save(this.FilePath);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The file is read whole when opened, so nothing stays open.
        /// </summary>
        public void Close()
        {
        }

        private static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
            }
        }
    }

    /// <summary>
    /// Task properties; every member is saved with the task.
    /// </summary>
    public class TaskProperties
    {
        public string Created { get; internal set; }
        public string Description { get; set; }
        public string Email { get; set; }
        public string HotKey { get; set; }
        public string LastRunTime { get; set; }
        public string RepeatInterval { get; set; }
        public string RepeatTimes { get; set; }
        public string RunDuration { get; set; }
        public string Schedule { get; set; }
        public string Status { get; set; }
        public bool IsBlockKeystroke { get; set; }
        public bool IsCapsLockOn { get; set; }
        public bool IsNotifyEMail { get; set; }
        public bool IsNumLockOn { get; set; }
        public bool IsRepeatOnError { get; set; }
        public bool IsRunWithSimilerWindows { get; set; }
        public bool IsStealthMode { get; set; }
        public short PlayModeType { get; set; }
        public short PriorityType { get; set; }
        public short RepeatType { get; set; }
        public short ReplaySpeedType { get; set; }
        public short TotalClicks { get; set; }
        public short TotalKeystrokes { get; set; }
        public short TotalMouseClicks { get; set; }
    }
}
