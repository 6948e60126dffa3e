// Stand-in for the diagramming component's WinForms view (MindFusion.Diagramming.WinForms): holds a Diagram, draws nothing.
using System.Windows.Forms;

namespace MindFusion.Diagramming.WinForms
{
    public class PrintPreviewOptions
    {
        public bool DisplayPrintDialog { get; set; }
    }

    public class DiagramView : Control
    {
        public Diagram Diagram { get; set; }
        public Cursor DrawLinkCursor { get; set; }
        public MouseButtonActions MiddleButtonActions { get; set; }
        public MouseButtonActions RightButtonActions { get; set; }
        public PrintPreviewOptions PreviewOptions { get; } = new PrintPreviewOptions();
        public bool InplaceEditAcceptOnEnter { get; set; }

        /// <summary>
        /// Loads the file into the Diagram this view was given (a new one if it has none).
        /// </summary>
        public void LoadFromXml(string path)
        {
            if (Diagram == null)
            {
                Diagram = new Diagram();
            }
            Diagram.LoadFromXml(path);
        }

        /// <summary>
        /// There is no in-place editor, so there is nothing to commit.
        /// </summary>
        public void EndEdit(bool accept)
        {
        }
    }
}
