using System;

namespace TA.TaskMigration
{
    /// <summary>
    /// Holds EnumLabels, the label attribute of enum members.
    /// </summary>
    public class LocalizedDescriptionAttribute : Attribute
    {
        [AttributeUsage(AttributeTargets.Field)]
        public class EnumLabels : Attribute
        {
            private string label;

            public EnumLabels(string label)
            {
                this.label = label;
            }

            /// <summary>
            /// The label on the member, or the member name when it has none. arg is unused.
            /// </summary>
            public static string GetLabel(Enum value, object arg)
            {
                EnumLabels labels = (EnumLabels)Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(EnumLabels));
                return labels == null ? value.ToString() : labels.label;
            }
        }
    }
}
