using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace MigrationHost
{
    /// <summary>
    /// Plays the host's part: creates the class registered as "TATaskMigration" and makes the calls of a
    /// calls file, late-bound by name through its COM interface, printing each result.
    /// A line is the method name and its arguments, separated by tabs; an array argument takes its
    /// items separated by '|'. A character that a line cannot hold, such as a line break, is written as
    /// its XML character reference (&amp;#10;). Blank lines and lines starting with '#' are skipped.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: MigrationHost <calls file>");
                return 2;
            }

            // There is no COM registry here: look the ProgId up in the library, as the registry would.
            Type type = Assembly.Load("TATaskMigration").GetTypes().First(t =>
                t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == "TATaskMigration"));
            object migration = Activator.CreateInstance(type);
            Type comInterface = type.GetInterfaces().First(i =>
                i.GetCustomAttributes(typeof(InterfaceTypeAttribute), false).Any());

            foreach (string line in File.ReadAllLines(args[0]))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }

                string[] fields = line.Split('\t');
                string[] values = fields.Skip(1).Select(f => Regex.Replace(f, "&#([0-9]+);", m => ((char)int.Parse(m.Groups[1].Value)).ToString())).ToArray();
                MethodInfo method = comInterface.GetMethods().FirstOrDefault(m =>
                    string.Equals(m.Name, fields[0], StringComparison.OrdinalIgnoreCase)
                    && values.Length <= m.GetParameters().Length
                    && values.Length >= m.GetParameters().Count(p => !p.IsOptional));
                if (method == null)
                {
                    Console.WriteLine(fields[0] + " !! no such method for " + values.Length + " arguments");
                    continue;
                }

                try
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    object[] arguments = parameters.Select((p, i) => i < values.Length ? Convert(values[i], p.ParameterType) : p.DefaultValue).ToArray();
                    object result = method.Invoke(migration, arguments);
                    Console.WriteLine(method.ReturnType == typeof(void) ? method.Name : method.Name + " -> " + Show(result));
                }
                catch (TargetInvocationException ex)
                {
                    Console.WriteLine(method.Name + " !! " + ex.InnerException.GetType().Name + ": " + ex.InnerException.Message);
                }
                catch (FormatException ex)
                {
                    Console.WriteLine(method.Name + " !! " + ex.Message);
                }
            }

            return 0;
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string[]))
            {
                return value.Length == 0 ? new string[0] : value.Split('|');
            }

            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string Show(object result)
        {
            return result == null ? "null" : result is string ? "\"" + result + "\"" : result.ToString();
        }
    }
}
