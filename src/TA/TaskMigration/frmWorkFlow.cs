/*
 * Turns a legacy workflow diagram, read from XML into a MindFusion diagram, into a workflow task
 * with one command per converted node, and lays the flowchart out again top to bottom.
 * LoadWorkflowFromXml is the entry point. It creates a blank task, loads the diagram and restyles
 * every node and link by its legacy kind, building the matching commands along the way. It then
 * embeds the converted diagram XML in an exit command, copies task properties from a datetime.dat
 * file and saves the task. Layout is done by RelayoutNode, a recursive walk that uses per-node
 * depth levels kept in LayoutTraits and subtree widths from the drift helpers. The int counter
 * held in diagram.Tag supplies those depth levels and must be an int before any node is converted
 * or inserted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TA.Core.TaskModel;
using TA.Core.Shared.Enums;
using MindFusion.Diagramming.WinForms;
using MindFusion.Diagramming;
using TA.Core.TaskModel.CommandModel;
using TA.Core.TaskModel.WindowModel;
using System.IO;
using System.Drawing.Drawing2D;
using TA.Core.Shared.Interfaces;
using MindFusion.Diagramming.Layout;
using System.ComponentModel.Design;
using TA.Common;
using ProcessPatching;


namespace TA.TaskMigration
{
    /// <summary>
    /// Form that owns the diagram, the task under construction and the command being converted, so
    /// its methods communicate mostly through these fields rather than through parameters.
    /// </summary>
    public class frmWorkFlow : Form
    {

        #region Constants

        private const string WORKFLOW = "WF";
        private const string WF_START = "PS";
        private const string WF_END = "PE";
        private const string CONNECTOR = "CN";

        #endregion

        #region Varaibles

        /// <summary>
        /// Task that receives every command built here; InitializeTask replaces it, and
        /// LoadWorkflowFromXml returns it through its out parameter after saving.
        /// </summary>
        ITask wTask;
        /// <summary>
        /// Command currently being converted; ConfigureNodesAndLinks creates a new one per RunTask
        /// or Command node, and MakeCommand reads it and then replaces it with the migrator's
        /// result.
        /// </summary>
        ICommand wfCtrl;
        /// <summary>
        /// Path of the task file opened by the path constructor; InitializeTask also writes it and
        /// puts it into the window title.
        /// </summary>
        string filename;
        /// <summary>
        /// True when InitializeTask built a blank task, false when it loaded one from a path.
        /// </summary>
        bool isnewtask;
        /// <summary>
        /// Width 30 and height 10 in diagram units (millimetres once LoadWorkflowFromXml sets
        /// MeasureUnit); used as the size of converted Start, End and RunTask nodes, of new End and
        /// loop nodes, and as the base size of decision nodes.
        /// </summary>
        RectangleF defaultNodeSize = new RectangleF(0.0f, 0.0f, 30.0f, 10.0f),
                   driftNodeSize = new RectangleF(0.0f, 0.0f, 5.0f, 5.0f);
        Point draggedPoint = Point.Empty;
        /// <summary>
        /// Vertical gap left by RelayoutNode between a parent's bottom edge and a child's top edge;
        /// with a parent bottom of 40, the child's top lands at 66.
        /// </summary>
        float linkLength = 26f;

        #endregion

        #region Constructor

        /// <summary>
        /// Sets the application path before InitializeComponent builds the controls; the border
        /// style can only be set afterwards, because tableLayout does not exist until
        /// InitializeComponent has run.
        /// </summary>
        public frmWorkFlow()
        {
            Common.SetAASApplicationPath();
            InitializeComponent();
            this.tableLayout.BorderStyle = BorderStyle.FixedSingle;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the diagram and view exist before
        /// LoadWorkFlow uses them.
        /// </summary>
        public frmWorkFlow(string filePath)
            : this()
        {
            Common.SetAASApplicationPath();
            filename = filePath;
            LoadWorkFlow(filePath);
        }
        #endregion

        #region Method

        /// <summary>
        /// Add ExitHTML command to Workflow task to close dialog once started
        /// </summary>
        /// <param name="xmlData">workflow xml</param>
        private void AddExitHTMLCommandToTask(string xmlData)
        {
            // The exit command carries the whole diagram XML as its XMLDATA parameter, so the
            // saved task contains the converted flowchart alongside its commands.
            ICommand newExitCmd = new Command(wTask, CommonConstants.HTMLEXIT, string.Empty);
            newExitCmd.SetParameter(CommonConstants.XMLDATA, xmlData);

            this.wTask.Commands.Add(newExitCmd);
        }

        /// <summary>
        /// Order matters: the task must be built from the file before its commands can be bound,
        /// and the diagram must be loaded before nodes can be looked up by Id.
        /// </summary>
        private void LoadWorkFlow(string path)
        {
            InitializeTask(true, path);
            LoadWorkflowXML();
            LoadCommandsFromDiagram();
        }

        private void LoadWorkflowXML()
        {
            diagram.LoadFromXml(string.Empty);
        }

        /// <summary>
        /// Binds each command to its node by matching CommandID to the node Id, the same pairing
        /// that ConfigureNodesAndLinks sets up with GUIDs; commands with an empty CommandID are
        /// skipped.
        /// </summary>
        private void LoadCommandsFromDiagram()
        {
            foreach (ICommand cmd in this.wTask.Commands)
            {
                if (!string.IsNullOrEmpty(cmd.CommandID))
                {
                    ShapeNode shapeNode = (ShapeNode)diagram.FindNodeById(cmd.CommandID);
                    shapeNode.Tag = cmd;
                }
            }
        }

        /// <summary>
        /// Enter commits in-place text edits; new links get small triangular heads and a light grey
        /// fill by default.
        /// </summary>
        private void WorkFlow_Load(object sender, EventArgs e)
        {
            this.diagramView.InplaceEditAcceptOnEnter = true;
            diagram.LinkHeadShape = MindFusion.Diagramming.ArrowHeads.Triangle;
            diagram.LinkHeadShapeSize = 3;
            diagram.LinkBrush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.LightGray);
        }

        /// <summary>
        /// Ends any pending in-place edit first, so text changes are committed before nodes move.
        /// The walk starts from the first node in Nodes with depth 0, and the diagram is then
        /// resized to fit all items with a margin of 10.
        /// </summary>
        private void RelayoutAllNodes()
        {
            this.diagramView.EndEdit(true);
            RelayoutNode(diagram.Nodes[0], 0);
            diagram.ResizeToFitItems(10);
        }

        /// <summary>
        /// Same as RelayoutAllNodes, but starts the walk at the origin of the link just changed, so
        /// only that node and what follows it are repositioned.
        /// </summary>
        private void RelayoutAfterLinkInsertion(DiagramLink link)
        {
            this.diagramView.EndEdit(true);
            RelayoutNode(link.Origin, 0);
            diagram.ResizeToFitItems(10);
        }

        /// <summary>
        /// Places the children of node beneath it according to its SHAPE_NODE_TYPE_KEY trait: IF
        /// nodes spread two branches left and right around a join node, single-successor nodes put
        /// their child straight below, and FOR nodes lay out the loop body and route the back link.
        /// It then continues with the next node at the caller's depth. A node whose DEPTH_LEVEL_KEY
        /// equals the depth passed in counts as already processed and is skipped.
        /// </summary>
        private void RelayoutNode(DiagramNode node, int depth)
        {
            try
            {
                DiagramNode newNode = null;

                // Already processed node, skip it
                if (node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] != null && (int)node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] == depth)
                {
                    return;
                }

                // The node's own level takes precedence over the depth passed in. For example, an
                // IF with level 3 reached with depth 0 works at level 3, and its join node is then
                // searched for at level 3.
                int currentDepth = node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] == null ?
                            depth : (int)node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY];

                // IF case. The join node is the first node in Nodes order that carries the same
                // level as the IF, and the code treats it as the place where both branches meet.
                // Each branch that does not go straight to the join node is positioned and laid
                // out recursively.
                if (WorkflowC.IF.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
                {
                    DiagramLink leftLink = GetOutgoingLink(node, WorkflowC.IF_TRUE_KEY);
                    DiagramLink rightLink = GetOutgoingLink(node, WorkflowC.IF_FALSE_KEY);

                    newNode = GetNodeFromDepthLevel(currentDepth);

                    // Left branching
                    if (leftLink.Destination != newNode)
                    {
                        // How far the left child's subtree extends to the left of its centre; a
                        // larger value pushes the child further left so that wide nested branches
                        // do not overlap the right side.
                        float drift = GetLeftDrift(leftLink.Destination, currentDepth);

                        DiagramNode nextNode = leftLink.Destination;
                        // Worked example: an IF with Left 50 and width 30 has its centre at 65. A
                        // child of width 30 with drift 15 gets Left = 50 + 15 - 15 - 15 - 5 = 30,
                        // so its centre is 45, and its Top is the IF bottom plus 26.
                        nextNode.Bounds = new RectangleF(node.Bounds.Left + node.Bounds.Width / 2 - drift - nextNode.Bounds.Width / 2 - 5, node.Bounds.Bottom + linkLength,
                            nextNode.Bounds.Width, nextNode.Bounds.Height);

                        // Passing the IF's level means the recursive call returns at once if the
                        // child itself carries that level, which is how the join node is kept out
                        // of branch layout.
                        RelayoutNode(nextNode, currentDepth);
                    }

                    // Right branching
                    if (rightLink.Destination != newNode)
                    {
                        float drift = GetRightDrift(rightLink.Destination, currentDepth);

                        DiagramNode nextNode = rightLink.Destination;
                        // Mirror of the left case: with the same IF (Right 80) and a right drift
                        // of 15, the child's Left = 80 - 15 + 15 - 15 + 5 = 70, so its centre is
                        // 85.
                        nextNode.Bounds = new RectangleF(node.Bounds.Right - node.Bounds.Width / 2 + drift - nextNode.Bounds.Width / 2 + 5, node.Bounds.Bottom + linkLength,
                            nextNode.Bounds.Width, nextNode.Bounds.Height);

                        RelayoutNode(nextNode, currentDepth);
                    }

                    // The join node is re-centred under the IF and placed below the lower of its
                    // first two incoming origins. With origin bottoms at 80 and 95 its Top becomes
                    // 95 + 26 = 121.
                    RectangleF nb = newNode.Bounds;
                    DiagramNode secondOrigin = null, firstOrigin;
                    // With a single incoming link, secondOrigin stays null, and the ?? makes
                    // Math.Max compare firstOrigin with itself. With no incoming links, the
                    // indexer throws and the catch below ends this call.
                    if (newNode.IncomingLinks.Count >= 2)
                    {
                        firstOrigin = newNode.IncomingLinks[0].Origin;
                        secondOrigin = newNode.IncomingLinks[1].Origin;
                    }
                    else
                    {
                        firstOrigin = newNode.IncomingLinks[0].Origin;
                    }

                    newNode.Bounds = new RectangleF(node.Bounds.Left + node.Bounds.Width / 2 - nb.Width / 2,
                    Math.Max(firstOrigin.Bounds.Bottom, (secondOrigin ?? firstOrigin).Bounds.Bottom) + linkLength,
                    nb.Width, nb.Height);

                    // A branch that goes elsewhere gets an elbow route from the IF's side down to
                    // the child's top. A branch that goes straight to the join node gets a back
                    // route that runs around the side, because the join node sits directly below.
                    if (leftLink.Destination != newNode)
                    {
                        RouteIFLeftLink(leftLink);
                    }
                    else
                    {
                        RouteBackLeftLink(leftLink);
                    }

                    if (rightLink.Destination != newNode)
                    {
                        RouteIFRightLink(rightLink);
                    }
                    else
                    {
                        RouteBackRightLink(rightLink);
                    }

                    // Links entering the join node from branch ends are routed as
                    // vertical-then-horizontal joints; the link from the IF itself was already
                    // routed above and is left alone.
                    for (int i = 0; i < newNode.IncomingLinks.Count; i++)
                    {
                        if (newNode.IncomingLinks[i].Origin != node)
                        {
                            DiagramLink incomingLink = newNode.IncomingLinks[i];
                            JointLink(incomingLink);
                        }
                    }
                }
                else if (WorkflowC.WORK_FLOW.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]) || WorkflowC.FOR_NEXT.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]) || node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY] == null)
                {

                    // One child case

                    newNode = GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination;

                    // Single-successor case (WORK_FLOW, FOR_NEXT or no type set): the child is
                    // centred under the node. With a node Left of 20, width 30 and bottom 40, a
                    // child of width 27 gets Left 21.5 and Top 66. A node without a TRUE_KEY
                    // outgoing link, such as an End node whose type trait is unset, makes this
                    // dereference throw, which ends the walk through the catch below.
                    RectangleF nb = newNode.Bounds;
                    newNode.Bounds = new RectangleF(node.Bounds.Left + node.Bounds.Width / 2 - nb.Width / 2,
                    node.Bounds.Bottom + linkLength,
                    nb.Width, nb.Height);

                    DiagramLink nextLink = GetOutgoingLink(node, WorkflowC.TRUE_KEY);
                    // The link is drawn as one straight segment from the node's bottom centre to
                    // the child's top centre.
                    RouteNormalLoopLink(nextLink);
                }
                else if (WorkflowC.FOR.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
                {
                    // FOR case: the body is reached through the LOOP_CONTENT link, placed below
                    // the FOR and laid out fully before its drift is measured, so the back-link
                    // offset accounts for the final body width.
                    newNode = GetOutgoingLink(node, WorkflowC.LOOP_CONTENT).Destination;

                    RectangleF nb = newNode.Bounds;
                    newNode.Bounds = new RectangleF(node.Bounds.Left + node.Bounds.Width / 2 - nb.Width / 2,
                    node.Bounds.Bottom + linkLength,
                    nb.Width, nb.Height);

                    RelayoutNode(newNode, currentDepth);

                    // The TRUE_KEY link out of the FOR is drawn straight down, like a
                    // single-successor link.
                    DiagramLink nextLink = GetOutgoingLink(node, WorkflowC.TRUE_KEY);
                    RouteNormalLoopLink(nextLink);

                    // The back link is pushed right of the FOR's bottom centre by the body's drift
                    // plus 5, so it clears the body. The look-up below finds the loop-end node,
                    // which carries the LOOP_END link: the other node at the FOR's level.
                    float drift = GetLeftDrift(newNode, currentDepth);

                    // Find out the respective node to Fix the layout - (For next node)
                    newNode = GetNodeFromDepthLevel(currentDepth, node);
                    // The loop-end node's LOOP_END link runs back to the FOR; it is routed around
                    // the right side, at the offset computed above.
                    DiagramLink linkBetweenForNextAndFor = GetOutgoingLink(newNode, WorkflowC.LOOP_END);
                    RouteBackLoopLink(linkBetweenForNextAndFor, drift);
                }

                // newNode is the join node, the single child or the loop-end node, depending on
                // the case taken. The walk continues from it with the caller's depth, not
                // currentDepth. No recursion happens when none of the cases matched.
                if (newNode != null)
                {
                    RelayoutNode(newNode, depth);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the first node in Nodes order, other than except, whose depth level equals
        /// depthLevel, or null.
        /// </summary>
        private DiagramNode GetNodeFromDepthLevel(int depthLevel, DiagramNode except = null)
        {
            DiagramNode matchedNode = null;

            foreach (DiagramNode node in diagram.Nodes)
            {
                // Nodes whose level is unset are skipped. The scan stops at the first match, so
                // when several nodes share a level, the earliest one in Nodes wins.
                if (node != except && node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] != null && (int)node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] == depthLevel)
                {
                    matchedNode = node;
                    break;
                }
            }

            return matchedNode;
        }

        /// <summary>
        /// Returns the first outgoing link whose LINK_TEXT_KEY trait is a string equal to textKey,
        /// or null. CreateLink and ConfigureNodesAndLinks set this trait on every link they handle,
        /// so it is the only way links are told apart here.
        /// </summary>
        private DiagramLink GetOutgoingLink(DiagramNode node, string textKey)
        {
            DiagramLink matchedLink = null;
            foreach (DiagramLink link in node.OutgoingLinks)
            {
                if (link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] is string && (string)link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] == textKey)
                {
                    matchedLink = link;
                    break;
                }
            }

            return matchedLink;
        }

        /// <summary>
        /// Total horizontal span of the subtree hanging below node, found by recursing along its
        /// links. A node whose DRIFT_TBA level equals depthLevel stops the recursion and counts
        /// only its own width. The type checks run in order, so a FOR node whose
        /// DRIFT_OUTGOING_LINK_KEY trait is unset takes the single-child branch without the extra
        /// 5. Any exception propagates to RelayoutNode's catch.
        /// </summary>
        private float GetBranchWidth(DiagramNode node, int depthLevel)
        {
            RectangleF bounds = node.Bounds;
            float width = bounds.Width;

            if (node.LayoutTraits[WorkflowC.DRIFT_TBA] != null && (int)node.LayoutTraits[WorkflowC.DRIFT_TBA] == depthLevel)
            {
                return width;
            }
            // Children are measured at the DRIFT_TO level when the node has one, otherwise at the
            // caller's level.
            int childDepth = node.LayoutTraits[WorkflowC.DRIFT_TO] == null
                    ? depthLevel : (int)node.LayoutTraits[WorkflowC.DRIFT_TO];

            // Default revise only considering children
            if (WorkflowC.IF.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
            {
                // Both branches are laid side by side with 10 between them and 10 added overall.
                // For an IF of width 30 with two branches of width 30 each: max(30, 10 + 30 + 30)
                // + 10 = 80.
                width = Math.Max(bounds.Width, 10 + GetBranchWidth(GetOutgoingLink(node, WorkflowC.IF_TRUE_KEY).Destination, childDepth) + GetBranchWidth(GetOutgoingLink(node, WorkflowC.IF_FALSE_KEY).Destination, childDepth)) +
                    10;
            }
            else if (WorkflowC.WORK_FLOW.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]) || node.LayoutTraits[WorkflowC.DRIFT_OUTGOING_LINK_KEY] == null)
            {
                width = Math.Max(bounds.Width, GetBranchWidth(GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination, childDepth));
            }
            else if (WorkflowC.FOR.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
            {
                // A FOR widens its span by 5 beyond the wider of itself and its TRUE_KEY
                // successor; with a width of 30 and a successor of 40, the result is 45.
                width = 5 + Math.Max(node.Bounds.Width, GetBranchWidth(GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination, childDepth));
            }

            // A node that names a join level different from the current one also takes the join
            // node's span into account, so the result is never narrower than what follows the
            // merge.
            if (node.LayoutTraits[WorkflowC.IF_THEN_JOIN_NODE_KEY] != null)
            {
                int ifThenJoinNodeDepth = (int)node.LayoutTraits[WorkflowC.IF_THEN_JOIN_NODE_KEY];
                if (ifThenJoinNodeDepth != depthLevel)
                {
                    width = Math.Max(width, GetBranchWidth(GetNodeFromDepthLevel(ifThenJoinNodeDepth), depthLevel));
                }
            }

            return width;
        }

        /// <summary>
        /// Distance from node's centre to the right edge of its subtree, built like GetBranchWidth
        /// but from half widths. For an IF, the right side is the full width of its IF_TRUE branch
        /// plus 5 on each side of it.
        /// </summary>
        private float GetRightDrift(DiagramNode node, int depthLevel)
        {
            RectangleF bounds = node.Bounds;
            float width = bounds.Width / 2;

            if (node.LayoutTraits[WorkflowC.DRIFT_TBA] != null && (int)node.LayoutTraits[WorkflowC.DRIFT_TBA] == depthLevel)
            {
                return width;
            }
            int childDepth = node.LayoutTraits[WorkflowC.DRIFT_TO] == null
                    ? depthLevel : (int)node.LayoutTraits[WorkflowC.DRIFT_TO];

            // Default revise only considering children
            if (WorkflowC.IF.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
            {
                // Example: an IF of width 30 (half 15) whose true branch spans 40 gives max(15, 5
                // + 40) + 5 = 50.
                width = Math.Max(bounds.Width / 2, 5 + GetBranchWidth(GetOutgoingLink(node, WorkflowC.IF_TRUE_KEY).Destination, childDepth)) +
                    5;
            }
            else if (WorkflowC.WORK_FLOW.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]) || node.LayoutTraits[WorkflowC.DRIFT_OUTGOING_LINK_KEY] == null)
            {
                width = Math.Max(bounds.Width / 2, GetRightDrift(GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination, childDepth));
            }
            else if (WorkflowC.FOR.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
            {
                // Unlike GetLeftDrift, the FOR case adds nothing here, so the right extent equals
                // the wider of half the FOR and its successor's right drift.
                width = Math.Max(node.Bounds.Width / 2, GetRightDrift(GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination, childDepth));
            }

            if (node.LayoutTraits[WorkflowC.IF_THEN_JOIN_NODE_KEY] != null)
            {
                int ifThenJoinNodeDepth = (int)node.LayoutTraits[WorkflowC.IF_THEN_JOIN_NODE_KEY];
                if (ifThenJoinNodeDepth != depthLevel)
                {
                    // The join node's right drift is measured at the current depthLevel, not at
                    // its own level.
                    width = Math.Max(width, GetRightDrift(GetNodeFromDepthLevel(ifThenJoinNodeDepth), depthLevel));
                }
            }

            return width;
        }

        /// <summary>
        /// Mirror of GetRightDrift for the left side. For an IF, it uses the IF_FALSE branch width,
        /// and a FOR adds 5 to its left extent.
        /// </summary>
        private float GetLeftDrift(DiagramNode node, int depthLevel)
        {
            RectangleF bounds = node.Bounds;
            float width = bounds.Width / 2;

            if (node.LayoutTraits[WorkflowC.DRIFT_TBA] != null && (int)node.LayoutTraits[WorkflowC.DRIFT_TBA] == depthLevel)
            {
                return width;
            }
            int childDepth = node.LayoutTraits[WorkflowC.DRIFT_TO] == null
                    ? depthLevel : (int)node.LayoutTraits[WorkflowC.DRIFT_TO];

            // Default revise only considering children
            if (WorkflowC.IF.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
            {
                // Example: an IF of width 30 whose false branch spans 20 gives max(15, 5 + 20) + 5
                // = 30.
                width = Math.Max(bounds.Width / 2, 5 + GetBranchWidth(GetOutgoingLink(node, WorkflowC.IF_FALSE_KEY).Destination, childDepth)) +
                    5;
            }
            else if (WorkflowC.WORK_FLOW.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]) || node.LayoutTraits[WorkflowC.DRIFT_OUTGOING_LINK_KEY] == null)
            {
                width = Math.Max(bounds.Width / 2, GetLeftDrift(GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination, childDepth));
            }
            else if (WorkflowC.FOR.Equals(node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY]))
            {
                // With a FOR of width 30 and a successor with a left drift of 12: 5 + max(15, 12)
                // = 20.
                width = 5 + Math.Max(node.Bounds.Width / 2, GetLeftDrift(GetOutgoingLink(node, WorkflowC.TRUE_KEY).Destination, childDepth));
            }

            if (node.LayoutTraits[WorkflowC.IF_THEN_JOIN_NODE_KEY] != null)
            {
                int ifThenJoinNodeDepth = (int)node.LayoutTraits[WorkflowC.IF_THEN_JOIN_NODE_KEY];
                if (ifThenJoinNodeDepth != depthLevel)
                {
                    width = Math.Max(width, GetLeftDrift(GetNodeFromDepthLevel(ifThenJoinNodeDepth), depthLevel));
                }
            }

            return width;
        }

        /// <summary>
        /// Two-segment elbow: horizontally from the IF's left-edge midpoint to above the child,
        /// then down to the child's top centre. With an origin of (50, 45) and a destination top of
        /// (45, 71), the points are (50, 45), (45, 45) and (45, 71).
        /// </summary>
        private void RouteIFLeftLink(DiagramLink link)
        {
            link.CascadeOrientation = MindFusion.Diagramming.Orientation.Horizontal;
            link.Style = LinkStyle.Cascading;
            link.SegmentCount = 2;

            PointF originP = GetGoodPointLeft(link.Origin);
            PointF destinationP = GetGoodPointTop(link.Destination);

            link.ControlPoints[0] = originP;
            link.ControlPoints[1] = new PointF(destinationP.X, originP.Y);
            link.ControlPoints[2] = destinationP;
            link.UpdateFromPoints();
        }

        /// <summary>
        /// Three segments that step 5 units out to the left, run vertically to the destination's
        /// middle height and enter its left edge. With an origin of (50, 45) and a destination of
        /// (50, 96), the points are (50, 45), (45, 45), (45, 96) and (50, 96).
        /// </summary>
        private void RouteBackLeftLink(DiagramLink link)
        {
            link.CascadeOrientation = MindFusion.Diagramming.Orientation.Horizontal;
            link.Style = LinkStyle.Cascading;
            link.SegmentCount = 3;

            PointF originP = GetGoodPointLeft(link.Origin);
            PointF destinationP = GetGoodPointLeft(link.Destination);

            link.ControlPoints[0] = originP;
            link.ControlPoints[1] = new PointF(originP.X - 5, originP.Y);
            link.ControlPoints[2] = new PointF(originP.X - 5, destinationP.Y);
            link.ControlPoints[3] = destinationP;

            link.UpdateFromPoints();
        }

        /// <summary>
        /// Right-hand mirror of RouteIFLeftLink: it leaves from the IF's right-edge midpoint, then
        /// turns down into the child's top centre.
        /// </summary>
        private void RouteIFRightLink(DiagramLink link)
        {
            link.CascadeOrientation = MindFusion.Diagramming.Orientation.Horizontal;
            link.Style = LinkStyle.Cascading;
            link.SegmentCount = 2;

            PointF originP = GetGoodPointRight(link.Origin);
            PointF destinationP = GetGoodPointTop(link.Destination);

            link.ControlPoints[0] = originP;
            link.ControlPoints[1] = new PointF(destinationP.X, originP.Y);
            link.ControlPoints[2] = destinationP;
            link.UpdateFromPoints();
        }

        /// <summary>
        /// Right-hand mirror of RouteBackLeftLink, stepping 5 units out to the right before running
        /// vertically.
        /// </summary>
        private void RouteBackRightLink(DiagramLink link)
        {
            link.CascadeOrientation = MindFusion.Diagramming.Orientation.Horizontal;
            link.Style = LinkStyle.Cascading;
            link.SegmentCount = 3;

            PointF originP = GetGoodPointRight(link.Origin);
            PointF destinationP = GetGoodPointRight(link.Destination);

            link.ControlPoints[0] = originP;
            link.ControlPoints[1] = new PointF(originP.X + 5, originP.Y);
            link.ControlPoints[2] = new PointF(originP.X + 5, destinationP.Y);
            link.ControlPoints[3] = destinationP;

            link.UpdateFromPoints();
        }

        /// <summary>
        /// The vertical part runs at the destination's bottom-centre X plus drift plus 5. With a
        /// FOR centred at X 65 and a drift of 20, it runs at X 90 from the loop-end's right side up
        /// to the FOR's right side.
        /// </summary>
        private void RouteBackLoopLink(DiagramLink link, float drift)
        {
            link.CascadeOrientation = MindFusion.Diagramming.Orientation.Horizontal;
            link.Style = LinkStyle.Cascading;
            link.SegmentCount = 3;

            PointF originP = GetGoodPointRight(link.Origin);
            PointF destinationP = GetGoodPointRight(link.Destination);
            float shiftXValue = GetGoodPointBottom(link.Destination).X;

            link.ControlPoints[0] = originP;
            link.ControlPoints[1] = new PointF(shiftXValue + drift + 5, originP.Y);
            link.ControlPoints[2] = new PointF(shiftXValue + drift + 5, destinationP.Y);
            link.ControlPoints[3] = destinationP;


            link.UpdateFromPoints();
        }

        /// <summary>
        /// A single straight segment from the origin's bottom centre to the destination's top
        /// centre, with no cascading.
        /// </summary>
        private void RouteNormalLoopLink(DiagramLink link)
        {
            link.Style = LinkStyle.Polyline;
            link.SegmentCount = 1;

            link.ControlPoints[0] = GetGoodPointBottom(link.Origin);
            link.ControlPoints[1] = GetGoodPointTop(link.Destination);
            link.UpdateFromPoints();
        }

        /// <summary>
        /// Midpoint by Edges
        /// </summary>
        /// <param name="node">node</param>
        /// <returns>a point</returns>
        private PointF GetGoodPointLeft(DiagramNode node)
        {
            // For a node at (20, 30) of size 30x10 this gives (20, 35).
            return new PointF(node.Bounds.Left, node.Bounds.Top + node.Bounds.Height / 2);
        }

        /// <summary>
        /// Midpoint by Edges
        /// </summary>
        /// <param name="node">node</param>
        /// <returns>a point</returns>
        private PointF GetGoodPointRight(DiagramNode node)
        {
            // For a node at (20, 30) of size 30x10 this gives (50, 35).
            return new PointF(node.Bounds.Right, node.Bounds.Top + node.Bounds.Height / 2);
        }

        /// <summary>
        /// Midpoint by Edges
        /// </summary>
        /// <param name="node">node</param>
        /// <returns>a point</returns>
        private PointF GetGoodPointTop(DiagramNode node)
        {
            // For a node at (20, 30) of size 30x10 this gives (35, 30).
            return new PointF(node.Bounds.Left + node.Bounds.Width / 2, node.Bounds.Top);
        }

        /// <summary>
        /// Midpoint by Edges
        /// </summary>
        /// <param name="node">node</param>
        /// <returns>a point</returns>
        private PointF GetGoodPointBottom(DiagramNode node)
        {
            // For a node at (20, 30) of size 30x10 this gives (35, 40).
            return new PointF(node.Bounds.Left + node.Bounds.Width / 2, node.Bounds.Bottom);
        }

        /// <summary>
        /// Drops vertically from the origin's bottom centre, then turns horizontally into the side
        /// of the destination that faces it. An origin at X 85 above a destination centred at X 65
        /// enters the right edge; an origin at or left of 65 enters the left edge.
        /// </summary>
        private void JointLink(DiagramLink link)
        {
            link.CascadeOrientation = MindFusion.Diagramming.Orientation.Vertical;
            link.Style = LinkStyle.Cascading;
            link.SegmentCount = 2;

            PointF originP = GetGoodPointBottom(link.Origin);
            PointF destinationP = originP.X > GetGoodPointBottom(link.Destination).X
                ? GetGoodPointRight(link.Destination) : GetGoodPointLeft(link.Destination);

            link.ControlPoints[0] = originP;
            link.ControlPoints[1] = new PointF(originP.X, destinationP.Y);
            link.ControlPoints[2] = destinationP;
            link.UpdateFromPoints();
        }

        private string RePopulateWorkFlowID()
        {
            // A fresh GUID string, used as both node Id and CommandID so that every converted node
            // pairs with exactly one command.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Initialize the task with workflow type
        /// </summary>
        /// <param name="loadFromPath"></param>
        /// <param name="path"></param>
        private void InitializeTask(bool loadFromPath = false, string path = null)
        {
            // Shared library initialisation runs on each call, before any Task object is created.
            TA.Core.Shared.Common.Initialize(@"ExampleLicensee", @"<LICENSE_KEY>", "Task Automation", ProductTypes.TaskAutomation,
                 CertificateTypes.Vendor);

            // isnewtask is the inverse of loadFromPath. Loading a path clears it, and a blank
            // task sets it.
            if (loadFromPath)
            {
                this.wTask = new Task(path, TaskTypes.Workflow);
                this.filename = path;
                // The form's Tag holds the title format set in InitializeComponent, so the title
                // becomes that text with the path in place of {0}.
                this.Text = string.Format(this.Tag.ToString(), this.filename);
                this.isnewtask = false;
            }
            else
            {
                this.wTask = new Task();
                this.wTask.TaskType = TaskTypes.Workflow;
                this.isnewtask = true;
            }
        }

        private string EmbedImgFromtoolStrip(string taskPath)
        {
            // The file name without its extension is appended to a fixed prefix; a task path
            // ending in Report.aap yields a value ending in Report.
            return @"pack://application:,,,/ToolbarIcons/" + Path.GetFileNameWithoutExtension(taskPath);
        }

        /// <summary>
        /// Appends an XML command with no parameters; ConfigureNodesAndLinks adds one right after
        /// each converted decision command.
        /// </summary>
        private void AddXMLCommand()
        {
            ICommand wfCmd = new Command(wTask, CommonConstants.XML, "");
            this.wTask.Commands.Add(wfCmd);
        }

        /// <summary>
        /// Points a link at a newly created End node unless it already ends at one, then relays out
        /// from the link's origin. The link's SHAPE_NODE_TYPE_KEY trait must be set, since ToString
        /// is called on it, and diagram.Tag must hold an int. The new End node gets no depth level.
        /// </summary>
        private void AddEndNode(DiagramLink dlink)
        {
            ShapeNode destinationNode = dlink.Destination as ShapeNode;
            if (destinationNode.Text == WorkflowShapeName.End.ToString())
            {
                return;
            }
            string sn1 = dlink.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY].ToString();
            ShapeNode endNode = diagram.Factory.CreateShapeNode(defaultNodeSize, Shapes.Terminator);

            endNode.Text = WorkflowShapeName.End.ToString();
            endNode.AllowIncomingLinks = true;
            endNode.AllowOutgoingLinks = false;
            endNode.Brush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 215, 155));
            endNode.Pen.Color = System.Drawing.Color.FromArgb(255, 175, 54);
            endNode.Pen.Width = 0.75f;
            endNode.LayoutTraits[WorkflowC.TOOLTIP_KEY] = "";
            dlink.Destination = endNode;
            RelayoutAfterLinkInsertion(dlink);
            diagram.Tag = ((int)diagram.Tag) + 1;
        }

        /// <summary>
        /// Splits an existing link origin→destination into origin→FOR→loop-end→destination, plus a
        /// back link from loop-end to FOR. Both new nodes share the current counter as their depth
        /// level, which is how RelayoutNode's FOR case finds the loop-end node (same level, other
        /// than the FOR). The removed link's key is reused for origin→FOR, so the origin's branch
        /// keeps its meaning.
        /// </summary>
        private void InsertLoopNodes(DiagramLink link)
        {
            ShapeNode origin = link.Origin as ShapeNode;
            ShapeNode destination = link.Destination as ShapeNode;
            string linkKey = link.LayoutTraits[WorkflowC.LINK_TEXT_KEY].ToString();
            // The old link is removed before the replacements are created, so the origin never has
            // two links under the same key.
            diagram.Links.Remove(link);

            ShapeNode forNode = diagram.Factory.CreateShapeNode(defaultNodeSize, Shapes.BeginLoop);
            forNode.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY] = ProcessPatcher.DecryptResourceString(1796);
            forNode.Text = ProcessPatcher.DecryptResourceString(1810);
            forNode.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] = diagram.Tag;

            ShapeNode forNextNode = diagram.Factory.CreateShapeNode(defaultNodeSize, Shapes.EndLoop);
            forNextNode.Text = ProcessPatcher.DecryptResourceString(1832);
            forNextNode.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] = diagram.Tag;

            CreateLink(origin, forNode, true, linkKey, "");
            CreateLink(forNode, forNextNode, true, ProcessPatcher.DecryptResourceString(1862), "");
            CreateLink(forNextNode, destination, true, ProcessPatcher.DecryptResourceString(1888), "");
            // The back link has its text hidden and is excluded from automatic layout, because
            // RelayoutNode routes it explicitly with RouteBackLoopLink.
            DiagramLink backLink = CreateLink(forNextNode, forNode, false, ProcessPatcher.DecryptResourceString(1914), "");
            backLink.IgnoreLayout = true;
            RelayoutAllNodes();
            // The counter advances only after layout, so both loop nodes keep the same level and
            // the next insertion gets a new one.
            diagram.Tag = ((int)diagram.Tag) + 1;
        }

        /// <summary>
        /// Creates a keyed link. Tag records whether text is shown, text is set and rotated only in
        /// that case, and IF_FALSE links are dash-dotted, matching the F and N cases in
        /// ConfigureNodesAndLinks. LINK_TEXT_KEY is what GetOutgoingLink matches on later.
        /// </summary>
        private DiagramLink CreateLink(ShapeNode origin, ShapeNode destination, bool showText, string linkKey, string text)
        {
            DiagramLink link = diagram.Factory.CreateDiagramLink(origin, destination);
            link.Tag = showText;
            if (showText)
            {
                link.Text = text;
                link.TextStyle = LinkTextStyle.Rotate;
            }
            if (linkKey == WorkflowC.IF_FALSE_KEY)
            {
                link.Pen.DashStyle = DashStyle.DashDot;
            }
            link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] = linkKey;
            return link;
        }

        /// <summary>
        /// Replaces each user-drawn link with a keyed one built by CreateLink and then deletes the
        /// drawn link. The origin kind decides the key: Start is recognised by its text, Connector,
        /// If and RunTask by their shape DisplayName. A Start or Connector origin with more than
        /// one outgoing link, or an If or RunTask origin with more than two, simply loses the new
        /// link.
        /// </summary>
        private void Diagram_LinkCreated(Object sender, MindFusion.Diagramming.LinkEventArgs e)
        {
            ShapeNode origin = e.Link.Origin as ShapeNode;
            ShapeNode destination = e.Link.Destination as ShapeNode;
            if (origin != null)
            {
                if (origin.Text.Equals(LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.Start, null), StringComparison.CurrentCultureIgnoreCase))
                {
                    if (origin.OutgoingLinks.Count > 1)
                    {
                        diagram.Links.Remove(e.Link);
                        return;
                    }
                    CreateLink(origin, destination, true, ProcessPatcher.DecryptResourceString(1944), "");
                    diagram.Links.Remove(e.Link);
                    return;
                }
                if (origin.Shape.DisplayName.Equals(LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.Connector, null), StringComparison.CurrentCultureIgnoreCase))
                {
                    if (origin.OutgoingLinks.Count > 1)
                    {
                        diagram.Links.Remove(e.Link);
                        return;
                    }
                    CreateLink(origin, destination, true, ProcessPatcher.DecryptResourceString(1970), "");
                    diagram.Links.Remove(e.Link);
                    return;
                }
                if (origin.Shape.DisplayName.Equals(LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.If, null), StringComparison.CurrentCultureIgnoreCase))
                {
                    if (origin.OutgoingLinks.Count > 2)
                    {
                        diagram.Links.Remove(e.Link);
                        return;
                    }
                    // For a two-way origin, the text of its first outgoing link decides which of
                    // two key/text pairs the new link gets, so the second branch is labelled
                    // differently from the first.
                    if (origin.OutgoingLinks[0].Text.Equals(ProcessPatcher.DecryptResourceString(1996), StringComparison.CurrentCultureIgnoreCase))
                    {
                        CreateLink(origin, destination, true, ProcessPatcher.DecryptResourceString(2008), ProcessPatcher.DecryptResourceString(2016));
                    }
                    else
                    {
                        CreateLink(origin, destination, true, ProcessPatcher.DecryptResourceString(2030), ProcessPatcher.DecryptResourceString(2040));
                    }
                    diagram.Links.Remove(e.Link);
                    return;
                }
                if (origin.Shape.DisplayName.Equals(LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.RunTask, null), StringComparison.CurrentCultureIgnoreCase))
                {
                    if (origin.OutgoingLinks.Count > 2)
                    {
                        diagram.Links.Remove(e.Link);
                        return;
                    }
                    if (origin.OutgoingLinks[0].Text.Equals(ProcessPatcher.DecryptResourceString(2052), StringComparison.CurrentCultureIgnoreCase))
                    {
                        CreateLink(origin, destination, true, ProcessPatcher.DecryptResourceString(2080), ProcessPatcher.DecryptResourceString(2090));
                    }
                    else
                    {
                        CreateLink(origin, destination, true, ProcessPatcher.DecryptResourceString(2114), ProcessPatcher.DecryptResourceString(2122));
                    }
                    diagram.Links.Remove(e.Link);
                }
            }
        }

        /// <summary>
        /// Cancels drawing a link from a node whose text is the End label or empty, unless its
        /// shape's DisplayName is the For_Next name. Converted RunTask and decision nodes have
        /// non-empty text, so they can still start links.
        /// </summary>
        private void Diagram_LinkCreating(object sender, LinkValidationEventArgs e)
        {
            ShapeNode origin = e.Origin as ShapeNode;
            if (origin != null)
            {
                if ((origin.Text.Equals(LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.End, null), StringComparison.CurrentCultureIgnoreCase)) ||
                    (origin.Text.Equals(string.Empty, StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (!origin.Shape.DisplayName.Equals(WorkflowShapeName.For_Next.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        e.Cancel = true;
                    }

                }
            }
        }

        /// <summary>
        /// Migration entry point. It builds a blank workflow task, loads the legacy diagram from
        /// srcfile, restyles it and builds the commands, embeds the resulting diagram XML in an
        /// exit command, copies scheduling properties from the datetime file and saves to destFile.
        /// It returns Save's result and hands out the built task. Exceptions from
        /// ConfigureNodesAndLinks reach the caller before anything is saved.
        /// </summary>
        public string LoadWorkflowFromXml(string srcfile, string destFile, out ITask wTask)
        {
            string result = string.Empty, diagramXml = string.Empty;

            InitializeTask(false);
            // The counter starts at 0 before any node is converted; ConfigureNodesAndLinks casts
            // diagram.Tag to int and stamps it on each node as its depth level.
            this.diagram.Tag = 0;
            diagram.ClearAll();
            this.diagramView.LoadFromXml(srcfile);
            // 210 x 297 is an A4 page in portrait orientation, interpreted in millimetres once
            // MeasureUnit is set on the next line.
            this.diagram.Bounds = new RectangleF(0, 0, 210, 297);
            this.diagram.MeasureUnit = GraphicsUnit.Millimeter;
            ConfigureDiagram();
            ConfigureNodesAndLinks();
            // Serialised after the restyle, so the exit command carries the converted flowchart
            // rather than the legacy one.
            diagramXml = diagram.SaveToString(SaveToStringFormat.BaseXml, true);
            AddExitHTMLCommandToTask(diagramXml);
            // Properties are copied onto the task before Save, so they end up in the saved file.
            ConvertDateTime(srcfile);
            result = this.wTask.Save(destFile);
            wTask = this.wTask;
            return result;

        }

        /// <summary>
        /// Locates the datetime.dat file that sits beside the legacy workflow and copies one
        /// matching row into the task properties. When the path contains the AAS application path,
        /// its AAS70 part is replaced by the AAS6X path; otherwise the AA70 part is replaced by the
        /// AA6X path. A missing file leaves the properties untouched.
        /// </summary>
        private void ConvertDateTime(string importfname)
        {
            if (importfname.Contains(Common.GetAASApplicationPath()))
            {
                importfname = importfname.Replace(Common.GetAAS70ApplicationPath(), Common.GetAAS6XApplicationPath());
            }
            else
            {
                importfname = importfname.Replace(Common.GetAA70ApplicationPath(), Common.GetAA6XApplicationPath());
            }

            // Replace swaps every occurrence of the file name in the path string; for
            // C:\data\Flow.xml the result is C:\data\datetime.dat.
            string datetimefname = importfname.Replace(Path.GetFileName(importfname), "datetime.dat");

            if (File.Exists(datetimefname))
            {

                StreamReader stream = new StreamReader(datetimefname);
                // A file with no text is skipped; otherwise the do/while loop would run once and
                // ReadLine would return null.
                if (!string.IsNullOrEmpty(File.ReadAllText(datetimefname)))
                {
                    do
                    {
                        // Each row is comma-separated with the legacy .hs file name in the first
                        // field, so importing Flow.xml matches the row that starts with Flow.hs.
                        // The first matching row wins and the loop stops there.
                        string[] readText = stream.ReadLine().Split(',');
                        string hsfname = Path.ChangeExtension(importfname, ".hs");
                        if (readText[0].Equals(Path.GetFileName(hsfname)))
                        {
                            ReadValues(readText);
                            break;
                        }

                    } while (!stream.EndOfStream);
                }
                // The reader is closed only on this normal path; an exception in the loop leaves
                // it to the garbage collector.
                stream.Close();
                stream.Dispose();
            }
        }
        /// <summary>
        /// Maps fixed column positions of a datetime row onto task properties: 1 last run, 2
        /// status, 3 description, 4 repeat type, 5 or 6 repeat times (column 6 when the repeat type
        /// is 3), 8 interval, 10 duration, 14 replay speed, 20 e-mail, 21 schedule, 23 priority.
        /// Flags in columns 13, 17 and 19 are false when "0" or blank and true otherwise. A short
        /// row or a non-numeric field stops at that column and leaves the earlier values set.
        /// </summary>
        private void ReadValues(string[] readText)
        {
            try
            {
                wTask.Properties.LastRunTime = readText[1];
                wTask.Properties.Status = readText[2];
                wTask.Properties.Description = readText[3];
                wTask.Properties.RepeatType = Convert.ToInt16(readText[4]);
                if (Convert.ToInt16(readText[4]) == 3)
                {
                    wTask.Properties.RepeatTimes = readText[6];
                }
                else
                {
                    wTask.Properties.RepeatTimes = readText[5];
                }
                wTask.Properties.RepeatInterval = readText[8];
                wTask.Properties.RunDuration = readText[10];
                if (readText[13] == "0" || readText[13].Trim() == "")
                {
                    wTask.Properties.IsRunWithSimilerWindows = false;
                }
                else
                {
                    wTask.Properties.IsRunWithSimilerWindows = true;
                }
                wTask.Properties.ReplaySpeedType = Convert.ToInt16(readText[14]);
                if (readText[17] == "0" || readText[17].Trim() == "")
                {
                    wTask.Properties.IsRepeatOnError = false;
                }
                else
                {
                    wTask.Properties.IsRepeatOnError = true;
                }
                if (readText[19] == "0" || readText[19].Trim() == "")
                {
                    wTask.Properties.IsNotifyEMail = false;
                }
                else
                {
                    wTask.Properties.IsNotifyEMail = true;
                }
                wTask.Properties.Email = readText[20];
                wTask.Properties.Schedule = readText[21];
                wTask.Properties.PriorityType = Convert.ToInt16(readText[23]);
                wTask.Properties.HotKey = "";
            }
            catch
            {

            }

        }

        /// <summary>
        /// Returns the indicator of the task window whose title matches case-insensitively, built
        /// from the values at index 1 of its location, resolution, size and state lists. The loop
        /// does not stop at a match, so the last matching window wins. Without a match, a
        /// placeholder window with that title, zero size and position, and an 800x600 resolution is
        /// registered through GetIndicator.
        /// </summary>
        private string GetWindowToolID(long windowId, string title)
        {
            string windowIndicator = string.Empty;
            string windowState = "";
            bool isFound = false;
            WindowStructure window = default(WindowStructure);
            if (wTask.Windows.Count > 0)
            {
                foreach (TaskWindow taskWindow in wTask.Windows)
                {
                    if (title.ToLower().Equals(taskWindow.Title.ToLower()))
                    {
                        window.ApplicationPath = taskWindow.ApplicationPath;
                        window.Handle = taskWindow.Handle;
                        window.ID = taskWindow.ID;
                        window.IsChildWindow = taskWindow.IsChildWindow;
                        window.Location = taskWindow.Locations[1];
                        window.Resolution = taskWindow.Resolutions[1];
                        window.Title = taskWindow.Title;
                        window.WindowClass = taskWindow.WindowClass;
                        window.WindowSize = taskWindow.WindowSizes[1];
                        window.WindowState = taskWindow.WindowStates[1];
                        windowIndicator = wTask.Windows.GetIndicator(window).ToString();
                        isFound = true;
                    }
                }
            }

            if (!isFound)
            {
                window.Title = title;
                window.WindowClass = "";
                window.ApplicationPath = "";
                window.WindowSize = new Size(0, 0);
                window.Location = new Point(0, 0);
                if (windowState.Equals(ProcessPatcher.DecryptResourceString(2296)))
                {
                    window.WindowState = WindowStates.Maximized;
                }
                else
                {
                    window.WindowState = WindowStates.Normal;
                }
                window.Resolution = new Size(800, 600);
                return wTask.Windows.GetIndicator(window).ToString();
            }
            return windowIndicator;
        }

        /// <summary>
        /// Applies the shared look and link behaviour to the whole diagram after the legacy XML is
        /// loaded and before individual nodes and links are restyled.
        /// </summary>
        private void ConfigureDiagram()
        {
            diagram.Font = new Font(FontFamily.GenericSansSerif, 9, GraphicsUnit.Point);
            diagram.ShadowsStyle = ShadowsStyle.OneLevel;
            diagram.ShadowOffsetX = 1;
            diagram.ShadowOffsetY = 1;
            diagram.DynamicLinks = true;
            diagram.AdjustmentHandlesSize = 2;
            diagram.BackgroundImageAlign = MindFusion.Drawing.ImageAlign.TopLeft;
            diagram.LinkStyle = LinkStyle.Polyline;
            diagram.LinkHeadShape = MindFusion.Diagramming.ArrowHeads.Triangle;
            diagram.LinkHeadShapeSize = 3;
            diagram.LinkIntermediateShapeSize = 5;
            diagram.RoundedLinksRadius = 2;
            diagram.LinkTextStyle = LinkTextStyle.Follow;
            diagram.LinkCascadeOrientation = MindFusion.Diagramming.Orientation.Auto;
            diagram.LinksSnapToBorders = true;
            diagram.AllowLinksRepeat = true;
            diagram.AllowUnconnectedLinks = true;
        }

        /// <summary>
        /// Converts each legacy node by the kind named in field 1 of its ToolTip: Terminator
        /// becomes Start, End stays End, RunTask becomes a rectangle with a RunTask command, and
        /// Command becomes a decision node with a measured or action command. Each converted node
        /// takes the current counter as its depth level and then increments it, so levels follow
        /// Nodes order. All links are then restyled and keyed from their text.
        /// </summary>
        private void ConfigureNodesAndLinks()
        {
            string[] list = null;
            string taskPath = string.Empty;
            string windowIndicator;
            try
            {
                foreach (ShapeNode node in diagram.Nodes)
                {
                    // Each legacy node carries its data in ToolTip as fields separated by '›', and
                    // field 1 names the node kind. Any exception here (a non-ShapeNode, too few
                    // fields) reaches the caller, so a half-converted workflow is not saved.
                    list = node.ToolTip.Split('›');
                    if (list[1].Equals("Terminator"))
                    {
                        // Legacy coordinates are scaled down: X by 4 and Y by 3.5 for Start nodes,
                        // so (200, 70) becomes (50, 20). A negative X is clamped to 2.
                        float col = node.Bounds.X / 4;
                        if (col < 0)
                        {
                            col = 2;
                        }
                        RectangleF newBounds = new RectangleF(col, node.Bounds.Y / 3.5f, defaultNodeSize.Width, defaultNodeSize.Height);
                        node.Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold, GraphicsUnit.Point);
                        node.Shape = Shapes.Terminator;
                        node.Bounds = newBounds;
                        node.Text = "Start";
                        node.TextColor = System.Drawing.Color.FromArgb(102, 153, 0);
                        node.AllowOutgoingLinks = true;
                        node.AllowIncomingLinks = false;
                        node.Brush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.FromArgb(212, 234, 191));
                        node.Pen.Color = System.Drawing.Color.FromArgb(160, 208, 113);
                        node.Pen.Width = 0.75f;
                        node.Image = null;
                        node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY] = WorkflowC.START;
                        node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] = diagram.Tag;
                        // A fixed Id of "0" cannot collide with the GUID Ids given to command
                        // nodes, which LoadCommandsFromDiagram matches against CommandIDs.
                        node.Id = "0";
                        node.Constraints.MaxHeight = 10;
                        node.Constraints.MinHeight = 10;
                        node.Constraints.MaxWidth = 30;
                        node.Constraints.MinWidth = 30;
                        node.Transparent = false;
                        node.ToolTip = "";
                        node.ShadowOffsetX = 1.0f;
                        node.ShadowOffsetY = 1.0f;
                        diagram.Tag = (int)diagram.Tag + 1;
                    }
                    else if (list[1].Equals("End"))
                    {
                        RectangleF oldBounds = node.Bounds;
                        // End nodes use slightly different divisors: X by 3.5 and Y by 3.53.
                        RectangleF newBounds = new RectangleF(oldBounds.X / 3.5f, node.Bounds.Y / 3.53f, defaultNodeSize.Width, defaultNodeSize.Height);
                        node.Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold, GraphicsUnit.Point);
                        node.Shape = Shapes.Terminator;
                        node.Bounds = newBounds;
                        node.AllowOutgoingLinks = false;
                        node.AllowIncomingLinks = true;
                        node.Text = WorkflowShapeName.End.ToString();
                        node.TextColor = System.Drawing.Color.FromArgb(204, 102, 0);
                        node.Brush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 215, 155));
                        node.Pen.Color = System.Drawing.Color.FromArgb(255, 175, 54);
                        node.Pen.Width = 0.75f;
                        node.Image = null;
                        node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] = diagram.Tag;
                        node.Constraints.MaxHeight = 10;
                        node.Constraints.MinHeight = 10;
                        node.Constraints.MaxWidth = 30;
                        node.Constraints.MinWidth = 30;
                        node.Transparent = false;
                        node.ToolTip = "";
                        node.ShadowOffsetX = 1.0f;
                        node.ShadowOffsetY = 1.0f;
                        diagram.Tag = (int)diagram.Tag + 1;
                    }
                    else if (list[1].Equals("RunTask"))
                    {
                        // RunTask fields: 2 task path, 4 run option with its details, 5 speed, 6
                        // on-error setting, 7 interval, 10 variable. A parse failure in this inner
                        // try is swallowed, so the node is still restyled and the command is still
                        // added with whatever parameters were set before the failure.
                        try
                        {
                            wfCtrl = new Command(wTask, "RunTaskV1", "");
                            wfCtrl.CommandID = "0";
                            wfCtrl.InitializeParameters();
                            taskPath = Common.ConvertToAA70ApplicationPath(list[2], false);
                            // .aatt paths become .aap and .aatp paths become .aam; any other
                            // extension leaves the Task parameter as InitializeParameters left it.
                            if (System.IO.Path.GetExtension(taskPath).Equals(".aatt"))
                            {
                                wfCtrl.SetParameter(RunTask.Task.ToString(), System.IO.Path.ChangeExtension(taskPath, ".aap"));
                            }
                            else if (System.IO.Path.GetExtension(taskPath).Equals(".aatp"))
                            {
                                wfCtrl.SetParameter(RunTask.Task.ToString(), System.IO.Path.ChangeExtension(taskPath, ".aam"));
                            }



                            wfCtrl.SetParameter(RunTask.Speed.ToString(), list[5]);

                            if (list[10].Equals(""))
                            {
                                wfCtrl.SetParameter(RunTask.Var.ToString(), string.Empty);
                            }
                            else
                            {
                                wfCtrl.SetParameter(RunTask.Var.ToString(), list[10]);
                            }

                            // The first character of field 4 picks the option. For option 3,
                            // characters 2–3, 5–6 and 8–9 hold hours, minutes and seconds. For
                            // options 1 to 3, when field 7 starts with "0", characters 2–5 are
                            // minutes and 7–8 are seconds.
                            switch (list[4].Substring(0, 1))
                            {
                                case "0":
                                    wfCtrl.SetParameter(RunTask.Option.ToString(), 0);
                                    break;
                                case "1":

                                    wfCtrl.SetParameter(RunTask.Option.ToString(), 1);
                                    // Option 1 takes the repeat count from field 4, from character
                                    // 2 onward.
                                    wfCtrl.SetParameter(RunTask.Times.ToString(), (list[4].Substring(2)));
                                    wfCtrl.SetParameter(RunTask.Interval.ToString(), (list[7].Substring(0, 1)));
                                    if ((list[7].Substring(0, 1)) == "0")
                                    {
                                        wfCtrl.SetParameter(RunTask.Mins.ToString(), list[7].Substring(2, 4));
                                        wfCtrl.SetParameter(RunTask.Secs.ToString(), list[7].Substring(7, 2));
                                    }
                                    wfCtrl.SetParameter(RunTask.OnErr.ToString(), list[6]);
                                    break;
                                case "2":
                                    wfCtrl.SetParameter(RunTask.Option.ToString(), 2);
                                    wfCtrl.SetParameter(RunTask.Interval.ToString(), (list[7].Substring(0, 1)));
                                    if ((list[7].Substring(0, 1)) == "0")
                                    {
                                        wfCtrl.SetParameter(RunTask.Mins.ToString(), list[7].Substring(2, 4));
                                        wfCtrl.SetParameter(RunTask.Secs.ToString(), list[7].Substring(7, 2));
                                    }
                                    wfCtrl.SetParameter(RunTask.OnErr.ToString(), list[6]);
                                    break;
                                case "3":

                                    wfCtrl.SetParameter(RunTask.Option.ToString(), 3);
                                    wfCtrl.SetParameter(RunTask.Hr.ToString(), (list[4].Substring(2, 2)));
                                    wfCtrl.SetParameter(RunTask.Min.ToString(), (list[4].Substring(5, 2)));
                                    wfCtrl.SetParameter(RunTask.Sec.ToString(), (list[4].Substring(8, 2)));
                                    // Option 3 stores Interval and OnErr as booleans converted
                                    // from their digits, while options 1 and 2 store the raw
                                    // strings.
                                    wfCtrl.SetParameter(RunTask.Interval.ToString(), Convert.ToBoolean(Convert.ToInt32(list[7].Substring(0, 1))));
                                    if ((list[7].Substring(0, 1)) == "0")
                                    {
                                        wfCtrl.SetParameter(RunTask.Mins.ToString(), list[7].Substring(2, 4));
                                        wfCtrl.SetParameter(RunTask.Secs.ToString(), list[7].Substring(7, 2));
                                    }
                                    wfCtrl.SetParameter(RunTask.OnErr.ToString(), Convert.ToBoolean(Convert.ToInt32(list[6])));
                                    break;


                            }

                        }
                        catch
                        {

                        }
                        RectangleF oldBounds = node.Bounds;
                        RectangleF newBounds = new RectangleF(oldBounds.X / 3.5f, node.Bounds.Y / 3.5f, defaultNodeSize.Width, defaultNodeSize.Height);
                        node.Shape = Shapes.Rectangle;
                        node.Bounds = newBounds;
                        node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY] = WorkflowShapeName.RunTask.ToString();
                        node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] = diagram.Tag;
                        // The node text comes from the command's Task parameter, reduced by
                        // EmbedImgFromtoolStrip to a value that ends in the task file name.
                        node.Text = EmbedImgFromtoolStrip(Convert.ToString(wfCtrl.GetParameter(RunTask.Task.ToString())));
                        node.TextColor = System.Drawing.Color.FromArgb(51, 51, 153);
                        node.ToolTip = wfCtrl.EventData;
                        node.AllowIncomingLinks = true;
                        node.AllowOutgoingLinks = true;
                        node.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular, GraphicsUnit.Point);
                        node.Brush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.FromArgb(190, 219, 255));
                        node.Pen.Color = System.Drawing.Color.FromArgb(51, 102, 153);
                        node.Pen.Width = 0.75f;
                        node.Obstacle = false;
                        // Tag, Id and CommandID tie node and command together; the same GUID in
                        // both is what LoadCommandsFromDiagram matches later.
                        node.Tag = wfCtrl;
                        node.Id = RePopulateWorkFlowID();
                        wfCtrl.CommandID = node.Id.ToString();
                        node.Shape.DisplayName = LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.RunTask, null);
                        wTask.Commands.Add(wfCtrl);
                        node.Transparent = true;
                        node.ImageAlign = MindFusion.Drawing.ImageAlign.Stretch;
                        node.Constraints.MaxHeight = 10;
                        node.Constraints.MinHeight = 10;
                        node.Constraints.MaxWidth = 27;
                        node.Constraints.MinWidth = 27;
                        node.ShadowOffsetX = 1.0f;
                        node.ShadowOffsetY = 1.0f;
                        // The counter advances once per converted node, so the next node gets the
                        // next depth level.
                        diagram.Tag = (int)diagram.Tag + 1;
                    }
                    else if (list[1].Equals("Command"))
                    {
                        // Command fields: 2 names the legacy command and 3 onward hold its data.
                        // Every case sets Name before calling InitializeParameters and then fills
                        // parameters. Errors in this inner try are swallowed, and the node is
                        // converted with whatever the command holds at that point.
                        try
                        {
                            wfCtrl = new Command(wTask, "MWCCommand", "");
                            wfCtrl.CommandID = "0";
                            bool isCaseWasCalled = false;
                            switch (list[2])
                            {

                                case "Set Speed Command":
                                    wfCtrl.Name = "SetSpeedV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("Speed", list[3]);
                                    break;
                                case "Wait Command":
                                    wfCtrl.Name = "WaitV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("WaitTime", list[3]);
                                    break;
                                case "Pause Command":
                                    wfCtrl.Name = "PauseV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("Title", list[3]);
                                    break;
                                case "HTML Dialog Control Command":
                                    wfCtrl.Name = "HTMLControlV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("Title", list[3]);
                                    wfCtrl.SetParameter("HTMLControlObj", list[4]);
                                    break;
                                case "Drop Variable Command":
                                    wfCtrl.Name = "DropVariableV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("Title", list[3]);
                                    // The window indicator is resolved from the title in field 3;
                                    // WindowExistance is false for "0" in field 10 and true for
                                    // any other integer.
                                    windowIndicator = GetWindowToolID(0, list[3]);
                                    wfCtrl.SetParameter("WindowID", windowIndicator);
                                    wfCtrl.SetParameter("WindowExistance", System.Convert.ToBoolean(System.Convert.ToInt32(list[10])));
                                    break;
                                case "Drop When Control Command":

                                    wfCtrl.Name = "DropWhenControlV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("Title", list[3]);
                                    windowIndicator = GetWindowToolID(0, list[3]);
                                    wfCtrl.SetParameter("WindowID", windowIndicator);
                                    wfCtrl.SetParameter("WindowExistance", System.Convert.ToBoolean(System.Convert.ToInt32(list[10])));
                                    break;
                                case "Measure Text Value Command":
                                    wfCtrl.Group = "Measure";

                                    // Field 10 is decoded into entries. Entry 8 is split at its
                                    // separator into a class part and a title part, and the
                                    // control found for the title decides between the HTML text
                                    // command and the measure text command. Every entry is then
                                    // read as key, separator, value; the listed two-letter keys
                                    // map to parameters and other keys are ignored.
                                    WindowGenerator windowGenerator = new WindowGenerator();

                                    string decodedTitle = windowGenerator.GetTitle(list[10]);
                                    string[] titleEntries = decodedTitle.Split('å');
                                    int separatorIndex = titleEntries[8].IndexOf("ò");
                                    string classn = titleEntries[8].Substring(0, separatorIndex);
                                    string titl = titleEntries[8].Substring(separatorIndex + 1);
                                    AAHtmlControl control = (AAHtmlControl)WindowAccessabilityManager.GetControlForObjectId(titl, typeof(AAHtmlControl));
                                    if (control.IfWebControlExist)
                                    {
                                        wfCtrl.Name = "HTMLTextV1";
                                    }
                                    else
                                    {
                                        wfCtrl.Name = "MeasureTextValueV1";
                                    }
                                    wfCtrl.InitializeParameters();
                                    foreach (string parameter in titleEntries)
                                    {
                                        int keyLength = parameter.IndexOf("ò");
                                        string key = parameter.Substring(0, keyLength);
                                        string val = parameter.Substring(keyLength + 1);
                                        if (key.Contains("Ø"))
                                        {
                                            // Keys carrying the marker character have their first
                                            // two characters dropped before matching, so a
                                            // prefixed key still reaches the same case as a plain
                                            // one.
                                            key = key.Substring(2);
                                        }
                                        switch (key)
                                        {
                                            case "CN":
                                                wfCtrl.SetParameter("ClassName_tile", val);
                                                break;
                                            case "WD":
                                                wfCtrl.SetParameter("Width_tile", val);
                                                break;
                                            case "NR":
                                                wfCtrl.SetParameter("NextRows_tile", val);
                                                break;
                                            case "OI":
                                                wfCtrl.SetParameter("OffsetX", val);
                                                break;
                                            case "HE":
                                                wfCtrl.SetParameter("Height_tile", val);
                                                break;
                                            case "NC":
                                                wfCtrl.SetParameter("NextColumns_tile", val);
                                                break;
                                            case "OV":
                                                wfCtrl.SetParameter("OffsetY", val);
                                                break;
                                            case "IX":
                                                wfCtrl.SetParameter("IndexX", val);
                                                break;
                                            case "WT":
                                                wfCtrl.SetParameter("Title_tile", val);
                                                break;


                                        }
                                    }


                                    break;
                                case "Measure Image Change Command":
                                    wfCtrl.Group = "Measure";
                                    wfCtrl.Name = "MeasureImageChangeV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("ClassName", list[3]);
                                    wfCtrl.SetParameter("Title", list[3]);
                                    break;
                                case "Measure Modern UI Command":
                                    wfCtrl.Group = "Measure";
                                    wfCtrl.Name = "MeasureModernControlV1";
                                    wfCtrl.InitializeParameters();
                                    wfCtrl.SetParameter("ClassName", list[3]);
                                    wfCtrl.SetParameter("Title", list[4]);
                                    break;
                                case "Measure Teststep Command":
                                    wfCtrl.Group = "Measure";
                                    wfCtrl.Name = "MeasureTeststepV1";
                                    // Field 16 names the kind of control being tested and selects
                                    // the command variant. For a Caption, the two class values
                                    // checked in field 13 only rename the command; any other value
                                    // fills the full parameter set from fields 11–13 and 25–28.
                                    switch (list[16])
                                    {
                                        case "Caption":
                                            if (list[13] == "9123")
                                            {
                                                wfCtrl.Name = "MeasureCaptionV1";
                                            }
                                            else if (list[12] != "" && list[13] == "9349")
                                            {
                                                wfCtrl.Name = "MeasureMessageBoxCaptionV1";
                                            }
                                            else
                                            {
                                                wfCtrl.InitializeParameters();
                                                wfCtrl.SetParameter("Title", list[11]);
                                                wfCtrl.SetParameter("Name", list[12]);
                                                wfCtrl.SetParameter("ClassName", list[13]);
                                                wfCtrl.SetParameter("IndexX", list[25]);
                                                wfCtrl.SetParameter("IndexY", list[26]);
                                                wfCtrl.SetParameter("AccessibleName", list[27]);
                                                wfCtrl.SetParameter("ControlID", list[28]);
                                                wfCtrl.SetParameter("MatchAllProperty", "False");
                                                wfCtrl.SetParameter("MatchAllPropertyForParent", "False");
                                                wfCtrl.SetParameter("ControlType", "None");
                                                if (list[34] != "")
                                                {
                                                    // Non-empty fields 34 and 35 are image file paths
                                                    // loaded from disk. A missing or unreadable file
                                                    // throws to the inner catch, and parameters after it
                                                    // stay unset.
                                                    Image img = Image.FromFile(list[34]);
                                                    wfCtrl.SetParameter("IconImage", img);
                                                    wfCtrl.SetParameter("BackgroundImage", img);
                                                }
                                                if (list[35] != "")
                                                {
                                                    Image img1 = Image.FromFile(list[35]);
                                                    wfCtrl.SetParameter("MouseOverCursor", img1);
                                                    wfCtrl.SetParameter("DefaultCursor", img1);
                                                }
                                            }

                                            break;
                                        case "Label":
                                            wfCtrl.Group = "Measure";
                                            wfCtrl.Name = "MeasureLabelV1";

                                            wfCtrl.InitializeParameters();
                                            wfCtrl.SetParameter("Title", list[13]);
                                            wfCtrl.SetParameter("ClassName", list[12]);
                                            wfCtrl.SetParameter("IndexX", list[25]);
                                            wfCtrl.SetParameter("IndexY", list[26]);
                                            wfCtrl.SetParameter("AccessibleName", list[27]);
                                            wfCtrl.SetParameter("ControlID", list[28]);
                                            wfCtrl.SetParameter("MatchAllProperty", "False");
                                            wfCtrl.SetParameter("MatchAllPropertyForParent", "False");
                                            wfCtrl.SetParameter("ControlType", "None");
                                            if (list[34] != "")
                                            {
                                                Image img = Image.FromFile(list[34]);
                                                wfCtrl.SetParameter("IconImage", img);
                                                wfCtrl.SetParameter("BackgroundImage", img);
                                            }
                                            if (list[35] != "")
                                            {
                                                Image img1 = Image.FromFile(list[35]);
                                                wfCtrl.SetParameter("MouseOverCursor", img1);
                                                wfCtrl.SetParameter("DefaultCursor", img1);
                                            }

                                            break;
                                        case "IE Control":
                                            wfCtrl.Group = "Measure";
                                            wfCtrl.Name = "HTMLControlTestv1";

                                            wfCtrl.InitializeParameters();
                                            if (list[34] != "")
                                            {
                                                Image img = Image.FromFile(list[34]);
                                                wfCtrl.SetParameter("IconImage", img);
                                                wfCtrl.SetParameter("BackgroundImage", img);
                                            }
                                            if (list[35] != "")
                                            {
                                                Image img1 = Image.FromFile(list[35]);
                                                wfCtrl.SetParameter("MouseOverCursor", img1);
                                                wfCtrl.SetParameter("DefaultCursor", img1);
                                            }
                                            break;
                                        case "Image":

                                            // Marks the Image case so the Iteration or
                                            // ApplicationPath step after this switch is skipped
                                            // for it.
                                            isCaseWasCalled = true;

                                            wfCtrl.Group = "Measure";
                                            wfCtrl.Name = "MeasureImageV1";
                                            wfCtrl.InitializeParameters();
                                            wfCtrl.SetParameter("Title", list[13]);
                                            wfCtrl.SetParameter("IndexX", list[25]);
                                            wfCtrl.SetParameter("IndexY", list[26]);
                                            wfCtrl.SetParameter("ShowRegion", list[23]);
                                            wfCtrl.SetParameter("MatchAllProperty", "False");
                                            wfCtrl.SetParameter("MatchAllPropertyForParent", "False");
                                            wfCtrl.SetParameter("ControlType", "None");
                                            int mouseActionCode = System.Convert.ToInt32(list[16]) - 444;
                                            switch (mouseActionCode)
                                            {
                                                case 1:
                                                    wfCtrl.SetParameter("MouseActions", "None");
                                                    break;
                                                case 2:
                                                    wfCtrl.SetParameter("MouseActions", "Left Button Click");
                                                    break;
                                                case 3:
                                                    wfCtrl.SetParameter("MouseActions", "Right Button Click");
                                                    break;
                                                case 4:
                                                    wfCtrl.SetParameter("MouseActions", "Left Button Check");
                                                    break;
                                                case 5:
                                                    wfCtrl.SetParameter("MouseActions", "Right Button Check");
                                                    break;
                                                case 6:
                                                    wfCtrl.SetParameter("MouseActions", "Middle Button Check");
                                                    break;
                                                case 7:
                                                    wfCtrl.SetParameter("MouseActions", "Double Click");
                                                    break;
                                                case 8:
                                                    wfCtrl.SetParameter("MouseActions", "Mouse Move (Node)");
                                                    break;
                                                default:
                                                    wfCtrl.SetParameter("MouseActions", "None");
                                                    break;
                                            }
                                            wfCtrl.SetParameter("MeasureImageAttribute", (System.Convert.ToInt64(list[15])) - 329);
                                            wfCtrl.SetParameter("IconImage", list[29]);
                                            wfCtrl.SetParameter("BackgroundImage", list[29]);
                                            wfCtrl.SetParameter("CompareToIconBackgroundImage", list[29]);
                                            if (list[34] != "")
                                            {
                                                Image img = Image.FromFile(list[34]);
                                                wfCtrl.SetParameter("IconImage", img);
                                                wfCtrl.SetParameter("BackgroundImage", img);
                                                wfCtrl.SetParameter("CompareToIconBackgroundImage", list[29]);

                                            }
                                            if (list[35] != "")
                                            {
                                                Image img1 = Image.FromFile(list[35]);
                                                wfCtrl.SetParameter("MouseOverCursor", img1);
                                                wfCtrl.SetParameter("DefaultCursor", img1);
                                            }

                                            break;
                                        case "Region":
                                            wfCtrl.Group = "Measure";

                                            wfCtrl.Name = "MeasureRegionV1";
                                            wfCtrl.InitializeParameters();
                                            wfCtrl.SetParameter("Name", list[12]);
                                            // Field 17 "0" means LEFT, any other value RIGHT;
                                            // fields 18–21 supply the four region values.
                                            if (list[17].Equals("0"))
                                            {
                                                wfCtrl.SetParameter("Param", "LEFT");
                                            }
                                            else
                                            {
                                                wfCtrl.SetParameter("Param", "RIGHT");
                                            }
                                            wfCtrl.SetParameter("Value", list[18]);
                                            wfCtrl.SetParameter("Value1", list[19]);
                                            wfCtrl.SetParameter("Value2", list[20]);
                                            wfCtrl.SetParameter("Value3", list[21]);

                                            wfCtrl.SetParameter("ControlType", "None");
                                            break;
                                        case "List":
                                            wfCtrl.Group = "Measure";
                                            wfCtrl.Name = "MeasureListV1";
                                            wfCtrl.InitializeParameters();
                                            wfCtrl.SetParameter("Title", list[12]);
                                            wfCtrl.SetParameter("Name", list[19]);
                                            wfCtrl.SetParameter("ClassName", list[13]);
                                            wfCtrl.SetParameter("IndexX", list[25]);
                                            wfCtrl.SetParameter("IndexY", list[26]);
                                            wfCtrl.SetParameter("AccessibleName", list[27]);
                                            wfCtrl.SetParameter("ControlID", list[28]);
                                            // Field 18 must be an integer. A field 17 label
                                            // outside the three listed leaves ControlAttribute
                                            // unset.
                                            wfCtrl.SetParameter("Index", System.Convert.ToInt32(list[18]));
                                            switch (list[17])
                                            {
                                                case "Items Count":
                                                    wfCtrl.SetParameter("ControlAttribute", "ItemsCount");
                                                    break;
                                                case "Selected Text":
                                                    wfCtrl.SetParameter("ControlAttribute", "SelectedText");
                                                    break;
                                                case "Selected Index":

                                                    wfCtrl.SetParameter("ControlAttribute", "SelectedIndex");
                                                    break;
                                            }
                                            wfCtrl.SetParameter("ControlType", "None");
                                            if (list[34] != "")
                                            {
                                                Image img = Image.FromFile(list[34]);
                                                wfCtrl.SetParameter("IconImage", img);
                                                wfCtrl.SetParameter("BackgroundImage", img);
                                            }
                                            if (list[35] != "")
                                            {
                                                Image img1 = Image.FromFile(list[35]);
                                                wfCtrl.SetParameter("MouseOverCursor", img1);
                                                wfCtrl.SetParameter("DefaultCursor", img1);
                                            }

                                            break;

                                        case "Modern UI":
                                            wfCtrl.Group = "Measure";

                                            ModernUIControlStructure modernUIStructure = new ModernUIControlStructure();

                                            // Field 10 is decoded into entries, and the layout
                                            // values come from fixed positions 10, 11 and 14–17.
                                            // In entry 8 the part before the separator is the
                                            // title and the rest is the class name, the reverse of
                                            // the Measure Text case.
                                            string controlData = modernUIStructure.getSC(list[10], true);
                                            string[] windowlist = controlData.Split('å');
                                            int keyLength = windowlist[8].IndexOf("ò");
                                            string title = windowlist[8].Substring(0, keyLength);
                                            string className = windowlist[8].Substring(keyLength + 1);
                                            AAHtmlControl control2 = (AAHtmlControl)WindowAccessabilityManager.GetControlForObjectId(className, typeof(AAHtmlControl));
                                            if (control2.IfWebControlExist)
                                            {
                                                wfCtrl.Name = "ModernUITextv1";
                                            }
                                            else
                                            {
                                                wfCtrl.Name = "MeasureModernUIV1";
                                            }
                                            wfCtrl.InitializeParameters();

                                            wfCtrl.SetParameter("Width", windowlist[15]);
                                            wfCtrl.SetParameter("NextRow", windowlist[14]);
                                            wfCtrl.SetParameter("Title", title);
                                            wfCtrl.SetParameter("Height", windowlist[17]);
                                            wfCtrl.SetParameter("IndexY", windowlist[16]);
                                            wfCtrl.SetParameter("NextColumn", windowlist[11]);
                                            wfCtrl.SetParameter("ClassName", className);
                                            wfCtrl.SetParameter("IndexX", windowlist[10]);

                                            break;
                                        default:
                                            break;

                                    }
                                    // Except for the Image case, field 5 is converted to an
                                    // integer and stored as ApplicationPath for the Window group,
                                    // or as Iteration otherwise.
                                    if (!isCaseWasCalled)
                                    {
                                        if (wfCtrl.Group == "Window")
                                        {
                                            wfCtrl.SetParameter("ApplicationPath", System.Convert.ToInt32(list[5]));
                                        }
                                        else
                                        {
                                            wfCtrl.SetParameter("Iteration", System.Convert.ToInt32(list[5]));
                                        }
                                    }
                                    else
                                    {
                                        // Reset for the next node; the flag is local to this
                                        // node's conversion.
                                        isCaseWasCalled = false;
                                    }
                                    break;
                            }

                        }
                        catch
                        {

                        }

                        RectangleF oldBounds = node.Bounds;
                        // Decision nodes are 30 wide and 20 high. The If DisplayName and type
                        // trait make Diagram_LinkCreated and RelayoutNode treat them as two-way
                        // branches.
                        RectangleF newBounds = new RectangleF(oldBounds.X / 3.5f, node.Bounds.Y / 3.5f, defaultNodeSize.Width, defaultNodeSize.Height + 10);
                        node.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular, GraphicsUnit.Point);
                        node.Shape = Shapes.Decision;
                        node.Bounds = newBounds;
                        // The caption is read from wfCtrl even if the inner try failed part way,
                        // so the text reflects whatever the command holds.
                        node.Text = "C=" + wfCtrl.Caption;
                        node.ToolTip = wfCtrl.EventData;
                        node.AllowIncomingLinks = true;
                        node.AllowOutgoingLinks = true;
                        node.Brush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.FromArgb(230, 230, 230));
                        node.Pen.Color = System.Drawing.Color.FromArgb(159, 159, 159);
                        node.Pen.Width = 0.75f;
                        node.Shape.DisplayName = LocalizedDescriptionAttribute.EnumLabels.GetLabel(WorkflowShapeName.If, null);
                        node.LayoutTraits[WorkflowC.SHAPE_NODE_TYPE_KEY] = WorkflowC.IF;
                        node.LayoutTraits[WorkflowC.DEPTH_LEVEL_KEY] = diagram.Tag;
                        node.Tag = wfCtrl;
                        node.Id = RePopulateWorkFlowID();
                        wfCtrl.CommandID = node.Id.ToString();
                        wTask.Commands.Add(wfCtrl);

                        node.Obstacle = false;
                        node.Transparent = true;
                        node.ImageAlign = MindFusion.Drawing.ImageAlign.Stretch;
                        node.Constraints.MaxHeight = 20;
                        node.Constraints.MinHeight = 20;
                        node.Constraints.MaxWidth = defaultNodeSize.Width;
                        node.Constraints.MinWidth = defaultNodeSize.Width;
                        node.ShadowOffsetX = 1.0f;
                        node.ShadowOffsetY = 1.0f;
                        // Each decision command is followed by an empty XML command in the task's
                        // command list.
                        AddXMLCommand();
                        diagram.Tag = (int)diagram.Tag + 1;

                    }
                }
                // Every link is restyled and given a LINK_TEXT_KEY from its legacy text: T and
                // anything unrecognised become TRUE_KEY, Y becomes IF_TRUE_KEY, and F and N become
                // IF_FALSE_KEY with a dash-dot pen. As a result, GetOutgoingLink can find every
                // link afterwards.
                foreach (DiagramLink link in diagram.Links)
                {
                    link.BaseShapeSize = 5;
                    link.Style = LinkStyle.Polyline;
                    link.ShadowOffsetX = 1.0f;
                    link.ShadowOffsetY = 1.0f;
                    link.Dynamic = true;
                    link.CascadeOrientation = MindFusion.Diagramming.Orientation.Auto;
                    link.HeadShape = MindFusion.Diagramming.ArrowHeads.Triangle;
                    link.HeadShapeSize = 3;
                    link.IntermediateShapeSize = 5;
                    link.AllowMoveStart = true;
                    link.AllowMoveEnd = true;
                    link.Brush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.LightGray);
                    // Same meaning as the showText value CreateLink stores: the link's text is
                    // displayed.
                    link.Tag = true;
                    link.Font = new Font(FontFamily.GenericSansSerif, 9, GraphicsUnit.Point);
                    link.TextStyle = LinkTextStyle.Follow;
                    link.TextAlignment = System.Drawing.StringAlignment.Center;
                    link.Pen.Color = System.Drawing.Color.Black;
                    link.SnapToNodeBorder = true;
                    switch (link.Text)
                    {
                        case "T":
                            link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] = WorkflowC.TRUE_KEY;
                            break;
                        case "F":

                            link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] = WorkflowC.IF_FALSE_KEY;
                            link.Pen.DashStyle = DashStyle.DashDot;
                            break;
                        case "Y":
                            link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] = WorkflowC.IF_TRUE_KEY;
                            break;
                        case "N":
                            link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] = WorkflowC.IF_FALSE_KEY;
                            link.Pen.DashStyle = DashStyle.DashDot;
                            break;
                        default:
                            link.LayoutTraits[WorkflowC.LINK_TEXT_KEY] = WorkflowC.TRUE_KEY;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// propertyPairs holds 'å'-separated "key=value" pairs, and wfCtrl must already be set. The result
        /// is wfCtrl with its ConXml parameter filled.
        /// </summary>
        private void MakeCommand(string command, string propertyPairs, string controlPath, bool iscis, string windowIndicator)
        {
            // Each pair is split at its first '=', so "Title=Save=As" gives key Title and value
            // "Save=As". A pair with no '=' makes Substring throw, and that exception is not
            // caught here.
            string[] propList = propertyPairs.Split('å');
            wfCtrl.InitializeParameters();
            CommandMigrator objab = new CommandMigrator();
            objab.Cmd = (Command)wfCtrl;
            objab.WindowIndicator = windowIndicator;
            SortedList parms = null;
            if (controlPath != string.Empty)
            {
                objab.Path = controlPath;

            }
            // Common properties are applied before the per-pair loop, so individual pairs can
            // override them.
            objab.SetMWCCommonProperty();


            foreach (string prop in propList)
            {
                int i = prop.IndexOf('=');
                string paraKey = prop.Substring(0, i);
                string paraVal = prop.Substring(i + 1);
                // Every pair goes to setMWCBaseXML before SetMWCProperty. Only SetMWCProperty
                // errors are caught; they are shown in a message box and the loop carries on with
                // the next pair.
                objab.setMWCBaseXML(paraKey, paraVal);
                try
                {
                    objab.SetMWCProperty(paraKey, paraVal);
                }
                catch (Exception exe)
                {
                    System.Windows.Forms.MessageBox.Show(exe.Message, "Error");
                }
            }
            // Window-group commands also receive every pair through SetCommandProperty, after the
            // general pass.
            if (wfCtrl.Group == "Window")
            {
                foreach (string def in propList)
                {
                    int ij = def.IndexOf('=');
                    string paraKey = def.Substring(0, ij);
                    string paraVal = def.Substring(ij + 1);
                    objab.SetCommandProperty(paraKey, paraVal);
                }
            }
            wfCtrl = objab.Cmd;
            parms = objab.PropertyList;
            ControlProperties objcontrol = new ControlProperties();
            // The property list is copied into two parallel arrays in the list's key order and
            // serialised into ConXml, after which the command is validated.
            objcontrol.PropertyKeys = new string[parms.Count];
            objcontrol.PropertyValues = new string[parms.Count];
            objcontrol.path = objab.ConvertPath();
            for (int ii = 0; ii < parms.Count; ii++)
            {
                objcontrol.PropertyKeys[ii] = parms.GetKey(ii).ToString();
                objcontrol.PropertyValues[ii] = parms[parms.GetKey(ii)].ToString();

            }
            wfCtrl.SetParameter("ConXml", global::Serialization.ControlSerializer.Serialize(objcontrol, typeof(ControlProperties)));
            wfCtrl.Validate();
        }
        #endregion

        #region Declaration

        private IContainer components;
        private TableLayoutPanel tableLayout1;
        private TableLayoutPanel tableLayout;
        private SplitContainer splitContainer1;
        private PictureBox pictureBox6;
        private PictureBox pictureBox7;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private DiagramView diagramView;
        private MindFusion.Diagramming.Diagram diagram;
        private Panel panel2;
        private DiagramLink diaLink3;
        #endregion
        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a fixed-height top row, a toolbox column of picture boxes
        /// whose Tags hold image resource URIs (the RunTask one hidden), and the diagram view that
        /// fills the rest. It also wires the two link events and the Load handler, and sets the Tag
        /// title format that InitializeTask uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.diagramView = new MindFusion.Diagramming.WinForms.DiagramView();
            this.diagram = new MindFusion.Diagramming.Diagram();
            this.tableLayout1.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout1
            // 
            this.tableLayout1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(192)))));
            this.tableLayout1.ColumnCount = 1;
            this.tableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout1.Controls.Add(this.tableLayout, 0, 1);
            this.tableLayout1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout1.Location = new System.Drawing.Point(0, 0);
            this.tableLayout1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout1.Name = "tableLayout1";
            this.tableLayout1.RowCount = 2;
            this.tableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout1.Size = new System.Drawing.Size(1078, 672);
            this.tableLayout1.TabIndex = 0;
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 154F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayout.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayout.Controls.Add(this.panel2, 1, 0);
            this.tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout.Location = new System.Drawing.Point(0, 48);
            this.tableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 1;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.Size = new System.Drawing.Size(1078, 624);
            this.tableLayout.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(8, 5);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(8, 5, 5, 5);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox6);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox7);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox3);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox2);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer1.Size = new System.Drawing.Size(141, 614);
            this.splitContainer1.SplitterDistance = 26;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 0;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::TA.TaskMigration.TaskMigration.Properties.Resources.RunTask;
            this.pictureBox6.Location = new System.Drawing.Point(25, 279);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(99, 35);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 9;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Tag = "pack://application:,,,/TaskMigration;component/Images/toolbaricon6.PNG";
            this.pictureBox6.Visible = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::TA.TaskMigration.TaskMigration.Properties.Resources.End;
            this.pictureBox7.Location = new System.Drawing.Point(24, 222);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(100, 35);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 8;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Tag = "pack://application:,,,/TaskMigration;component/Images/toolbaricon7_1.PNG";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::TA.TaskMigration.TaskMigration.Properties.Resources.If;
            this.pictureBox3.Location = new System.Drawing.Point(24, 130);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(101, 70);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 7;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Tag = "pack://application:,,,/TaskMigration;component/Images/toolbaricon3.PNG";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::TA.TaskMigration.TaskMigration.Properties.Resources.ForNext;
            this.pictureBox2.Location = new System.Drawing.Point(25, 73);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(99, 35);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "pack://application:,,,/TaskMigration;component/Images/toolbaricon2.PNG";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TA.TaskMigration.TaskMigration.Properties.Resources.Start;
            this.pictureBox1.Location = new System.Drawing.Point(24, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 35);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "pack://application:,,,/TaskMigration;component/Images/toolbaricon1.PNG";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.diagramView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(160, 5);
            this.panel2.Margin = new System.Windows.Forms.Padding(6, 5, 5, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(913, 614);
            this.panel2.TabIndex = 3;
            // 
            // diagramView
            // 
            this.diagramView.AllowDrop = true;
            this.diagramView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
            this.diagramView.Diagram = this.diagram;
            this.diagramView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramView.DrawLinkCursor = System.Windows.Forms.Cursors.Default;
            this.diagramView.Location = new System.Drawing.Point(0, 0);
            this.diagramView.Margin = new System.Windows.Forms.Padding(5);
            this.diagramView.MiddleButtonActions = MindFusion.Diagramming.MouseButtonActions.Scroll;
            this.diagramView.Name = "diagramView";
            this.diagramView.PreviewOptions.DisplayPrintDialog = true;
            this.diagramView.RightButtonActions = MindFusion.Diagramming.MouseButtonActions.RubberBand;
            this.diagramView.Size = new System.Drawing.Size(911, 612);
            this.diagramView.TabIndex = 0;
            // 
            // diagram
            // 
            this.diagram.AllowUnconnectedLinks = true;
            this.diagram.AutoHighlightRows = true;
            this.diagram.BackBrush = new MindFusion.Drawing.SolidBrush(System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(178))))));
            this.diagram.DynamicLinks = true;
            this.diagram.LinksSnapToBorders = true;
            this.diagram.ValidityChecks = false;
            this.diagram.LinkCreating += new MindFusion.Diagramming.LinkValidationEventHandler(this.Diagram_LinkCreating);
            this.diagram.LinkCreated += new MindFusion.Diagramming.LinkEventHandler(this.Diagram_LinkCreated);
            // 
            // frmWorkFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1078, 672);
            this.Controls.Add(this.tableLayout1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmWorkFlow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Workflow Processor - {0}";
            this.Text = "Workflow Processor";
            this.Load += new System.EventHandler(this.WorkFlow_Load);
            this.tableLayout1.ResumeLayout(false);
            this.tableLayout1.PerformLayout();
            this.tableLayout.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
