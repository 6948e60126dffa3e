// Stand-in for the product's core library: task variables (TA.Core.TaskModel.VariableModel).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TA.Core.CommonFiles;

namespace TA.Core.TaskModel.VariableModel
{
    /// <summary>
    /// What every variable exposes.
    /// </summary>
    public interface IVariable
    {
        string Name { get; }
        Variable.Types Type { get; }
    }

    /// <summary>
    /// A task variable: a value, a random generator or a list, with its data source fields.
    /// </summary>
    public class Variable : IVariable
    {
        private object value;
        public enum ValueTypes { Value, Text, Number, Date, Boolean, Random, List, Array, Clipboard, ExcelFile, Database, File, CSV }
        public enum RandomTypes { Text, Number, AlphaNumeric, Date, Time }
        public enum ExcelCSVOptions { Sheet, Column, Cell }
        public enum ArrayOptions { Sheet }
        public enum Types { ValueVariable, RandomVariable, ArrayVariable }

        /// <summary>
        /// A value variable.
        /// </summary>
        public Variable(ITask task, string name, ValueTypes valueType, string value) : this(task, name, Types.ValueVariable, valueType) => this.value = value;

        /// <summary>
        /// A random variable.
        /// </summary>
        public Variable(ITask task, string name, RandomTypes randomType, int textLength, int from, int to) : this(task, name, Types.RandomVariable, ValueTypes.Random)
        {
            this.RandomType = randomType;
            this.TextLength = textLength;
            this.From = from;
            this.To = to;
        }

        /// <summary>
        /// A list (array) variable.
        /// </summary>
        public Variable(ITask task, string name, bool makeRandom, ValueTypes valueType, ArrayOptions arrayOption) : this(task, name, Types.ArrayVariable, valueType)
        {
            this.MakeRandom = makeRandom;
            this.ArrayOption = arrayOption;
            this.value = new List<string>();
        }

        private Variable(ITask task, string name, Types type, ValueTypes valueType)
        {
            this.ParentTask = task;
            this.Name = name;
            this.Type = type;
            this.ValueType = valueType;
        }

        public ITask ParentTask { get; }
        public string Name { get; private set; }
        public Types Type { get; private set; }
        public ValueTypes ValueType { get; private set; }
        public RandomTypes RandomType { get; private set; }
        public int TextLength { get; private set; }
        public int From { get; private set; }
        public int To { get; private set; }
        public bool MakeRandom { get; private set; }
        public ArrayOptions ArrayOption { get; private set; }
        public ExcelCSVOptions ExcelCsvOption { get; set; }
        public string FilePath { get; set; }
        public string ColumnName { get; set; }
        public string RowName { get; set; }
        public string FromCell { get; set; }
        public string ToCell { get; set; }
        public string ConnString { get; set; }
        public string SqlQuery { get; set; }

        /// <summary>
        /// A string, or a list of strings (stored as a copy).
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set { this.value = value is List<string> list ? new List<string>(list) : value; }
        }

        internal XElement ToXml()
        {
            XElement e = CommonFileXml.Put(new XElement("Variable"), this);
            if (this.value is List<string> list)
            {
                e.Add(new XAttribute("List", true), list.Select(CommonFileXml.Item));
            }
            else if (this.value != null)
            {
                e.Add(new XAttribute("Value", CommonFileXml.ToText(this.value)));
            }
            return e;
        }

        internal static Variable FromXml(ITask task, XElement e)
        {
            var v = new Variable(task, null, 0, 0);
            CommonFileXml.Get(e, v);
            v.value = e.Attribute("List") != null ? CommonFileXml.Items(e) : (object)(string)e.Attribute("Value");
            return v;
        }
    }

    /// <summary>
    /// The task's variables, looked up by exact name.
    /// </summary>
    public class VariableCollection : IEnumerable<Variable>
    {
        private readonly List<Variable> items = new List<Variable>();

        /// <summary>
        /// The variable of that name, or null.
        /// </summary>
        public Variable this[string name] => this.items.Find(v => v.Name == name);
        public int Count => this.items.Count;
        public void Add(Variable variable) => this.items.Add(variable);
        public bool Remove(Variable variable) => this.items.Remove(variable);
        public IEnumerator<Variable> GetEnumerator() => this.items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
