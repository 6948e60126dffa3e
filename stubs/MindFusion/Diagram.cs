// Stand-in for the diagramming component's model (MindFusion.Diagramming): nodes, links and a plain XML load/save.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Brush = MindFusion.Drawing.Brush;
using ImageAlign = MindFusion.Drawing.ImageAlign;
using Pen = MindFusion.Drawing.Pen;

namespace MindFusion.Diagramming
{
    public enum LinkStyle { Polyline, Cascading }

    public enum LinkTextStyle { Follow, Rotate }

    public enum Orientation { Auto, Horizontal, Vertical }

    public enum ShadowsStyle { OneLevel }

    public enum SaveToStringFormat { BaseXml }

    public enum MouseButtonActions { Scroll, RubberBand }

    /// <summary>
    /// A node outline or link head. Id is the name written to XML; DisplayName is free text.
    /// </summary>
    public class Shape
    {
        public Shape(string id)
        {
            Id = id;
            DisplayName = id;
        }

        public string Id { get; }
        public string DisplayName { get; set; }
    }

    public static class Shapes
    {
        public static readonly Shape Terminator = new Shape("Terminator");
        public static readonly Shape Rectangle = new Shape("Rectangle");
        public static readonly Shape Decision = new Shape("Decision");
        public static readonly Shape BeginLoop = new Shape("BeginLoop");
        public static readonly Shape EndLoop = new Shape("EndLoop");

        /// <summary>
        /// The shared instance with this name; an unknown name gets a shape of its own.
        /// </summary>
        internal static Shape FromId(string id)
        {
            foreach (Shape shape in new[] { Terminator, Rectangle, Decision, BeginLoop, EndLoop })
            {
                if (shape.Id == id)
                {
                    return shape;
                }
            }
            return new Shape(id);
        }
    }

    public static class ArrowHeads
    {
        public static readonly Shape Triangle = new Shape("Triangle");
    }

    /// <summary>
    /// Key/value store of an item; a missing key reads as null.
    /// </summary>
    public class LayoutTraits
    {
        internal readonly Dictionary<object, object> Values = new Dictionary<object, object>();

        public object this[object key]
        {
            get { return Values.TryGetValue(key, out object value) ? value : null; }
            set { Values[key] = value; }
        }
    }

    public class NodeConstraints
    {
        public float MaxHeight { get; set; }
        public float MinHeight { get; set; }
        public float MaxWidth { get; set; }
        public float MinWidth { get; set; }
    }

    public abstract class DiagramItem
    {
        public object Tag { get; set; }
        public object Id { get; set; }
        public string ToolTip { get; set; } = "";
        public LayoutTraits LayoutTraits { get; } = new LayoutTraits();
        public Pen Pen { get; set; } = new Pen();
        public Brush Brush { get; set; }
        public Font Font { get; set; }
        public float ShadowOffsetX { get; set; }
        public float ShadowOffsetY { get; set; }
    }

    public abstract class DiagramNode : DiagramItem
    {
        public RectangleF Bounds { get; set; }
        public NodeConstraints Constraints { get; } = new NodeConstraints();
        public bool Obstacle { get; set; }
        public bool AllowIncomingLinks { get; set; } = true;
        public bool AllowOutgoingLinks { get; set; } = true;
        public List<DiagramLink> IncomingLinks { get; } = new List<DiagramLink>();
        public List<DiagramLink> OutgoingLinks { get; } = new List<DiagramLink>();
    }

    public class ShapeNode : DiagramNode
    {
        public string Text { get; set; } = "";
        public Shape Shape { get; set; } = Shapes.Rectangle;
        public Color TextColor { get; set; } = Color.Black;
        public Image Image { get; set; }
        public ImageAlign ImageAlign { get; set; }
        public bool Transparent { get; set; }
    }

    public class DiagramLink : DiagramItem
    {
        private DiagramNode destination;

        public DiagramLink(DiagramNode origin, DiagramNode destination)
        {
            Origin = origin;
            origin?.OutgoingLinks.Add(this);
            Destination = destination;
            SegmentCount = 1;
        }

        public DiagramNode Origin { get; private set; }

        /// <summary>
        /// Setting it moves the link to the new node's IncomingLinks.
        /// </summary>
        public DiagramNode Destination
        {
            get { return destination; }
            set
            {
                destination?.IncomingLinks.Remove(this);
                destination = value;
                destination?.IncomingLinks.Add(this);
            }
        }

