// Stand-in for the object access bridge library: technology, object type and property name enums, roles, StringEnum.
namespace AAObjectAccessBridge
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Capture technology; member names are stored as text.
    /// </summary>
    public enum AAOABTechnologyType
    {
        Undefined = 0, MicrosoftIE, MicrosoftUIA, Java, MicrosoftActiveAccessibility, QtAccessibility, WebAccessibility
    }

    /// <summary>
    /// Object type; ANY is the default and the "not found" value.
    /// </summary>
    public enum AAOABObjectType
    {
        ANY, Application, Button, Calendar, Canvas, CellRenderer, Chart, CheckBox, ColorChooser, Combobox, Component,
        Console, DataGrid, DateTime, DesktopIcon, Dialog, DirectoryCombo, Document, DropDown, Edit, FileChooser, Frame,
        Group, Header, Icon, Image, JavaApplet, Label, Link, ListBox, ListItem, ListView, Menu, MenuBar, MenuItem,
        MultipleWindow, OptionPane, Pane, Panel, Password, ProgressBar, RadioButton, RadioGroup, RootPane, ScrollBar,
        Separator, Splitter, StatusBar, TabControl, TabPage, Table, TableCell, TableColumn, TableHeader, TableRow, Text,
        ToggleButton, ToolBar, ToolTip, Tree, TreeViewItem, UAWindow, Viewer, Window
    }

    /// <summary>
    /// Text of an enum member, read by <see cref="StringEnum.GetStringValue"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            this.Value = value;
        }

        public string Value { get; }
    }

    /// <summary>
    /// Object property names; each text is the name written as PN.
    /// </summary>
    public enum AAOABObjectPropertyName
    {
        [StringValue("AccPath")] AccPath, [StringValue("AccText")] AccText, [StringValue("AccValue")] AccValue,
        [StringValue("Action")] Action, [StringValue("ActionRelaSize")] ActionRelaSize,
        [StringValue("AutomationId")] AutomationId, [StringValue("CellTable")] CellTable,
        [StringValue("ChildSucc")] ChildSucc, [StringValue("ChildVisual")] ChildVisual, [StringValue("Class")] Class,
        [StringValue("ControlAccPath")] ControlAccPath, [StringValue("ControlClass")] ControlClass,
        [StringValue("ControlPath")] ControlPath, [StringValue("DefaultFontColorString")] DefaultFontColorString,
        [StringValue("DefaultFontFamilyAttribute")] DefaultFontFamilyAttribute,
        [StringValue("DefaultFontNameAttribute")] DefaultFontNameAttribute,
        [StringValue("DefaultFontSizeAttribute")] DefaultFontSizeAttribute,
        [StringValue("DefaultFontSizeAttributeString")] DefaultFontSizeAttributeString,
        [StringValue("Description")] Description, [StringValue("DescriptionText")] DescriptionText,
        [StringValue("EditableText")] EditableText, [StringValue("FontIcon")] FontIcon,
        [StringValue("FramnTitle")] FramnTitle, [StringValue("Height")] Height, [StringValue("Id")] Id,
        [StringValue("IgnoreAccPath")] IgnoreAccPath, [StringValue("Index")] Index,
        [StringValue("JavaType")] JavaType, [StringValue("LocationIcon")] LocationIcon,
        [StringValue("MatchedHeight")] MatchedHeight, [StringValue("MatchedWidth")] MatchedWidth,
        [StringValue("MatchedX")] MatchedX, [StringValue("MatchedY")] MatchedY, [StringValue("MoveClick")] MoveClick,
        [StringValue("Name")] Name, [StringValue("Object")] Object, [StringValue("ObjectAction")] ObjectAction,
        [StringValue("ObjectClassName")] ObjectClassName, [StringValue("ObjectIndex")] ObjectIndex,
        [StringValue("ObjectLabeliedString")] ObjectLabeliedString, [StringValue("ObjectState")] ObjectState,
        [StringValue("Objecttextattribute")] Objecttextattribute, [StringValue("Optional")] Optional,
        [StringValue("Parent")] Parent, [StringValue("ParentClass")] ParentClass,
        [StringValue("ReturnState")] ReturnState, [StringValue("Role")] Role, [StringValue("State")] State,
        [StringValue("Value")] Value, [StringValue("Width")] Width, [StringValue("Window")] Window,
        [StringValue("WindowTitle")] WindowTitle, [StringValue("isEnable")] isEnable,
        [StringValue("isFromPoint")] isFromPoint, [StringValue("x")] x, [StringValue("y")] y
    }

    /// <summary>
    /// A role name and the object type it maps to.
    /// </summary>
    public class AAOABObjectRole
    {
        public AAOABObjectRole(string name, AAOABObjectType type)
        {
            this.Name = name;
            this.Type = type;
        }

        public string Name { get; }

        public AAOABObjectType Type { get; }
    }

    /// <summary>
    /// Reads the <see cref="StringValueAttribute"/> text of an enum member.
    /// </summary>
    public static class StringEnum
    {
        /// <summary>
        /// Returns the member's attribute text, or the member name when it has none.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field == null ? null : (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute));
            return attribute != null ? attribute.Value : value.ToString();
        }
    }
}
