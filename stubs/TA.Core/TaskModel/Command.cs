// Stand-in for the product's core library: commands and their parameters (TA.Core.TaskModel.CommandModel and .ParameterModel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TA.Core.CommonFiles;
using TA.Core.TaskModel.CommandModel.ParameterModel;

namespace TA.Core.TaskModel.CommandModel
{
    /// <summary>
    /// A task command: group, name, id, disabled flag and named parameters in the order first set.
    /// </summary>
    public interface ICommand
    {
        string Group { get; set; }
        string Name { get; set; }
        string CommandID { get; set; }
        string Caption { get; }
        string EventData { get; }
        bool IsDisabled { get; set; }
        bool IsModified { get; }
        bool AllowSnap { get; }
        ITask ParentTask { get; }
        IEnumerable<IParameter> Parameters { get; }
        string SetParameter(string name, object value);
        object GetParameter(string name);
        object GetParameter(string name, bool asImage);
        void InitializeParameters();
        string Validate();
    }

    /// <summary>
    /// Command kept in memory and saved as a "Command" element of the task file.
    /// </summary>
    public class Command : ICommand
    {
        private const string ImageIndicator = "ImageIndicator";
        private readonly List<CommandParameter> parameters = new List<CommandParameter>();

        /// <summary>
        /// Creates a command of the given group and name.
        /// </summary>
        public Command(ITask task, string group, string name)
        {
            this.ParentTask = task;
            this.Group = group;
            this.Name = name;
        }

        public string Group { get; set; }
        public string Name { get; set; }
        public string CommandID { get; set; }

        /// <summary>
        /// The name followed by the values of the plain parameters.
        /// </summary>
        public string Caption => (this.Name + " " + string.Join(", ", this.PlainValues().Select(p => p.Value))).Trim();

        /// <summary>
        /// The EventData parameter where the command sets one, else "name=value" of each plain parameter.
        /// </summary>
        public string EventData => this.GetParameter("EventData")?.ToString() ?? string.Join("; ", this.PlainValues().Select(p => p.Key + "=" + p.Value));

        public bool IsDisabled { get; set; }
        public bool IsModified { get; private set; }

        /// <summary>
        /// True when the command carries an ImageIndicator.
        /// </summary>
        public bool AllowSnap => this.parameters.Any(p => p.Name == ImageIndicator);
        public ITask ParentTask { get; }
        public IEnumerable<IParameter> Parameters => this.parameters;

        /// <summary>
        /// Sets or overwrites a parameter. Images, lists and arrays are copied. Returns "" or an error text.
        /// </summary>
        public string SetParameter(string name, object value)
        {
            if (string.IsNullOrEmpty(name) || !(value == null || value is Image || value is string[,] || value is List<string> || value is IConvertible))
            {
                return "Cannot set parameter '" + name + "' to a " + value?.GetType() + ".";
            }
            string file = value is Image && name == ImageIndicator ? Path.DirectorySeparatorChar + "Img" + Guid.NewGuid().ToString("N") + ".jpg" : null;
            value = value is Image image ? new Bitmap(image) : value is string[,] array ? array.Clone() : value is List<string> list ? new List<string>(list) : value;
            this.Put(new CommandParameter(name, new ParameterValue(value, file)));
            this.IsModified = true;
            return string.Empty;
        }

        /// <summary>
        /// The value; for "ImageIndicator" the image file name.
        /// </summary>
        public object GetParameter(string name) => this.GetParameter(name, false);

        /// <summary>
        /// With asImage true an image parameter returns the Image itself.
        /// </summary>
        public object GetParameter(string name, bool asImage)
        {
            ParameterValue v = this.parameters.Find(p => p.Name == name)?.BaseValue;
            return v == null ? null : (asImage || v.FileName == null) ? v.Value : v.FileName;
        }

        /// <summary>
        /// Removes all parameters.
        /// </summary>
        public void InitializeParameters() => this.parameters.Clear();

        /// <summary>
        /// "" when the command has a group or a name, an error text otherwise.
        /// </summary>
        public string Validate() => string.IsNullOrEmpty(this.Group) && string.IsNullOrEmpty(this.Name) ? "The command has neither group nor name." : string.Empty;

        internal XElement ToXml()
        {
            return new XElement("Command",
                this.Group == null ? null : new XAttribute("Group", this.Group),
                this.Name == null ? null : new XAttribute("Name", this.Name),
                this.CommandID == null ? null : new XAttribute("ID", this.CommandID),
                new XAttribute("Disabled", this.IsDisabled),
                this.parameters.Select(p => p.ToXml()));
        }

