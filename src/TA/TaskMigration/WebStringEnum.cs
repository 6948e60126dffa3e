/*
 * Maps an enum value to the text of the StringValueAttribute on its declared member, or null when
 * there is none.
 */
using System;
using WebRecorderAttributes;

namespace TA.TaskMigration
{
    public static class WebStringEnum
    {
        public static string GetStringValue(Enum value)
        {
            String output = null;
            Type type = value.GetType();
            // Combined flags and undefined numbers have no matching field name, so they return
            // null; a null argument throws at GetType.
            var fieldInfo = type.GetField(value.ToString());
            if (fieldInfo == null)
            {
                return output;
            }
            StringValueAttribute[] attribs = fieldInfo.GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];
            if (attribs != null && attribs.Length > 0)
            {
                output = attribs[0].GetValue();
            }
            return output;
        }
    }
} 
