// Stand-in for the product's core library: system variables (TA.Core.SystemVariables) and UI strings (TA.Core.Misc).
using System.Collections.Generic;
using System.Linq;

namespace TA.Core.SystemVariables
{
    /// <summary>
    /// A built-in variable name.
    /// </summary>
    public class SystemVariable
    {
        public SystemVariable(string name) => this.Name = name;
        public string Name { get; }
    }

    /// <summary>
    /// A named group of system variables.
    /// </summary>
    public class Category
    {
        public Category(string name, params string[] variables)
        {
            this.Name = name;
            this.Variables = variables.Select(v => new SystemVariable(v)).ToList();
        }

        public string Name { get; }
        public IList<SystemVariable> Variables { get; }
    }

    /// <summary>
    /// The system variable categories.
    /// </summary>
    public static class Manager
    {
        public static IList<Category> Categories { get; } = new List<Category>
        {
            new Category("Date and time", "Date", "Time", "Day", "Month", "Year"),
            new Category("System", "Clipboard", "MachineName", "UserName"),
        };
    }
}

namespace TA.Core.Misc
{
    /// <summary>
    /// Names and values used by keystroke commands.
    /// </summary>
    public static class ApplicationLanguageResources
    {
        public static string Keystrokeenable => "Encrypt";
        public static string Enableencrpt => "True";
        public static string Disableencrpt => "False";
        public static string KeystrokesCommand => "Keystrokes";
    }
}