        internal static Command FromXml(ITask task, XElement e)
        {
            var c = new Command(task, (string)e.Attribute("Group"), (string)e.Attribute("Name"))
            {
                CommandID = (string)e.Attribute("ID"),
                IsDisabled = (bool)e.Attribute("Disabled"),
            };
            foreach (XElement p in e.Elements("Param"))
            {
                c.Put(CommandParameter.FromXml(p));
            }
            return c;
        }

        /// <summary>
        /// Name and saved text of each parameter holding a non-empty text, number or flag.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> PlainValues() => this.parameters.Where(p => p.BaseValue.Value is IConvertible)
            .Select(p => new KeyValuePair<string, string>(p.Name, CommonFileXml.ToText(p.BaseValue.Value))).Where(p => p.Value != string.Empty);

        private void Put(CommandParameter parameter)
        {
            int i = this.parameters.FindIndex(p => p.Name == parameter.Name);
            if (i < 0)
            {
                this.parameters.Add(parameter);
            }
            else
            {
                this.parameters[i] = parameter;
            }
        }
    }
}

namespace TA.Core.TaskModel.CommandModel.ParameterModel
{
    /// <summary>
    /// A named command parameter.
    /// </summary>
    public interface IParameter
    {
        string Name { get; }
        ParameterValue BaseValue { get; }
    }

    /// <summary>
    /// A parameter value and its type. An ImageIndicator image also has a file name and reports System.String.
    /// </summary>
    public class ParameterValue
    {
        internal ParameterValue(object value, string fileName)
        {
            this.Value = value;
            this.FileName = fileName;
            this.Type = value == null ? typeof(object) : fileName != null ? typeof(string) : value is Image ? typeof(Image) : value.GetType();
        }

        public Type Type { get; }
        public object Value { get; }
        public string FileName { get; }
    }

    internal class CommandParameter : IParameter
    {
        internal CommandParameter(string name, ParameterValue value)
        {
            this.Name = name;
            this.BaseValue = value;
        }

        public string Name { get; }
        public ParameterValue BaseValue { get; }

        /// <summary>
        /// "Param" element: Name, kind T (null, image, array, list, enum or a type name) and the value.
        /// </summary>
        internal XElement ToXml()
        {
            object v = this.BaseValue.Value;
            return new XElement("Param", new XAttribute("Name", this.Name),
                new XAttribute("T", v == null ? "null" : v is Image ? "image" : v is string[,] ? "array" : v is List<string> ? "list" : v is Enum ? "enum" : v.GetType().FullName),
                v is Enum ? new XAttribute("Type", v.GetType().AssemblyQualifiedName) : null,
                this.BaseValue.FileName == null ? null : new XAttribute("File", this.BaseValue.FileName),
                v is string[,] a ? new object[] { new XAttribute("Rows", a.GetLength(0)), new XAttribute("Cols", a.GetLength(1)), a.Cast<string>().Select(CommonFileXml.Item) } : null,
                v is List<string> l ? l.Select(CommonFileXml.Item) : null,
                v is Image i ? new XAttribute("V", CommonFileXml.ImageText(i, ImageFormat.Png)) : v != null && !(v is string[,] || v is List<string>) ? new XAttribute("V", CommonFileXml.ToText(v)) : null);
        }

        internal static CommandParameter FromXml(XElement e)
        {
            string kind = (string)e.Attribute("T"), text = (string)e.Attribute("V");
            object value = kind == "null" ? null : kind == "image" ? CommonFileXml.TextImage(text) : kind == "array" ? ReadArray(e) : kind == "list" ? CommonFileXml.Items(e)
                : kind == "enum" ? Enum.Parse(Type.GetType((string)e.Attribute("Type"), true), text) : CommonFileXml.ToValue(text, Type.GetType(kind, true));
            return new CommandParameter((string)e.Attribute("Name"), new ParameterValue(value, (string)e.Attribute("File")));
        }

        private static object ReadArray(XElement e)
        {
            int cols = (int)e.Attribute("Cols");
            var array = new string[(int)e.Attribute("Rows"), cols];
            List<string> items = CommonFileXml.Items(e);
            for (int i = 0; i < items.Count; i++)
            {
                array[i / cols, i % cols] = items[i];
            }
            return array;
        }
    }
}
