// Stand-in for the product's core library: visual log files (TA.Core.CommonFiles.VisualLog).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace TA.Core.CommonFiles.VisualLog
{
    /// <summary>
    /// A visual log: one image per line, saved as XML with JPEG images.
    /// </summary>
    public class VisualLogFile
    {
        public VisualLogFile()
        {
        }

        /// <summary>
        /// Reads a file written by Save.
        /// </summary>
        public VisualLogFile(string path)
        {
            foreach (XElement e in CommonFileXml.Load(path).Elements("Log"))
            {
                VisualLog log = new VisualLog(this);
                CommonFileXml.Get(e, log);
                XElement img = e.Element("Image");
                log.VisualImage = img == null ? null : CommonFileXml.TextImage(img.Value);
                Logs.Add(log);
            }
        }

        public List<VisualLog> Logs { get; } = new List<VisualLog>();

        public void Save(string path)
        {
            XElement root = new XElement("VisualLogFile");
            foreach (VisualLog log in Logs)
            {
                XElement e = CommonFileXml.Put(new XElement("Log"), log);
                if (log.VisualImage != null)
                {
                    e.Add(new XElement("Image", CommonFileXml.ImageText(log.VisualImage, ImageFormat.Jpeg)));
                }
                root.Add(e);
            }
            CommonFileXml.Save(root, path);
        }

        /// <summary>
        /// Nothing is held open; kept for the callers.
        /// </summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// One line of a visual log.
    /// </summary>
    public class VisualLog
    {
        private readonly VisualLogFile owner;
        private Image image;

        public VisualLog(VisualLogFile owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The line's image; a copy is kept, since callers dispose the source stream.
        /// </summary>
        public Image VisualImage
        {
            get { return image; }
            set { image = value == null ? null : new Bitmap(value); }
        }

        public string LineNumber { get; set; }
    }
}
