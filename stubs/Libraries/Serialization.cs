// Stand-in for the product's serialization library: ControlSerializer.
namespace Serialization
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Turns objects into XML text.
    /// </summary>
    public class ControlSerializer
    {
        /// <summary>
        /// Serializes obj as type with XmlSerializer; a null obj gives the nil root element.
        /// </summary>
        public static string Serialize(object obj, Type type)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(type).Serialize(writer, obj);
                return writer.ToString();
            }
        }
    }
}