        public string Text { get; set; } = "";
        public LinkStyle Style { get; set; }
        public Orientation CascadeOrientation { get; set; }
        public Shape HeadShape { get; set; }
        public float HeadShapeSize { get; set; }
        public float IntermediateShapeSize { get; set; }
        public float BaseShapeSize { get; set; }
        public bool Dynamic { get; set; }
        public bool AllowMoveStart { get; set; }
        public bool AllowMoveEnd { get; set; }
        public bool SnapToNodeBorder { get; set; }
        public bool IgnoreLayout { get; set; }
        public LinkTextStyle TextStyle { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public List<PointF> ControlPoints { get; } = new List<PointF>();

        /// <summary>
        /// Number of segments; the control point list is resized to one more than this.
        /// </summary>
        public int SegmentCount
        {
            get { return ControlPoints.Count - 1; }
            set
            {
                while (ControlPoints.Count > value + 1)
                {
                    ControlPoints.RemoveAt(ControlPoints.Count - 1);
                }
                while (ControlPoints.Count < value + 1)
                {
                    ControlPoints.Add(PointF.Empty);
                }
            }
        }

        /// <summary>
        /// The body is empty, so ControlPoints keep whatever was put in them. In MindFusion,
        /// UpdateFromPoints recomputes the link's geometry from those points.
        /// </summary>
        public void UpdateFromPoints()
        {
        }

        internal void Detach()
        {
            Origin?.OutgoingLinks.Remove(this);
            Destination = null;
        }
    }

    public class NodeCollection : Collection<DiagramNode>
    {
    }

    /// <summary>
    /// Removing a link also takes it off its nodes' link lists.
    /// </summary>
    public class LinkCollection : Collection<DiagramLink>
    {
        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }
    }

    public class LinkEventArgs : EventArgs
    {
        public DiagramLink Link { get; set; }
    }

    public class LinkValidationEventArgs : EventArgs
    {
        public DiagramNode Origin { get; set; }
        public bool Cancel { get; set; }
    }

    public delegate void LinkEventHandler(object sender, LinkEventArgs e);

    public delegate void LinkValidationEventHandler(object sender, LinkValidationEventArgs e);

    /// <summary>
    /// Creates items and adds them to its diagram.
    /// </summary>
    public class Factory
    {
        private readonly Diagram diagram;

        internal Factory(Diagram diagram)
        {
            this.diagram = diagram;
        }

        public ShapeNode CreateShapeNode(RectangleF bounds, Shape shape)
        {
            ShapeNode node = new ShapeNode { Bounds = bounds, Shape = shape };
            diagram.Nodes.Add(node);
            return node;
        }

        public DiagramLink CreateDiagramLink(DiagramNode origin, DiagramNode destination)
        {
            DiagramLink link = new DiagramLink(origin, destination);
            diagram.Links.Add(link);
            return link;
        }
    }

    /// <summary>
    /// The diagram model. Tag is never touched by the diagram itself; the link events are never raised.
    /// </summary>
    public class Diagram
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public Diagram()
        {
            Factory = new Factory(this);
        }

#pragma warning disable 67
        public event LinkValidationEventHandler LinkCreating;
        public event LinkEventHandler LinkCreated;
#pragma warning restore 67

        public object Tag { get; set; }
        public NodeCollection Nodes { get; } = new NodeCollection();
        public LinkCollection Links { get; } = new LinkCollection();
        public Factory Factory { get; }
        public RectangleF Bounds { get; set; }
        public GraphicsUnit MeasureUnit { get; set; }
        public Font Font { get; set; }
        public ShadowsStyle ShadowsStyle { get; set; }
        public float ShadowOffsetX { get; set; }
        public float ShadowOffsetY { get; set; }
        public bool DynamicLinks { get; set; }
        public float AdjustmentHandlesSize { get; set; }
        public ImageAlign BackgroundImageAlign { get; set; }
        public LinkStyle LinkStyle { get; set; }
        public Shape LinkHeadShape { get; set; }
        public float LinkHeadShapeSize { get; set; }
        public float LinkIntermediateShapeSize { get; set; }
        public float RoundedLinksRadius { get; set; }
        public LinkTextStyle LinkTextStyle { get; set; }
        public Orientation LinkCascadeOrientation { get; set; }
        public bool LinksSnapToBorders { get; set; }
        public bool AllowLinksRepeat { get; set; }
        public bool AllowUnconnectedLinks { get; set; }
        public bool AutoHighlightRows { get; set; }
        public bool ValidityChecks { get; set; }
        public Brush BackBrush { get; set; }
        public Brush LinkBrush { get; set; }

        /// <summary>
        /// Removes every node and link.
        /// </summary>
        public void ClearAll()
        {
            Links.Clear();
            Nodes.Clear();
        }

        /// <summary>
        /// First node whose Id has the same text as id, or null.
        /// </summary>
        public DiagramNode FindNodeById(object id)
        {
            return Nodes.FirstOrDefault(n => n.Id != null && id != null && n.Id.ToString() == id.ToString());
        }

