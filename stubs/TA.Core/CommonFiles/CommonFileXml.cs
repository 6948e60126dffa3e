// Stand-in for the product's core library: the stand-in's own plain XML form for its file classes (TA.Core.CommonFiles).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace TA.Core.CommonFiles
{
    /// <summary>
    /// Reads and writes the stand-in's XML, for the task model and the file classes alike: each public
    /// string, primitive (IntPtr included) or enum property with a getter and a setter is one attribute;
    /// string lists are "I" elements; images are base64 text.
    /// </summary>
    public static class CommonFileXml
    {
        /// <summary>
        /// Writes the simple properties of obj as attributes of e and returns e.
        /// </summary>
        public static XElement Put(XElement e, object obj)
        {
            foreach (PropertyInfo p in obj.GetType().GetProperties())
            {
                if (p.CanRead && p.CanWrite && IsSimple(p.PropertyType) && p.GetValue(obj) != null)
                {
                    e.SetAttributeValue(p.Name, ToText(p.GetValue(obj)));
                }
            }
            return e;
        }

        /// <summary>
        /// Sets the simple properties of obj from the attributes of e.
        /// </summary>
        public static void Get(XElement e, object obj)
        {
            foreach (PropertyInfo p in obj.GetType().GetProperties())
            {
                XAttribute a = e == null ? null : e.Attribute(p.Name);
                if (a != null && p.CanWrite && IsSimple(p.PropertyType))
                {
                    p.SetValue(obj, ToValue(a.Value, p.PropertyType));
                }
            }
        }

        /// <summary>
        /// Reads every child element named tag into a new item made by make, added to list.
        /// </summary>
        public static void GetAll<T>(XElement parent, string tag, List<T> list, Func<T> make)
        {
            foreach (XElement e in parent.Elements(tag))
            {
                T item = make();
                Get(e, item);
                list.Add(item);
            }
        }

        /// <summary>
        /// Writes a string map as child elements tag with attributes n (name) and v (value, left out when null).
        /// </summary>
        public static void PutMap(XElement e, string tag, Dictionary<string, string> map)
        {
            foreach (KeyValuePair<string, string> kv in map)
            {
                e.Add(new XElement(tag, new XAttribute("n", kv.Key), kv.Value == null ? null : new XAttribute("v", kv.Value)));
            }
        }

        /// <summary>
        /// Reads a map written by PutMap.
        /// </summary>
        public static void GetMap(XElement e, string tag, Dictionary<string, string> map)
        {
            foreach (XElement x in e.Elements(tag))
            {
                map.Add((string)x.Attribute("n"), (string)x.Attribute("v"));
            }
        }

        /// <summary>
        /// An image as base64 text in the given format.
        /// </summary>
        public static string ImageText(Image img, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, format);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// An image read back from ImageText's result, copied so it needs no open stream.
        /// </summary>
        public static Image TextImage(string text)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(text)))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Saves root to path. Characters XML 1.0 forbids are written as character references.
        /// </summary>
        public static void Save(XElement root, string path)
        {
            using (XmlWriter w = XmlWriter.Create(File.Create(path), new XmlWriterSettings { Indent = true, CheckCharacters = false, CloseOutput = true }))
            {
                root.Save(w);
            }
        }

        /// <summary>
        /// Loads the root element of a file written by Save.
        /// </summary>
        public static XElement Load(string path)
        {
            using (XmlReader r = XmlReader.Create(File.OpenRead(path), new XmlReaderSettings { CheckCharacters = false, CloseInput = true }))
            {
                return XElement.Load(r);
            }
        }

        /// <summary>
        /// A simple value as invariant text; an IntPtr as its number.
        /// </summary>
        public static string ToText(object v) => v is IntPtr h ? h.ToInt64().ToString(CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);

        /// <summary>
        /// Text written by ToText read back as type t.
        /// </summary>
        public static object ToValue(string s, Type t) => t.IsEnum ? Enum.Parse(t, s) : t == typeof(IntPtr) ? new IntPtr(long.Parse(s, CultureInfo.InvariantCulture)) : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);

        /// <summary>
        /// The child elements of e's child name; none when either is missing.
        /// </summary>
        public static IEnumerable<XElement> Children(XElement e, string name) => e.Element(name)?.Elements() ?? Enumerable.Empty<XElement>();

        /// <summary>
        /// One string of a list; a null string has no V attribute.
        /// </summary>
        public static XElement Item(string s) => new XElement("I", s == null ? null : new XAttribute("V", s));

        /// <summary>
        /// The strings written by Item under e.
        /// </summary>
        public static List<string> Items(XElement e) => e.Elements("I").Select(i => (string)i.Attribute("V")).ToList();

        private static bool IsSimple(Type t)
        {
            return t == typeof(string) || t.IsPrimitive || t.IsEnum;
        }
    }
}
