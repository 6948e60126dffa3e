/*
 * Holds the string given when the attribute is applied; GetValue and ToString both return it
 * unchanged, null included.
 */
using System;

namespace WebRecorderAttributes
{
    [global::System.Xml.Serialization.XmlRootAttribute("WebRecorder", IsNullable = false)]
    internal class StringValueAttribute : Attribute
    {
        private string value;
        public StringValueAttribute(String value)
        {
            this.value = value;
        }
        public String GetValue()
        {
            return value;
        }
        public override string ToString()
        {
            return value;
        }
    }
}