        /// <summary>
        /// Grows Bounds so every node fits, with the given margin around them.
        /// </summary>
        public void ResizeToFitItems(float margin)
        {
            // The union starts from the current Bounds, so this method can only enlarge the area.
            // MindFusion's ResizeToFitItems fits the area to the items and can also make it
            // smaller.
            RectangleF r = Bounds;
            foreach (DiagramNode node in Nodes)
            {
                r = RectangleF.Union(r, RectangleF.Inflate(node.Bounds, margin, margin));
            }
            Bounds = r;
        }

        /// <summary>
        /// Replaces the content with the file written in this model's XML (see SaveToString).
        /// Links name their nodes by Id; an unknown Id leaves that end null.
        /// </summary>
        public void LoadFromXml(string path)
        {
            XElement root = XDocument.Load(path).Root;
            ClearAll();
            foreach (XElement e in root.Elements("Nodes").Elements("ShapeNode"))
            {
                ShapeNode node = new ShapeNode
                {
                    Id = (string)e.Attribute("Id"),
                    Bounds = new RectangleF(Num(e, "X"), Num(e, "Y"), Num(e, "Width"), Num(e, "Height")),
                    Text = (string)e.Attribute("Text") ?? "",
                    ToolTip = (string)e.Attribute("ToolTip") ?? "",
                };
                if (e.Attribute("Shape") != null)
                {
                    node.Shape = Shapes.FromId((string)e.Attribute("Shape"));
                }
                ReadTraits(e, node);
                Nodes.Add(node);
            }
            foreach (XElement e in root.Elements("Links").Elements("DiagramLink"))
            {
                DiagramLink link = new DiagramLink(FindNodeById((string)e.Attribute("Origin")), FindNodeById((string)e.Attribute("Destination")));
                link.Text = (string)e.Attribute("Text") ?? "";
                ReadTraits(e, link);
                Links.Add(link);
            }
        }

        /// <summary>
        /// Writes nodes and links in the format LoadFromXml reads; indent chooses indented output.
        /// </summary>
        public string SaveToString(SaveToStringFormat format, bool indent)
        {
            // The format argument is ignored here. Only ids, bounds, shape ids, texts, tooltips
            // and layout traits are written. Pens, brushes, fonts and the other appearance
            // settings are dropped, unlike MindFusion's own save, which keeps them.
            XElement nodes = new XElement("Nodes"), links = new XElement("Links");
            foreach (ShapeNode node in Nodes.OfType<ShapeNode>())
            {
                XElement e = new XElement("ShapeNode");
                if (node.Id != null)
                {
                    e.SetAttributeValue("Id", node.Id.ToString());
                }
                e.SetAttributeValue("X", node.Bounds.X.ToString("R", Inv));
                e.SetAttributeValue("Y", node.Bounds.Y.ToString("R", Inv));
                e.SetAttributeValue("Width", node.Bounds.Width.ToString("R", Inv));
                e.SetAttributeValue("Height", node.Bounds.Height.ToString("R", Inv));
                e.SetAttributeValue("Shape", node.Shape?.Id);
                e.SetAttributeValue("Text", node.Text ?? "");
                e.SetAttributeValue("ToolTip", node.ToolTip ?? "");
                WriteTraits(e, node);
                nodes.Add(e);
            }
            foreach (DiagramLink link in Links)
            {
                XElement e = new XElement("DiagramLink");
                e.SetAttributeValue("Origin", link.Origin?.Id?.ToString());
                e.SetAttributeValue("Destination", link.Destination?.Id?.ToString());
                e.SetAttributeValue("Text", link.Text ?? "");
                WriteTraits(e, link);
                links.Add(e);
            }
            return new XElement("Diagram", nodes, links).ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting);
        }

        private static float Num(XElement e, string name)
        {
            return float.Parse((string)e.Attribute(name) ?? "0", Inv);
        }

        /// <summary>
        /// Traits are child elements: Trait Key, Type ("int" or "string") and Value.
        /// </summary>
        private static void ReadTraits(XElement e, DiagramItem item)
        {
            foreach (XElement t in e.Elements("Trait"))
            {
                string value = (string)t.Attribute("Value");
                item.LayoutTraits[(string)t.Attribute("Key")] = (string)t.Attribute("Type") == "int" ? int.Parse(value, Inv) : (object)value;
            }
        }

        private static void WriteTraits(XElement e, DiagramItem item)
        {
            foreach (KeyValuePair<object, object> pair in item.LayoutTraits.Values.Where(p => p.Value != null))
            {
                e.Add(new XElement("Trait", new XAttribute("Key", pair.Key.ToString()),
                    new XAttribute("Type", pair.Value is int ? "int" : "string"),
                    new XAttribute("Value", Convert.ToString(pair.Value, Inv))));
            }
        }
    }
}
