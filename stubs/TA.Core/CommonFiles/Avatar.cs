// Stand-in for the product's core library: avatar files, avatars and their object trees (TA.Core.CommonFiles.Avatar).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Linq;
using TA.Core.Shared.Enums;

namespace TA.Core.CommonFiles.Avatar
{
    /// <summary>
    /// A file of avatars, saved as XML. A file opened on or saved to "Master.uob" counts as the
    /// open global file until Close.
    /// </summary>
    public class AvatarFile
    {
        private static readonly List<AvatarFile> openGlobal = new List<AvatarFile>();

        /// <summary>
        /// Creates an empty file; set FilePath before Save.
        /// </summary>
        public AvatarFile()
        {
        }

        /// <summary>
        /// Opens an existing file.
        /// </summary>
        public AvatarFile(string path)
        {
            FilePath = path;
            LoadXml(CommonFileXml.Load(path));
            Track();
        }

        public string FilePath { get; set; }
        public List<Avatar> Avatars { get; } = new List<Avatar>();

        /// <summary>
        /// True while a global file (see the class comment) is open.
        /// </summary>
        internal static bool IsGlobalOpen
        {
            get { return openGlobal.Count > 0; }
        }

        /// <summary>
        /// Writes the file to FilePath. A file without a path (a task's local avatar, stored in the
        /// task file by its owner) writes nothing.
        /// </summary>
        public void Save()
        {
            if (!string.IsNullOrEmpty(FilePath))
            {
                CommonFileXml.Save(ToXml(), FilePath);
                Track();
            }
        }

        public void Close()
        {
            openGlobal.Remove(this);
        }

        internal XElement ToXml()
        {
            XElement e = new XElement("AvatarFile");
            foreach (Avatar a in Avatars)
            {
                e.Add(a.ToXml());
            }
            return e;
        }

        internal void LoadXml(XElement element)
        {
            Avatars.Clear();
            foreach (XElement x in element.Elements("Avatar"))
            {
                Avatar a = new Avatar(this);
                a.LoadXml(x);
                Avatars.Add(a);
            }
        }

        private void Track()
        {
            string name = FilePath.Substring(FilePath.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            if (name.Equals("Master.uob", StringComparison.OrdinalIgnoreCase) && !openGlobal.Contains(this))
            {
                openGlobal.Add(this);
            }
        }
    }

    /// <summary>
    /// One recorded window: its window data, image and object tree.
    /// </summary>
    public class Avatar
    {
        private readonly AvatarFile owner;
        private Image image;

        public enum AvatarTypes { Local, Global }

        public Avatar(AvatarFile owner)
        {
            this.owner = owner;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string UpdateID { get; set; }
        public string Platform { get; set; }
        public string WindowTitle { get; set; }
        public string WindowClass { get; set; }
        public string ApplicationPath { get; set; }

        /// <summary>
        /// A technology name (the callers use AAOABTechnologyType member names).
        /// </summary>
        public string Technology { get; set; }

        public AvatarTypes Type { get; set; }
        public int WindowLeft { get; set; }
        public int WindowTop { get; set; }
        public int WindowWidth { get; set; }
        public int WindowHeight { get; set; }
        public WindowStates WindowState { get; set; }
        public IntPtr WindowHandle { get; set; }

        /// <summary>
        /// The window image; a copy is kept, saved as PNG.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value == null ? null : new Bitmap(value); }
        }

        public ObjectNode RootNode { get; set; }

        internal XElement ToXml()
        {
            XElement e = CommonFileXml.Put(new XElement("Avatar"), this);
            if (image != null)
            {
                e.Add(new XElement("Image", CommonFileXml.ImageText(image, ImageFormat.Png)));
            }
            if (RootNode != null)
            {
                e.Add(RootNode.ToXml());
            }
            return e;
        }

        internal void LoadXml(XElement e)
        {
            CommonFileXml.Get(e, this);
            XElement img = e.Element("Image");
            image = img == null ? null : CommonFileXml.TextImage(img.Value);
            XElement node = e.Element("Node");
            RootNode = node == null ? null : ObjectNode.FromXml(node);
        }
    }

    /// <summary>
    /// One object in an avatar's tree. A missing attribute name throws KeyNotFoundException, as
    /// the callers always use the value they read.
    /// </summary>
    public class ObjectNode
    {
        public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
        public List<ObjectNode> ChildObjects { get; } = new List<ObjectNode>();

        /// <summary>
        /// Extra named properties; Add throws ArgumentException on a duplicate name.
        /// </summary>
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        internal XElement ToXml()
        {
            XElement e = new XElement("Node");
            CommonFileXml.PutMap(e, "A", Attributes);
            CommonFileXml.PutMap(e, "P", Properties);
            foreach (ObjectNode child in ChildObjects)
            {
                e.Add(child.ToXml());
            }
            return e;
        }

        internal static ObjectNode FromXml(XElement e)
        {
            ObjectNode node = new ObjectNode();
            CommonFileXml.GetMap(e, "A", node.Attributes);
            CommonFileXml.GetMap(e, "P", node.Properties);
            foreach (XElement child in e.Elements("Node"))
            {
                node.ChildObjects.Add(FromXml(child));
            }
            return node;
        }
    }
}
