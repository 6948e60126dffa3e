/*
 * Maps each workflow shape and link kind to a fixed number from 1 to 10. Through
 * LocalizedDescriptionAttribute.EnumLabels it also maps each to a label text, such as "Decision"
 * for If, "Rectangle" for RunTask and "RoundRect" for Connector.
 */
using MindFusion.Diagramming;

using MindFusion.Diagramming.WinForms;

using TA.Diagram;

using System;

using System.Windows.Forms;




using System.Reflection;


namespace TA.TaskMigration

{
    /// <summary>

    /// Enum containing the shape contained in the forst page(Main Module) of task migration tool.

    /// </summary>

    internal enum WorkflowShapeName

    {

        [LocalizedDescriptionAttribute.EnumLabels("Start")]

        Start=1,



        [LocalizedDescriptionAttribute.EnumLabels("End")]

        End = 2,



        [LocalizedDescriptionAttribute.EnumLabels("Decision")]

        If = 3,



        [LocalizedDescriptionAttribute.EnumLabels("Rectangle")]

        RunTask = 4,



        [LocalizedDescriptionAttribute.EnumLabels("Successful")]

        SuccessfulLink = 5,



        [LocalizedDescriptionAttribute.EnumLabels("Unsuccessful")]

        UnsuccessfulLink = 6,



        [LocalizedDescriptionAttribute.EnumLabels("true")]

        TrueLink = 7,



        [LocalizedDescriptionAttribute.EnumLabels("false")]

        FalseLink = 8,


        [LocalizedDescriptionAttribute.EnumLabels("RoundRect")]

        Connector = 9,
        /// <summary>
        /// For_Next is the only member without an EnumLabels attribute, so it has no label text.
        /// </summary>
        For_Next = 10

    }
}
