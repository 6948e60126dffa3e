/*
 * Builds a task through a core task model by a series of calls on one instance, which is exposed
 * to COM through its ProgId, and converts or copies related files (logs, visual logs, folders, run
 * suites, workflows, reports) into destination paths. A caller creates a task, then for each
 * command calls CreateCommand, sets scalar, image, array, list or serialized keystroke and mouse
 * parameters, and calls SaveCommand to append it; SaveTask writes the result to disk. The fields
 * task, command, arrayValues, listValues and mousewheelList carry this in-progress state between
 * calls, so the calls depend on their order and one instance builds one task at a time. Avatar
 * calls build an avatar and a tree of object nodes in _avatar and parentObjNode before adding them
 * to a global or local store. When the server-migration flag is set, saved files under a
 * RuntimeFiles path are also recorded in an XML register file.
 */
namespace TA.TaskMigration
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    using TA.Core;
    using TA.Core.CommonFiles;
    using MindFusion.Common;
    using MindFusion.Diagramming;
    using MindFusion.Diagramming.WinForms;
    using System.Xml.Serialization;
    using System.Drawing;
    using TA.Common;
    using TA.Core.Shared.Enums;
    using TA.Core.TaskModel.CommandModel.ParameterModel;
    using global::App.SmartMigration;
    using global::HtmlCommandConversion;
    using global::TaskMigration.Converters;
    using global::Serialization;
    using global::FileTypes;

    /// <summary>
    /// TATaskMigration class
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ProgId("TATaskMigration"), Guid("C7D5EAE3-7DA3-43E8-A036-E3725031B3F1")]
    public class TATaskMigration : ITATaskMigration
    {
        #region TA7 Objects

        /// <summary>
        /// ITask Object
        /// </summary>
        public TA.Core.TaskModel.ITask task;

        /// <summary>
        /// ICommand Object
        /// </summary>
        public TA.Core.TaskModel.CommandModel.ICommand command;

        #endregion

        /// <summary>
        /// To store multidimensional array values
        /// </summary>
        string[,] arrayValues;

        /// <summary>
        /// To store list values
        /// </summary>
        List<string> listValues;

        /// <summary>
        /// To store Mousewheel object values
        /// </summary>
        List<MouseEvent> mousewheelList;

        /// <summary>
        /// Global avatar file shared by the avatar methods: MigrateAvatarProperty opens or creates
        /// it on its first call, IsavatarPresent may open it for a lookup, AvatarImaage adds
        /// avatars to it, and MigrateAvatar saves and closes it.
        /// </summary>
        public TA.Core.CommonFiles.Avatar.AvatarFile aFile;
        /// <summary>
        /// Avatar currently being built: MigrateAvatarProperty replaces it on every call,
        /// AvatarTechnoloy and the node methods read and fill it, and AvatarImaage finally adds it
        /// to the global file or the task's local store.
        /// </summary>
        public TA.Core.CommonFiles.Avatar.Avatar _avatar;
        /// <summary>
        /// Root object node of the current avatar. MigrateAvatarNode replaces it whenever it meets
        /// a root-level node and hangs later nodes beneath it; AvatarImaage then makes it the
        /// avatar's RootNode.
        /// </summary>
        public TA.Core.CommonFiles.Avatar.ObjectNode parentObjNode;

        /// <summary>
        /// To store avatar command data counter 
        /// </summary>
        public int avatarcnt;
        /// <summary>
        /// To store properties of xml
        /// </summary>
        Dictionary<string, string> _PropertySet;

        /// <summary>
        /// Whether the property set is created
        /// </summary>
        bool _PropertySetCreated = false;

        /// <summary>
        /// To check migration is from TAServer Migration
        /// </summary>
        public bool _isTAServerMigration = false;
        /// <summary>
        /// Path of the RMS master file
        /// </summary>
        string rmsMasterFilePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="TATaskMigration" /> class.
        /// </summary>
        public TATaskMigration()
        {
            // The mouse list is shared by the scroll and move commands; both save methods
            // serialize it and then clear it, so events recorded for one command never carry into
            // the next.
            this.mousewheelList = new List<MouseEvent>();
            // The property-code map stays empty until the first MigrateAvatarProperty call fills
            // it through SetPropertyset.
            this._PropertySet = new Dictionary<string, string>();
            // The register path is built by plain concatenation, so whatever GetApplicationPath
            // returns is joined directly with "Work", a separator and the register file name.
            this.rmsMasterFilePath = global::Common.Routines.GetApplicationPath() + "Work" + Path.DirectorySeparatorChar + global::Common.AAESConstants.RMSMasterFileName;
            // Shared core initialization runs on every construction, before this instance creates
            // any task or command object.
            TA.Core.Shared.Common.Initialize
                (TA.Core.Shared.Common.ProductName,
                "TAMigrationUtility.License.cer",
                "00000000-0000-0000-0000-000000000000",
                ProductTypes.MigrationUtility,
                CertificateTypes.Full);
        }

        #region Task / Command / Parameters

        /// <summary>
        /// Create new TA 746 task
        /// Core 7 Task object will initialize with all the vairables and avatars
        /// </summary>
        public void CreateTask()
        {
            // An exception from the Task constructor is swallowed and task keeps its previous
            // value, null on a new instance, so later calls work on that earlier task or fail on
            // null.
            try
            {
                this.task = new TA.Core.TaskModel.Task();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To initialize the command with group and command name
        /// </summary>
        /// <param name="groupName"> Task group name</param>
        /// <param name="commandName">Command name</param>
        public void CreateCommand(string groupName, string commandName)
        {
            // The command is bound to the current task but not yet added to it; SaveCommand does
            // that. Calling CreateCommand again before SaveCommand replaces the field, and the
            // unsaved command is dropped.
            this.command = new TA.Core.TaskModel.CommandModel.Command(this.task, groupName, commandName);
        }

        /// <summary>
        /// To add paramet values
        /// </summary>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="value">Parameter value</param>
        /// <returns>Parameter set or not</returns>
        public string SetParameter(string parameterName, string value)
        {
            // Returns the core command's result string as it is; nothing is caught here, so
            // calling it before CreateCommand throws NullReferenceException to the caller.
            return this.command.SetParameter(parameterName, value);
        }

        /// <summary>
        /// To save Command
        /// </summary>
        public void SaveCommand()
        {
            // Appends the current command to the task's list; it must follow CreateCommand and the
            // parameter calls. Calling it again without a new CreateCommand passes the same
            // command object to Add a second time.
            this.task.Commands.Add(this.command);
        }

        /// <summary>
        /// To save the task
        /// </summary>
        public string SaveTask(string taskFilePath, string password, bool editTime, bool playTime)
        {
            //Check directory is exist or not.  If not create the directory
            string dirPath = Path.GetDirectoryName(taskFilePath);
            // The destination directory is created before the null check below, so it is created
            // even when there is no task and nothing gets saved.
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            string msg = string.Empty;
            if (this.task != null)
            {
                // Save reports success with an empty string; any other text is treated by the rest
                // of this method as a failure message.
                msg = this.task.Save(taskFilePath, password, editTime, playTime);
            }

            // Stops before log cleanup, image export and register updates when there is no task or
            // Save returned a message; with no task the returned string is empty.
            if (this.task == null || !string.IsNullOrEmpty(msg))
            {
                return msg;
            }
            // Only .amc and .alg destinations lead to deletion; its returned error text is not
            // looked at here.
            this.DeleteOldLogsAndImages(taskFilePath);

            // Exports each snap-enabled command's ImageIndicator image into an images folder
            // derived from the task's FilePath; every failure in there is swallowed.
            UpdateImages(this.task);
            // Register entries are written only when the path contains the text RuntimeFiles and
            // IsTAServerMigration set the flag to true.
            if (taskFilePath.Contains("RuntimeFiles") && _isTAServerMigration)
            {
                // msg is empty at this point, which AddToRmsMaster requires before it writes
                // anything to the register.
                AddToRmsMaster(taskFilePath, msg, "Insert", this.task.Properties.Created);
                string fPath = string.Empty;
                if (this.task.TaskType == TA.Core.Shared.Enums.TaskTypes.General)
                {
                    // The parent folder's path plus ".atf": for "C:\R\RuntimeFiles\T1\T1.amc" the
                    // last separator sits before "T1.amc", giving "C:\R\RuntimeFiles\T1.atf",
                    // which is registered with the task type name as its type.
                    fPath = taskFilePath.Substring(0, taskFilePath.LastIndexOf(Path.DirectorySeparatorChar)) + ".atf";
                    AddToRmsMaster(fPath, msg, Convert.ToString(this.task.TaskType), this.task.Properties.Created);
                }
            }
            // On this path msg is always empty, signalling success to the caller.
            return msg;

        }
   

        /// <summary>
        /// Saves the image indicators of the task commands to the images folder.
        /// </summary>
        /// <param name="ccTask">The task.</param>
        private static void UpdateImages(TA.Core.TaskModel.ITask ccTask)
        {
            // Every failure, such as an unwritable folder or a bad image, is swallowed, so image
            // export can never turn a successful save into a failure.
            try
            {
                string imagePath = string.Empty;
                // A task without commands has nothing to export.
                if (ccTask == null || ccTask.Commands == null || ccTask.Commands.Count == 0) return;

                if (!string.IsNullOrEmpty(ccTask.FilePath))
                {
                    string tmpImages = ccTask.FilePath;
                    // The folder is built around the first separator, not the last: FilePath
                    // "C:\Work\T.amc" gives "C:\" then "C:\Logs(Images)\" then
                    // "C:\Logs(Images)\Work\T.amc", so the folder name ends with the task's own
                    // file name and extension.
                    tmpImages = tmpImages.Substring(0, tmpImages.IndexOf(Path.DirectorySeparatorChar) + 1);
                    tmpImages = tmpImages + "Logs(Images)" + Path.DirectorySeparatorChar;
                    tmpImages = tmpImages + ccTask.FilePath.Substring(ccTask.FilePath.IndexOf(Path.DirectorySeparatorChar) + 1);
                    if (!System.IO.Directory.Exists(tmpImages))
                    {
                        System.IO.Directory.CreateDirectory(tmpImages);
                    }
                    foreach (TA.Core.TaskModel.CommandModel.ICommand command in ccTask.Commands)
                    {
                        // Only commands with AllowSnap set export their image.
                        if (command.AllowSnap)
                        {
                            if (command.Parameters != null)
                            {
                                foreach (TA.Core.TaskModel.CommandModel.ParameterModel.IParameter param in command.Parameters)
                                {
                                    // The base type is compared by its full name, so only
                                    // string-valued ImageIndicator parameters are handled; that
                                    // string is taken as the image file name inside the images
                                    // folder.
                                    if (param.Name.Equals("ImageIndicator") && param.BaseValue.Type.ToString().Equals("System.String"))
                                    {
                                        imagePath = (string)command.GetParameter(param.Name);
                                        if (!string.IsNullOrEmpty(imagePath))
                                        {
                                            if (imagePath.StartsWith(""))
                                            {
                                                imagePath = imagePath.Substring(1);
                                            }
                                            // An image file that already exists is left alone, so
                                            // repeated saves do not rewrite it.
                                            if (!System.IO.File.Exists(Path.Combine(tmpImages, imagePath)))
                                            {
                                                // The result of this second overload is used only
                                                // when it is an Image; it is saved as JPEG
                                                // regardless of the extension in the file name.
                                                System.Drawing.Image imgInd = command.GetParameter(param.Name, true) as System.Drawing.Image;
                                                if (imgInd != null)
                                                    imgInd.Save(Path.Combine(tmpImages, imagePath), System.Drawing.Imaging.ImageFormat.Jpeg);
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To Enable or Disable the command
        /// </summary>
        /// <param name="bIsDisabled">Command (enable / disable) status</param>
        public void EnableDisableCommand(bool bIsDisabled)
        {
            // Takes the disabled state, not the enabled state: InsertKeystrokeCommand negates its
            // enable argument, while the mouse save methods pass their isDisable argument straight
            // through.
            this.command.IsDisabled = bIsDisabled;
        }

        /// <summary>
        /// To add image indicator 
        /// </summary>
        /// <param name="path"> Image path </param>
        public void SetImageIndicator(string path)
        {
            // A missing or unreadable file throws inside the try and is ignored, leaving
            // ImageIndicator unset on the command.
            try
            {
                // Image.FromFile keeps the file locked while the image is alive; disposing right
                // after SetParameter releases that lock.
                System.Drawing.Image imageTemplate = System.Drawing.Image.FromFile(path);
                this.command.SetParameter("ImageIndicator", imageTemplate);
                imageTemplate.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To add image parameter 
        /// </summary>
        /// <param name="name"> Parameter name </param>
        /// <param name="imagepath"> Image path </param>
        public void SetImageParameter(string name, string imagepath)
        {
            // Same pattern as SetImageIndicator but under a caller-chosen parameter name; any load
            // or set failure is ignored and the parameter stays unset.
            try
            {
                System.Drawing.Image imageTemplate = System.Drawing.Image.FromFile(imagepath);
                this.command.SetParameter(name, imageTemplate);
                imageTemplate.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To create multidimensional array
        /// </summary>
        /// <param name="rows"> Number of rows</param>
        /// <param name="cols"> Number of coloumns</param>
        public void CreateNewArray(int rows, int cols)
        {
            // Zero or negative sizes leave the previous array in place, so later SetArrayElement
            // calls write into that earlier array.
            if (rows <= 0 || cols <= 0) return;
            this.arrayValues = new string[rows, cols];
        }

        /// <summary>
        /// To set each element of the multidimensional array
        /// </summary>
        /// <param name="row"> Row index </param>
        /// <param name="col"> Coloumn index </param>
        /// <param name="value"> Value</param>
        public void SetArrayElement(int row, int col, string value)
        {
            // No bounds check: row and col are zero-based and must stay below the sizes given to
            // CreateNewArray, otherwise IndexOutOfRangeException reaches the caller.
            arrayValues[row, col] = value;
        }

        /// <summary>
        /// To set blank multidimentional array parameter
        /// </summary>
        /// <param name="name"> Parameter name </param>
        public void SetBlankArrayParameter(string name)
        {
            // Replaces the shared array with an empty 0-by-0 one, discarding elements set so far,
            // and stores that empty array on the command.
            arrayValues = new string[0, 0];
            this.command.SetParameter(name, arrayValues);
        }

        /// <summary>
        /// To set multidimentional array parameter
        /// </summary>
        /// <param name="name"> Parameter name </param>
        public void SetArrayParameter(string name)
        {
            // An absent or zero-element array is not stored at all, so an empty array parameter
            // has to go through SetBlankArrayParameter instead.
            if (this.arrayValues == null || arrayValues.Length == 0) return;
            this.command.SetParameter(name, this.arrayValues);
            // A new empty array is assigned rather than the old one being cleared, so the array
            // object already handed to the command keeps its values.
            arrayValues = new string[0, 0];
        }

        /// <summary>
        /// To create new list 
        /// </summary>
        public void CreateNewList()
        {
            // Starts a fresh shared list for AddListElement, SetListParameter or SaveListVariable.
            this.listValues = new List<string>();
        }

        /// <summary>
        /// To add new element to the list
        /// </summary>
        /// <param name="value"> Value to be added to the list</param>
        public void AddListElement(string value)
        {
            // Throws NullReferenceException if no list has been created on this instance yet.
            this.listValues.Add(value);
        }

        /// <summary>
        /// To set list parameter to command
        /// </summary>
        /// <param name="name"> List name</param>
        public void SetListParameter(string name)
        {
            // Hands the shared list to the command, then empties that same List object so the next
            // values start from nothing; a new List is made only by CreateNewList,
            // SetBlankListParameter or SetListTypParameter.
            this.command.SetParameter(name, this.listValues);
            this.listValues.Clear();
        }

        /// <summary>
        /// To set blank list parameter to the command
        /// </summary>
        /// <param name="name"> List name</param>
        public void SetBlankListParameter(string name)
        {
            // A new empty list is created and stored, so earlier values stay in whatever list
            // object held them.
            this.listValues = new List<string>();
            this.command.SetParameter(name, this.listValues);
        }

        #endregion




        #region Variable

        /// <summary>
        /// To add variables to the task
        /// </summary>
        /// <param name="name"> Name of the variable</param>
        /// <param name="type">Variable type</param>
        /// <param name="value"> Variable value</param>
        /// <param name="subvalue">Variable sub value</param>
        public void AddVariableValue(string name, string type, string value, string subvalue)
        {
            // Any failure, such as an unknown type name or a missing task, is swallowed and no
            // variable is added.
            try
            {
                TA.Core.TaskModel.VariableModel.Variable variable;
                // Enum.Parse is case-sensitive here; a type that names no ValueTypes member throws
                // and ends the method through the catch.
                variable = new TA.Core.TaskModel.VariableModel.Variable(this.task, name, (TA.Core.TaskModel.VariableModel.Variable.ValueTypes)Enum.Parse(typeof(TA.Core.TaskModel.VariableModel.Variable.ValueTypes), type), value);

                // For ExcelFile, value is the file path and subvalue the column name, and the
                // variable is set to read by column.
                if (type.Equals("ExcelFile"))
                {
                    variable.FilePath = value;
                    variable.ColumnName = subvalue;
                    variable.ExcelCsvOption = TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Column;
                }
                // For Database, value is the connection string and subvalue the SQL query.
                if (type.Equals("Database"))
                {
                    variable.ConnString = value;
                    variable.SqlQuery = subvalue;
                }
                // Removing an existing variable of the same name first keeps one variable per
                // name; the replacement is appended at the end of the collection.
                if (this.task.Variables[name] != null)
                {
                    this.task.Variables.Remove(this.task.Variables[name]);
                }

                this.task.Variables.Add(variable);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To add random variables
        /// </summary>
        /// <param name="name"> Name of the variable</param>
        /// <param name="randomType">Random type</param>
        /// <param name="textLength"> Text length </param>
        /// <param name="from"> From index </param>
        /// <param name="to">To index</param>
        public void AddVariableRandom(string name, string randomType, int textLength, int from, int to)
        {
            // No try block here, so an unknown randomType or a missing task throws straight to the
            // caller.
            var variable = new TA.Core.TaskModel.VariableModel.Variable(this.task, name, (TA.Core.TaskModel.VariableModel.Variable.RandomTypes)Enum.Parse(typeof(TA.Core.TaskModel.VariableModel.Variable.RandomTypes), randomType), textLength, from, to);
            // As in AddVariableValue, a variable with the same name is removed first, so the
            // latest call wins.
            if (this.task.Variables[name] != null)
            {
                this.task.Variables.Remove(this.task.Variables[name]);
            }
            this.task.Variables.Add(variable);
        }

        /// <summary>
        /// To Create List Variable
        /// </summary>
        /// <param name="name"> Name of the variable</param>
        /// <param name="makeRandom">has to be randomize or not</param>
        /// <param name="valueType">Variable type</param>
        /// <param name="value">Variable value</param>
        /// <param name="subvalue"> Variable sub value</param>
        /// <param name="excelopt">Excel option as file/sheet  </param>
        public void CreateListVariable(string name, bool makeRandom, string valueType, string value, string subvalue, string subvalue1, string excelopt)
        {
            TA.Core.TaskModel.VariableModel.Variable variable;
            // ArrayOptions.Sheet is passed for every list variable; valueType must name a
            // ValueTypes member or Enum.Parse throws to the caller, since this method has no
            // catch.
            variable = new TA.Core.TaskModel.VariableModel.Variable(this.task, name, makeRandom, (TA.Core.TaskModel.VariableModel.Variable.ValueTypes)Enum.Parse(typeof(TA.Core.TaskModel.VariableModel.Variable.ValueTypes), valueType), TA.Core.TaskModel.VariableModel.Variable.ArrayOptions.Sheet);
            if (valueType.Equals("File"))
            {
                variable.FilePath = value;
            }
            // For CSV, excelopt decides how subvalue is used: Column sets ColumnName, Sheet sets
            // RowName, and Cell sets FromCell from subvalue and ToCell from subvalue1. Any other
            // excelopt keeps the option the constructor chose.
            if (valueType.Equals("CSV"))
            {
                variable.FilePath = value;
                if (excelopt == "Sheet")
                {
                    variable.ExcelCsvOption = TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Sheet;
                }
                if (excelopt == "Column")
                {
                    variable.ExcelCsvOption = TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Column;
                }
                if (excelopt == "Cell")
                {
                    variable.ExcelCsvOption = TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Cell;
                }

                // These checks read the option after it has been set, so they also apply when
                // excelopt matched nothing and the constructor's option is one of these three.
                if (variable.ExcelCsvOption == TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Column)
                {
                    variable.ColumnName = subvalue;
                }
                if (variable.ExcelCsvOption == TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Sheet)
                {
                    variable.RowName = subvalue;
                }
                if (variable.ExcelCsvOption == TA.Core.TaskModel.VariableModel.Variable.ExcelCSVOptions.Cell)
                {
                    variable.FromCell = subvalue;
                    variable.ToCell = subvalue1;
                }
            }

            // For Database, value is the connection string and subvalue the query, as in
            // AddVariableValue.
            if (valueType.Equals("Database"))
            {
                variable.ConnString = value;
                variable.SqlQuery = subvalue;
            }
            // Same replace-by-name rule as the other variable methods.
            if (this.task.Variables[name] != null)
            {
                this.task.Variables.Remove(this.task.Variables[name]);
            }
            this.task.Variables.Add(variable);
        }       

        /// <summary>
        /// To add variable values to list
        /// </summary>
        /// <param name="name"> Name of the variable</param>
        public void SaveListVariable(string name)
        {
            try
            {
                // Stores the shared list built with CreateNewList and AddListElement as the
                // variable's value; a name with no variable throws and is ignored.
                this.task.Variables[name].Value = this.listValues;

            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Window

        /// <summary>
        /// To add new window indicator
        /// </summary>
        /// <param name="wndtitle">Window title</param>
        /// <param name="wndclass">Window class</param>
        /// <param name="wndapppath"> Application path</param>
        /// <param name="left"> Window left</param>
        /// <param name="top"> Window top</param>
        /// <param name="width"> Window width</param>
        /// <param name="height"> Window height</param>
        /// <param name="state">Window state</param>
        /// <returns>returns the indicator </returns>
        public string AddWindow(string wndtitle, string wndclass, string wndapppath, int left, int top, int width, int height, string state)
        {
            TA.Core.TaskModel.WindowModel.WindowStructure wndStructure = new TA.Core.TaskModel.WindowModel.WindowStructure();
            wndStructure.Title = wndtitle;
            wndStructure.WindowClass = wndclass;
            wndStructure.ApplicationPath = wndapppath;
            wndStructure.WindowSize = new Size(width, height);
            wndStructure.Location = new Point(left, top);

            // Only the exact text "Iconic" gives Minimized; every other state, including an empty
            // one, becomes Normalized.
            if (state.Equals("Iconic"))
            {
                wndStructure.WindowState = TA.Core.Shared.Enums.WindowStates.Minimized;
            }
            else
            {
                wndStructure.WindowState = TA.Core.Shared.Enums.WindowStates.Normalized;
            }

            // Resolution is fixed at 800 by 600 whatever width and height were passed.
            wndStructure.Resolution = new Size(800, 600);

            // GetIndicator maps the structure to an indicator in the task's window collection; its
            // string form is returned to the caller.
            return this.task.Windows.GetIndicator(wndStructure).ToString();
        }

        #endregion

        #region Properties

        /// <summary>
        /// To set properties
        /// </summary>
        /// <param name="values"></param>
        public void SetProperties(string[] values)
        {
            // values is read by position: indexes 0, 3, 4 and 13 are never read, and the array
            // needs at least 24 elements. The single catch covers the whole block, so the first
            // failed conversion stops the run and properties assigned before it stay set.
            try
            {
                this.task.Properties.Description = values[1];
                this.task.Properties.Email = values[2];
                this.task.Properties.HotKey = values[5];
                this.task.Properties.IsBlockKeystroke = Convert.ToBoolean(values[6]);
                this.task.Properties.IsCapsLockOn = Convert.ToBoolean(values[7]);
                this.task.Properties.IsNotifyEMail = Convert.ToBoolean(values[8]);
                this.task.Properties.IsNumLockOn = Convert.ToBoolean(values[9]);
                this.task.Properties.IsRepeatOnError = Convert.ToBoolean(values[10]);
                this.task.Properties.IsRunWithSimilerWindows = Convert.ToBoolean(values[11]);
                this.task.Properties.IsStealthMode = Convert.ToBoolean(values[12]);
                this.task.Properties.LastRunTime = values[14];
                // Numeric fields go through Convert.ToInt16, so text that is not a 16-bit integer
                // throws and ends the assignment run at this point.
                this.task.Properties.PlayModeType = Convert.ToInt16(values[15]);
                this.task.Properties.PriorityType = Convert.ToInt16(values[16]);
                this.task.Properties.RepeatInterval = values[17];
                this.task.Properties.RepeatTimes = values[18];
                this.task.Properties.RepeatType = Convert.ToInt16(values[19]);
                this.task.Properties.ReplaySpeedType = Convert.ToInt16(values[20]);
                this.task.Properties.RunDuration = values[21];
                this.task.Properties.Schedule = values[22];
                this.task.Properties.Status = values[23];
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Keystrokes

        /// <summary>
        ///To insert keystroke command
        /// </summary>
        /// <param name="keystrokeData">List of keysrtrokes</param>
        /// <param name="winTitle">Window title</param>
        /// <param name="windowIndicator">Window indicator</param>
        /// <param name="enable">Command status (enable/disable)</param>
        /// <param name="totalDelay">Total delay</param>
        /// <param name="Delay">Delay between two keystroke events</param>
        /// <param name="Encrypt">Encrypt </param>

        /// <param name="imagePath">image path</param>
        public void InsertKeystrokeCommand(string keystrokeData, string winTitle, string windowIndicator, bool enable, string Delay, string totalDelay, bool Encrypt, string imagePath)
        {
            // Created outside the try, so a failing constructor propagates to the caller instead
            // of being ignored.
            KeyStrokeEvent keyEvent = new KeyStrokeEvent(this.task);
            try
            {
                // Delay must parse as an Int32; the returned list of key events is what gets
                // serialized into the command below.
                List<KeyStrokeEvent> insertKeys = keyEvent.InsertKeysrokeCommand(keystrokeData, winTitle, windowIndicator, Convert.ToInt32(Delay));
                // Both the group name and the command name are the Keystrokes enum name.
                this.CreateCommand(KeysXml.Keystrokes.ToString(), KeysXml.Keystrokes.ToString());
                this.SetParameter(KeysXml.Wnd.ToString(), winTitle);
                // The image parameter is set only when the file exists, so a missing image is not
                // an error.
                if (File.Exists(imagePath))
                {
                    this.SetImageParameter(TA.TaskMigration.KeysXml.ImgInd.ToString(), imagePath);
                }
                // Events are stored as serialized text in the Keystrokes parameter, while Text
                // below keeps the raw keystroke string.
                this.SetParameter(KeysXml.Keystrokes.ToString(), ControlSerializer.Serialize(insertKeys, typeof(List<KeyStrokeEvent>)));
                this.SetParameter(KeysXml.Encrypt.ToString(), Encrypt.ToString());
                this.SetParameter(KeysXml.WndInd.ToString(), windowIndicator);
                this.SetParameter(KeysXml.Text.ToString(), keystrokeData);
                // totalDelay is stored trimmed as the command's Delay; the Delay argument is used
                // only when building the events above.
                this.SetParameter(KeysXml.Delay.ToString(), totalDelay.Trim());
                // Counts KeyDown events only, so a key pressed and released counts once.
                this.SetParameter(KeysXml.TotalKeys.ToString(), GetTotalKeyCount(insertKeys).ToString());


                // Any exception before here skips SaveCommand, so a half-built command is not
                // added to the task but stays current until the next CreateCommand.
                this.EnableDisableCommand(!enable);
                this.SaveCommand();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// To get the toatal keystroke count
        /// </summary>
        /// <param name="insertKeys">keystroke values</param>
        /// <returns>number of keystrokes</returns>
        int GetTotalKeyCount(List<KeyStrokeEvent> insertKeys)
        {
            // A null list makes the foreach throw, and the catch returns 0 instead.
            int count = 0;
            try
            {
                foreach (KeyStrokeEvent ke in insertKeys)
                {
                    if (ke.MacroEventType == MacroMouseEventType.KeyDown)
                        count++;
                }
                return count;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region MouseWheel

        /// <summary>
        /// To create new mouse wheel command
        /// </summary>
        public void InsertMouseScrollCommand()
        {
            // Only creates the command; InsertMouseScrollAction records the events and
            // MouseScrollCommandSave sets parameters and saves.
            this.CreateCommand(MousewheelXml.MouseScroll.ToString(), MousewheelXml.MouseScroll.ToString());
        }

        /// <summary>
        /// To save the mouse wheel command
        /// </summary>
        /// <param name="delay">Time delay</param>
        /// <param name="isDisable">Command status (enable/disable)</param>
        public void MouseScrollCommandSave(int delay, bool isDisable)
        {
            // With no recorded events nothing is set or saved, and the command created by
            // InsertMouseScrollCommand is replaced by the next CreateCommand.
            if (this.mousewheelList.Count < 1)
            {
                return;
            }

            // Only the first wheel event decides the direction; later wheel events do not change
            // it.
            MouseEvent mousewheel = this.mousewheelList.Find(c => c.MacroEventType == MacroMouseEventType.MouseWheel);

            if (mousewheel != null)
            {
                // Delta 120 maps to "up" and -120 to "dn"; any other delta leaves Scroll unset,
                // while a list holding no wheel event at all defaults to "up".
                if (mousewheel.MouseData.Delta == 120)
                {
                    this.SetParameter(MousewheelXml.Scroll.ToString(), "up");
                }
                else if (mousewheel.MouseData.Delta == -120)
                {
                    this.SetParameter(MousewheelXml.Scroll.ToString(), "dn");
                }
            }
            else
            {
                this.SetParameter(MousewheelXml.Scroll.ToString(), "up");
            }

            this.SetParameter(MousewheelXml.Delay.ToString(), delay.ToString());
            // Iterations is the count of every recorded event, including mouse moves added to the
            // shared list before this save.
            this.SetParameter(MousewheelXml.Iterations.ToString(), mousewheelList.Count.ToString());
            this.SetParameter(MousewheelXml.MouseWheels.ToString(), ControlSerializer.Serialize(this.mousewheelList, typeof(List<MouseEvent>)));
            // isDisable is passed through unchanged, unlike the keystroke path, which negates its
            // flag.
            this.EnableDisableCommand(isDisable);
            this.SaveCommand();
            // Clearing after the save lets the next mouse command start from an empty list.
            this.mousewheelList.Clear();
        }

        /// <summary>
        /// To insert mouse wheel action
        /// </summary>
        /// <param name="mX">X position</param>
        /// <param name="mY">Y position</param>
        /// <param name="delay">Time delay</param>
        /// <param name="delta">Mouse wheel delta value</param>
        public void InsertMouseScrollAction(int mX, int mY, int delay, int delta)
        {
            // Each call appends one wheel event; delay becomes the event's time since the previous
            // one.
            MouseEvent hwEvent = new MouseEvent();
            MouseEventData mEvent = new MouseEventData();
            mEvent.X = mX;
            mEvent.Y = mY;
            mEvent.Delta = delta;
            hwEvent.MacroEventType = MacroMouseEventType.MouseWheel;
            hwEvent.MouseData = mEvent;
            hwEvent.TimeSinceLastEvent = delay;
            this.mousewheelList.Add(hwEvent);
        }       

        #endregion

        #region MouseMove

        /// <summary>
        /// To create new mousemove command
        /// </summary>
        public void InsertMouseMoveCommand()
        {
            this.CreateCommand(MouseMoveXml.MouseMove.ToString(), MouseMoveXml.MouseMove.ToString());
        }

        /// <summary>
        /// To save the MouseMove command
        /// </summary>
        /// <param name="delay">Time delay</param>
        /// <param name="isDisable">Command status (enable/disable)</param>
        public void MouseMoveCommandSave(int delay, bool isDisable, string X1, string Y1, string X2, string Y2)
        {
            // With fewer than two recorded events the caller's coordinates are used; otherwise the
            // first and last recorded positions. Example: events at (10,20), (15,25) and (40,60)
            // give X1=10, Y1=20, X2=40, Y2=60.
            if (this.mousewheelList.Count < 2)
            {
                this.SetParameter(MouseMoveXml.X1.ToString(), X1);
                this.SetParameter(MouseMoveXml.Y1.ToString(), Y1);
                this.SetParameter(MouseMoveXml.X2.ToString(), X2);
                this.SetParameter(MouseMoveXml.Y2.ToString(), Y2);
            }
            else
            {
                Point start = new Point(this.mousewheelList.First().MouseData.X, this.mousewheelList.First().MouseData.Y);
                Point end = new Point(this.mousewheelList.Last().MouseData.X, this.mousewheelList.Last().MouseData.Y);

                this.SetParameter(MouseMoveXml.X1.ToString(), start.X.ToString());
                this.SetParameter(MouseMoveXml.Y1.ToString(), start.Y.ToString());
                this.SetParameter(MouseMoveXml.X2.ToString(), end.X.ToString());
                this.SetParameter(MouseMoveXml.Y2.ToString(), end.Y.ToString());
            }

            this.SetParameter(MouseMoveXml.Delay.ToString(), delay.ToString());
            // The whole shared list is serialized, so any wheel events recorded earlier on this
            // instance are included too.
            this.SetParameter(MouseMoveXml.MouseMoves.ToString(), ControlSerializer.Serialize(this.mousewheelList, typeof(List<MouseEvent>)));
            this.EnableDisableCommand(isDisable);
            this.SaveCommand();
            // The list is emptied only after a successful save; an exception before this point
            // leaves the events for the next command.
            this.mousewheelList.Clear();
        }

        /// <summary>
        /// To add mouse move action
        /// </summary>
        /// <param name="mX"> Mouse X position</param>
        /// <param name="mY">Mouse Y position</param>
        /// <param name="delay">Time delay</param>
        public void InsertMouseMoveAction(string mX, string mY, int delay)
        {

            // Coordinates arrive as text; a value that is not an integer throws inside the try and
            // that event is dropped without notice.
            try
            {
                MouseEvent hwEvent = new MouseEvent();
                MouseEventData mEvent = new MouseEventData();
                mEvent.X = Convert.ToInt32(mX);
                mEvent.Y = Convert.ToInt32(mY);
                hwEvent.MacroEventType = MacroMouseEventType.MouseMove;
                hwEvent.MouseData = mEvent;
                hwEvent.TimeSinceLastEvent = delay;
                this.mousewheelList.Add(hwEvent);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Miscellaneous

        /// <summary>
        /// To migrate log file
        /// </summary>
        /// <param name="srcFile">Source log file</param>
        /// <param name="destFile">destination log file</param>
        public void MigrateLogFile(string srcFile, string destFile)
        {
            // Errors are swallowed, so the caller gets no sign of a failed copy.
            try
            {
                // A missing source file returns quietly without creating the destination.
                if (!File.Exists(srcFile))
                {
                    return;
                }

                string dirPath = Path.GetDirectoryName(destFile);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                // Deleting first makes the following append write a fresh file instead of adding
                // to an old one.
                if (File.Exists(destFile))
                {
                    File.Delete(destFile);
                }

                // ReadAllText detects a byte-order mark or falls back to UTF-8; the text is
                // rewritten as UTF-16 through Encoding.Unicode.
                string text = File.ReadAllText(srcFile);
                File.AppendAllText(destFile, text, Encoding.Unicode);
                
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// To migrate files
        /// </summary>
        /// <param name="srcFile"> source file path</param>
        /// <param name="destFile">destination file path</param>
        public void MigrateFile(string srcFile, string destFile)
        {
            try
            {
                if (!File.Exists(srcFile))
                {
                    return;
                }

                string dirPath = Path.GetDirectoryName(destFile);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                // Overwrites an existing destination file.
                File.Copy(srcFile, destFile, true);
                // Looks for PropertyTable.csv next to the source and, when it has a row for this
                // file, copies that row into the property entry stored under the file's relative
                // path.
                this.SetScriptExeProperties(srcFile);
                if (destFile.Contains("RuntimeFiles") && _isTAServerMigration)
                {
                    // Registered with empty result, type and date, so AddToRmsMaster resolves the
                    // type from the path and stores empty creation dates.
                    AddToRmsMaster(destFile, string.Empty, string.Empty, string.Empty);
                }              
            }
            catch (Exception)
            {
            }
        }
    

        /// <summary>
        /// to migrate visual logs
        /// </summary>
        /// <param name="destTestFile">destination visual log file</param>
        public void MigrateVisualLogs(string destTestFile)
        {
            try
            {
                // current log folder
                {
                    // Example: "D:\P\AutomatedRuntimes\T1.amc" gives name "T1" and folder
                    // "D:\P\AutomatedRuntimes", combined into "D:\P\AutomatedRuntimes\T1" and then
                    // "D:\P\VisualLogs\T1".
                    string destTestName = Path.GetFileNameWithoutExtension(destTestFile);
                    string destTestFolder = Path.GetDirectoryName(destTestFile);
                    destTestFolder = Path.Combine(destTestFolder, destTestName);
                    string newVisualLogsFolder = destTestFolder.Replace(@"AutomatedRuntimes", @"VisualLogs");


                    string aa6xeSource = Common.GetAA6XApplicationPath();
                    string aa7xeSource = Common.GetAA70ApplicationPath();
                    // The source folder is the same path with the GetAA70ApplicationPath prefix
                    // swapped for the GetAA6XApplicationPath one.
                    string oldVisualLogsFolder = newVisualLogsFolder.Replace(aa7xeSource, aa6xeSource);
                    // Appended without a separator, so the output folder for the example becomes
                    // "D:\P\VisualLogs\T1vlogs.avc".
                    newVisualLogsFolder += "vlogs.avc";
                    // Kept as the fixed base, because newVisualLogsFolder is reused for each
                    // play's subfolder inside the loop.
                    destTestFolder = newVisualLogsFolder;

                    // convert to .apc files                                                                        
                    if (Directory.Exists(oldVisualLogsFolder))
                    {
                        // Nothing is created when the source folder is absent; the whole method
                        // then does nothing.
                        if (!Directory.Exists(newVisualLogsFolder))
                        {
                            Directory.CreateDirectory(newVisualLogsFolder);
                        }

                        // iterate thru all the plays
                        foreach (string playFolder in Directory.GetDirectories(oldVisualLogsFolder))
                        {
                            // Each play folder becomes a subfolder of the .avc folder, named after
                            // the play folder without its extension.
                            newVisualLogsFolder = Path.Combine(destTestFolder, Path.GetFileNameWithoutExtension(playFolder));
                            if (!Directory.Exists(newVisualLogsFolder))
                            {
                                Directory.CreateDirectory(newVisualLogsFolder);
                            }


                            // iterate thru all command logs
                            foreach (string logFolder in Directory.GetDirectories(playFolder))
                            {
                                // Each command log folder becomes one .apc file inside the play
                                // subfolder.
                                string apcfile = Path.Combine(newVisualLogsFolder, Path.GetFileNameWithoutExtension(logFolder) + ".apc");
                                TA.Core.CommonFiles.VisualLog.VisualLogFile logFile = new TA.Core.CommonFiles.VisualLog.VisualLogFile();
                                // A failure in one command log folder, such as a file that is not
                                // an image, skips that .apc file only; the other folders carry on.
                                try
                                {
                                    // iterate thru each line and create entry of it
                                    foreach (string imageFile in Directory.GetFiles(logFolder))
                                    {
                                        string lineLabel = Path.GetFileName(imageFile);
                                        // Example: "Shot_12.jpg" splits into "Shot" and "12.jpg",
                                        // giving "12" and the label "Line.12.stp"; names without
                                        // an underscore, or with a non-numeric second part, keep
                                        // the file name as the label.
                                        string[] fileParts = lineLabel.Split('_');
                                        if (fileParts.Length > 1)
                                        {
                                            string filePart = fileParts[1].Split('.')[0];
                                            int lineNumber = 0;
                                            if (int.TryParse(filePart, out lineNumber))
                                                lineLabel = "Line." + lineNumber + ".stp";
                                        }

                                        // Every image is re-encoded as JPEG through a memory
                                        // stream before it becomes a log entry. File reads the bytes:
                                        // GDI+ under Mono cannot open the old root's backslash path.
                                        Image img = new Bitmap(new MemoryStream(File.ReadAllBytes(imageFile)));
                                        // Receives the JPEG encoding of the decoded image.
                                        MemoryStream mStream = new MemoryStream();
                                        img.Save(mStream, System.Drawing.Imaging.ImageFormat.Jpeg);

                                        // The entry's bitmap gets a stream of its own, since it
                                        // reads from it until the log file is saved.
                                        TA.Core.CommonFiles.VisualLog.VisualLog entry = new TA.Core.CommonFiles.VisualLog.VisualLog(logFile) { VisualImage = new Bitmap(new MemoryStream(mStream.ToArray())), LineNumber = lineLabel };

                                        // Entries are added in the order Directory.GetFiles
                                        // returns, which is not guaranteed to be sorted.
                                        logFile.Logs.Add(entry);
                                        // The intermediate stream and decoded source bitmap are
                                        // released once the entry's own copy exists.
                                        mStream.Dispose();
                                        img.Dispose();
                                    }

                                    // save apc file
                                    logFile.Save(apcfile);
                                    // Close follows Save, after every entry's image has been
                                    // written into the .apc file.
                                    logFile.Close();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To migrate Folder
        /// </summary>
        /// <param name="sourcePath">source path</param>
        /// <param name="destinationPath">destination path</param>
        /// <param name="CopyFiles">check required files are copied or not</param>
        public void MigrateFolder(string sourcePath, string destinationPath, bool CopyFiles = true)
        {
            try
            {
                // A literal backslash is appended rather than Path.DirectorySeparatorChar, because
                // the concatenations below expect a trailing separator.
                sourcePath = sourcePath.EndsWith(@"\") ? sourcePath : sourcePath + @"\";
                destinationPath = destinationPath.EndsWith(@"\") ? destinationPath : destinationPath + @"\";

                if (Directory.Exists(sourcePath))
                {
                    if (!Directory.Exists(destinationPath))
                    {
                        Directory.CreateDirectory(destinationPath);
                    }
                    // With CopyFiles false only the top destination folder is created; no files
                    // are copied and subfolders are not visited.
                    if (CopyFiles)
                    {
                        foreach (string fls in Directory.GetFiles(sourcePath))
                        {
                            FileInfo flinfo = new FileInfo(fls);
                            // Existing destination files are overwritten.
                            flinfo.CopyTo(destinationPath + flinfo.Name, true);
                        }
                        foreach (string drs in Directory.GetDirectories(sourcePath))
                        {
                            DirectoryInfo drinfo = new DirectoryInfo(drs);
                            // Recursion always copies; each level re-adds its trailing backslash,
                            // and since each call has its own catch, a failure inside a subfolder
                            // ends only that subfolder's copy.
                            this.MigrateFolder(drs, destinationPath + drinfo.Name, true);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// To create new command 
        /// </summary>
        /// <param name="oldCommandString">Old command string</param>
        /// <param name="isFromIfWebControl">weather called from web form if.</param>
        /// <returns> Command string</returns>
        public string SetWRCommand(string oldCommandString, bool isFromIfWebControl = false)
        {
            // Hands the whole conversion to HtmlCommandParser; no state on this instance is read
            // or changed.
            HtmlCommandParser helper = new HtmlCommandParser();
            return helper.BuildCommandString(oldCommandString, isFromIfWebControl);            
        }

        /// <summary>
        /// To add task properties
        /// </summary>
        /// <param name="name">property name</param>
        /// <param name="value"> property value</param>
        public void SetProperty(string name, string value)
        {
            try
            {
                // Names are matched case-sensitively and unknown names are ignored; a failed
                // conversion is swallowed and leaves that property unchanged.
                switch (name)
                {
                    case "Description":
                        this.task.Properties.Description = value;
                        break;
                    case "Email":
                        this.task.Properties.Email = value;
                        break;
                    case "HotKey":
                        this.task.Properties.HotKey = value;
                        break;
                    case "IsBlockKeystroke":
                        this.task.Properties.IsBlockKeystroke = Convert.ToBoolean(value);
                        break;
                    case "IsCapsLockOn":
                        this.task.Properties.IsCapsLockOn = Convert.ToBoolean(value);
                        break;
                    case "IsNotifyEMail":
                        this.task.Properties.IsNotifyEMail = Convert.ToBoolean(value);
                        break;
                    case "IsNumLockOn":
                        this.task.Properties.IsNumLockOn = Convert.ToBoolean(value);
                        break;
                    case "IsRepeatOnError":
                        this.task.Properties.IsRepeatOnError = Convert.ToBoolean(value);
                        break;
                    case "IsRunWithSimilerWindows":
                        this.task.Properties.IsRunWithSimilerWindows = Convert.ToBoolean(value);
                        break;
                    case "IsStealthMode":
                        this.task.Properties.IsStealthMode = Convert.ToBoolean(value);
                        break;
                    case "LastRunTime":
                        this.task.Properties.LastRunTime = value;
                        break;
                    case "PlayModeType":
                        this.task.Properties.PlayModeType = Convert.ToInt16(value);
                        break;
                    case "PriorityType":
                        this.task.Properties.PriorityType = Convert.ToInt16(value);
                        break;
                    case "RepeatInterval":
                        this.task.Properties.RepeatInterval = value;
                        break;
                    case "RepeatTimes":
                        this.task.Properties.RepeatTimes = value;
                        break;
                    case "RepeatType":
                        this.task.Properties.RepeatType = Convert.ToInt16(value);
                        break;
                    case "ReplaySpeedType":
                        this.task.Properties.ReplaySpeedType = Convert.ToInt16(value);
                        break;
                    case "RunDuration":
                        this.task.Properties.RunDuration = value;
                        break;
                    case "Schedule":
                        this.task.Properties.Schedule = value;
                        break;
                    case "Status":
                        this.task.Properties.Status = value;
                        break;
                    case "TotalClicks":
                        // These three counters can be set only here, not through SetProperties.
                        this.task.Properties.TotalClicks = Convert.ToInt16(value);
                        break;
                    case "TotalKeystrokes":
                        this.task.Properties.TotalKeystrokes = Convert.ToInt16(value);
                        break;
                    case "TotalMouseClicks":
                        this.task.Properties.TotalMouseClicks = Convert.ToInt16(value);
                        break;
                }
            }
            catch (Exception)
            {
                //ignore 
            }
        }

        /// <summary>
        /// To set management window command
        /// </summary>
        /// <param name="commandType">Command type</param>
        /// <param name="commandString">Command string</param>
        /// <param name="commandPath">Command path</param>
        /// <param name="isEnable">Enable/Disable</param>
        /// <param name="windowCounter">Window indicator</param>
        /// <param name="imagePath">Image path</param>
        public void SetManageWindoCommand(string commandType, string commandString, string commandPath, bool isEnable, string windowCounter, string imagePath)
        {
            // After the split each element is expected to be one name=value pair.
            char cDel = Convert.ToChar(229); // this the new delimiter
            string[] ControlPropertyArray = commandString.Split(cDel);
            // The disabled flag is set before InitializeParameters, and everything below works on
            // the current command, so CreateCommand must come first.
            this.command.IsDisabled = !isEnable;
            this.command.InitializeParameters();

            // The cast requires the current command to be a concrete Command; any other ICommand
            // throws InvalidCastException out of this method.
            CommandMigrator cmdMWC = new CommandMigrator() { Cmd = (TA.Core.TaskModel.CommandModel.Command)this.command, WindowIndicator = windowCounter };
            System.Collections.SortedList ControlPropertyList = null;
            // An empty commandPath leaves the migrator's Path unset.
            if (commandPath != string.Empty)
            {
                cmdMWC.Path = commandPath;
            }

            // Common properties are set before the per-property passes below.
            cmdMWC.SetMWCCommonProperty();
            // step-1
            // loop thru xml base properties

            for (int i = 0; i < ControlPropertyArray.Length; i++)
            {
                string OneControlProperties = ControlPropertyArray[i];
                // Every element must contain '='; otherwise IndexOf returns -1 and Substring(0,
                // -1) throws out of this method, since this loop has no surrounding catch.
                int inEqualPosition = OneControlProperties.IndexOf('=');
                string PropertyName = OneControlProperties.Substring(0, inEqualPosition);
                string PropertyValue = OneControlProperties.Substring(inEqualPosition + 1);

                // setMWCBaseXML runs outside the try, so its exceptions end the method; only
                // SetMWCProperty errors are caught and shown.
                cmdMWC.setMWCBaseXML(PropertyName, PropertyValue);
                try
                {
                    cmdMWC.SetMWCProperty(PropertyName, PropertyValue);
                }
                catch (Exception ex)
                {
                    // MessageBox.Show blocks until the user dismisses it, then the loop continues
                    // with the next property.
                    MessageBox.Show(ex.Message, "Property Value Error");
                }
            }

            // Step-2
            // Process only Command Properties

            if (this.command.Group == "ManageWindow")
            {
                // The second pass runs only for the ManageWindow group and re-parses the same
                // pairs for command-level properties.
                for (int i = 0; i < ControlPropertyArray.Length; i++)
                {
                    string OneControlProperties = ControlPropertyArray[i];
                    int inEqualPosition = OneControlProperties.IndexOf('=');
                    string PropertyName = OneControlProperties.Substring(0, inEqualPosition);
                    string PropertyValue = OneControlProperties.Substring(inEqualPosition + 1);

                    cmdMWC.SetCommandProperty(PropertyName, PropertyValue);
                }
            }

            // The migrator's command becomes current; SaveCommand is still needed to add it to the
            // task.
            this.command = cmdMWC.Cmd;
            // PropertyList must not be null after the passes, because its Count is read next.
            ControlPropertyList = cmdMWC.PropertyList;


            ControlProperties controlProp = new ControlProperties();
            controlProp.PropertyKeys = new string[ControlPropertyList.Count];
            controlProp.PropertyValues = new string[ControlPropertyList.Count];

            controlProp.path = cmdMWC.ConvertPath();

            // SortedList keeps its keys ordered, so PropertyKeys and PropertyValues become
            // parallel arrays in key order: index i of each describes the same property.
            for (int i = 0; i < ControlPropertyList.Count; i++)
            {
                controlProp.PropertyKeys[i] = ControlPropertyList.GetKey(i).ToString();
                controlProp.PropertyValues[i] = ControlPropertyList[ControlPropertyList.GetKey(i)].ToString();
            }

            // SetImageIndicator ignores a missing or unreadable file, so a bad image path does not
            // stop the command.
            if (imagePath != string.Empty)
            {
                this.SetImageIndicator(imagePath);
            }

            string serializedControl = ControlSerializer.Serialize(controlProp, typeof(ControlProperties));
            // Keys, values and path are stored together as one serialized ObjectIndicator
            // parameter before the command is validated.
            this.command.SetParameter("ObjectIndicator", serializedControl);
            this.command.Validate();
        }

        /// <summary>
        /// Migrate Workflow
        /// </summary>
        /// <param name="srcFile">Source file</param>
        /// <param name="destFile">Destination file</param>
        public string MigrateWorkflow(string srcFile, string destFile)
        {
            string result = string.Empty;
            try
            {
                TA.Core.TaskModel.ITask ccTask;
                frmWorkFlow workflowForm = new frmWorkFlow();
                // The form converts the source workflow, writes the destination and returns the
                // loaded task through ccTask; an empty result means success.
                result = workflowForm.LoadWorkflowFromXml(srcFile, destFile, out ccTask);
                if (ccTask != null && string.IsNullOrEmpty(result))
                {
                    // Register entries are written only on success, for a RuntimeFiles
                    // destination, with the server flag set.
                    if (destFile.Contains("RuntimeFiles") && _isTAServerMigration)
                    {
                        AddToRmsMaster(destFile, result, "Insert", ccTask.Properties.Created);
                        string fPath = string.Empty;
                        if (ccTask.TaskType == TA.Core.Shared.Enums.TaskTypes.Workflow)
                        {
                            // Same parent-folder rule as SaveTask: "C:\R\RuntimeFiles\W1\W1.x"
                            // gives "C:\R\RuntimeFiles\W1.awf", registered with the Workflow type
                            // name.
                            fPath = destFile.Substring(0, destFile.LastIndexOf(Path.DirectorySeparatorChar)) + ".awf";
                            AddToRmsMaster(fPath, result, Convert.ToString(ccTask.TaskType), ccTask.Properties.Created);
                        }
                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions become the returned text, so a non-empty return always means failure.
                return ex.Message;
            }
        }

        /// <summary>
        /// Migrate report file
        /// </summary>
        /// <param name="srcFile">Source file</param>
        /// <param name="destFile">Destination file</param>
        public string MigrateReportFile(string srcFile, string destFile)
        {
            string result = string.Empty;
            try
            {
                ReportMigrationClass reportMigration = new ReportMigrationClass();
                // The converter writes the destination report and returns an empty string on
                // success.
                result = reportMigration.ConvertToMyCoreTypeReportFile(srcFile, destFile);
                if (string.IsNullOrEmpty(result))
                {
                    if (destFile.Contains("RuntimeFiles") && _isTAServerMigration)
                    {
                        // Reports are registered with an empty creation date, so the register
                        // entry's DateCreated and DateModified stay empty.
                        AddToRmsMaster(destFile, result, "Insert", string.Empty);
                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// To set script exe command properties
        /// </summary>
        /// <param name="srcfile"> Source file path</param>
        public void SetScriptExeProperties(string srcfile)
        {
            string path = string.Empty;
            // Example: "C:\Old\Scripts\a.exe" gives "C:\Old\Scripts\PropertyTable.csv".
            string propertyTablePath = srcfile.Replace(Path.GetFileName(srcfile), "PropertyTable.csv");
            if (File.Exists(propertyTablePath))
            {
                StreamReader oCSVFile = new StreamReader(propertyTablePath);
                // An empty table is skipped, but the reader is still closed below.
                if (!string.IsNullOrEmpty(File.ReadAllText(propertyTablePath)))
                {
                    do
                    {
                        // Fields are split on commas with no quote handling; the first field names
                        // the file the row describes.
                        string[] oCSVRow = oCSVFile.ReadLine().Split(',');
                        // Either branch keeps the source path, except that an upper-case .mht
                        // extension becomes lower-case; the first field must then equal that file
                        // name exactly, case included.
                        if (Path.GetExtension(srcfile).ToLower().Equals(".mht"))
                        {
                            path = Path.ChangeExtension(srcfile, ".mht");
                        }
                        else
                        {

                            path = Path.ChangeExtension(srcfile, Path.GetExtension(srcfile));
                        }
                        if (oCSVRow[0].Equals(Path.GetFileName(path)))
                        {
                            // Only the first matching row is applied; the loop stops there.
                            this.SetScriptExeProperties(oCSVRow, srcfile);
                            break;
                        }

                    } while (!oCSVFile.EndOfStream);
                }
                // Reached only when no exception occurred; nothing in this method catches read
                // errors.
                oCSVFile.Close();
                oCSVFile.Dispose();
            }
        }

        /// <summary>
        /// To set script exe command properties
        /// </summary>
        /// <param name="values">Property values</param>
        /// <param name="filepath">File path</param>
        public void SetScriptExeProperties(string[] values, string filepath)
        {
            try
            {
                // Example: with GetAA6XApplicationPath "C:\Old", "C:\Old\Scripts\a.exe" becomes
                // "\Scripts\a.exe" and then "Scripts\a.exe", the relative key used to load and
                // save the entry.
                string exescriptpath = filepath.Replace(Common.GetAA6XApplicationPath(), "");
                exescriptpath = exescriptpath.Substring(1);
                // Both branches fill the same fields; a new entry is saved under the relative
                // path, while an existing one is updated in place.
                Property exeproperty = Property.LoadEntry(exescriptpath);
                if (exeproperty == null)
                {
                    exeproperty = new Property();
                    exeproperty.RelatvitePath = exescriptpath;
                    exeproperty.LastRunTime = values[1];
                    exeproperty.Status = values[2];
                    exeproperty.Description = values[3];
                    // Column 19 (zero-based) set to "Off" or blank turns e-mail off; any other
                    // text turns it on.
                    if (values[19] == "Off" || values[19].Trim() == "")
                    {
                        exeproperty.IsSendEmail = false;
                    }
                    else
                    {
                        exeproperty.IsSendEmail = true;
                    }

                    exeproperty.Email = values[20];
                    // Column 17 drives both the time-between-repetitions flag and the
                    // continue-on-error flag together.
                    if (values[17] == "Off" || values[17].Trim() == "")
                    {
                        exeproperty.IsTimeBetReps = false;
                        exeproperty.IsUponErrorContinue = false;
                    }
                    else
                    {
                        exeproperty.IsTimeBetReps = true;
                        exeproperty.IsUponErrorContinue = true;
                    }


                    exeproperty.RepeatMode = Convert.ToInt16(values[4]);
                    // Repeat mode 3 takes the repeat count from column 6; every other mode takes
                    // it from column 5.
                    if (Convert.ToInt16(values[4]) == 3) //tarp value for once_per_iteration = 3
                    {
                        exeproperty.RepeatTimes = values[6];
                    }
                    else
                    {
                        exeproperty.RepeatTimes = values[5];
                    }
                    exeproperty.TimeBetRepsInterval = values[8];

                    // Column 14 has no blank check, so an empty replay speed throws and the catch
                    // leaves the entry unsaved; the row also needs at least 21 columns.
                    exeproperty.ReplaySpeed = Convert.ToInt16(values[14]);
                    // Blank click, mouse-click and keystroke counters become 0 instead of
                    // throwing.
                    exeproperty.TotalClick = string.IsNullOrEmpty(values[11]) ? Convert.ToInt16(0) : Convert.ToInt16(values[11]);
                    exeproperty.TotalMouseClick = string.IsNullOrEmpty(values[15]) ? Convert.ToInt16(0) : Convert.ToInt16(values[15]);
                    exeproperty.TotalKeyStrock = string.IsNullOrEmpty(values[16]) ? Convert.ToInt16(0) : Convert.ToInt16(values[16]);
                    exeproperty.SaveEntry(exescriptpath);
                }
                else
                {
                    exeproperty.RelatvitePath = exescriptpath;
                    exeproperty.LastRunTime = values[1];
                    exeproperty.Status = values[2];
                    exeproperty.Description = values[3];

                    if (values[19] == "Off" || values[19].Trim() == "")
                    {
                        exeproperty.IsSendEmail = false;
                    }
                    else
                    {
                        exeproperty.IsSendEmail = true;
                    }

                    exeproperty.Email = values[20];

                    if (values[17] == "Off" || values[17].Trim() == "")
                    {
                        exeproperty.IsTimeBetReps = false;
                        exeproperty.IsUponErrorContinue = false;
                    }
                    else
                    {
                        exeproperty.IsTimeBetReps = true;
                        exeproperty.IsUponErrorContinue = true;
                    }

                    exeproperty.RepeatMode = Convert.ToInt16(values[4]);
                    if (Convert.ToInt16(values[4]) == 3) //tarp value for once_per_iteration = 3
                    {
                        exeproperty.RepeatTimes = values[6];
                    }
                    else
                    {
                        exeproperty.RepeatTimes = values[5];
                    }
                    exeproperty.TimeBetRepsInterval = values[8];

                    exeproperty.ReplaySpeed = Convert.ToInt16(values[14]);
                    if (string.IsNullOrEmpty(values[11]))
                    {
                        exeproperty.TotalClick = Convert.ToInt16(0);
                    }
                    else
                    {
                        exeproperty.TotalClick = Convert.ToInt16(values[11]);
                    }
                    if (string.IsNullOrEmpty(values[15]))
                    {
                        exeproperty.TotalMouseClick = Convert.ToInt16(0);
                    }
                    else
                    {
                        exeproperty.TotalMouseClick = Convert.ToInt16(values[15]);
                    }
                    if (string.IsNullOrEmpty(values[16]))
                    {
                        exeproperty.TotalKeyStrock = Convert.ToInt16(0);
                    }
                    else
                    {
                        exeproperty.TotalKeyStrock = Convert.ToInt16(values[16]);
                    }
                    // Existing entries are updated in place rather than saved under a path again.
                    exeproperty.UpdateEntry();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// To add to rms master,if all files coverted form server
        /// </summary>
        /// <param name="taskFilePath">taskfile name with path</param>
        /// <param name="isResult">success or failier</param>
        /// <param name="fileType">filetype weather test,runsuite,workflow</param>
        /// <param name="dateofFileCreated">date of file created</param>
        /// <returns>success or failier </returns>
        public string AddToRmsMaster(string taskFilePath, string isResult, string fileType, string dateofFileCreated)
        {
            try
            {
                // The register path is rebuilt on every call from the current application path.
                // The name and folder are split at the last Path.DirectorySeparatorChar.
                rmsMasterFilePath = global::Common.Routines.GetApplicationPath() + "Work" + Path.DirectorySeparatorChar + global::Common.AAESConstants.RMSMasterFileName;
                string taskFileName = string.Empty;
                string taskFolderPath = string.Empty;
                // For paths outside RuntimeFiles the name and folder stay empty.
                if (!string.IsNullOrEmpty(taskFilePath) && taskFilePath.Contains("RuntimeFiles"))
                {
                    taskFileName = taskFilePath.Substring(taskFilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    taskFolderPath = taskFilePath.Substring(0, taskFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                }

                // Nothing is written unless isResult is empty and the path contains RuntimeFiles;
                // a null taskFilePath throws here and returns the failure text.
                if (string.IsNullOrEmpty(isResult) && taskFilePath.Contains("RuntimeFiles"))
                {

                    if (!File.Exists(rmsMasterFilePath))
                    {
                        // A missing register is first written as an empty RMSMaster and then read
                        // back like an existing one.
                        global::Common.DataAccess.WriteXmlFile<global::Common.RMSMaster>(new global::Common.RMSMaster(), rmsMasterFilePath);
                    }
                    if (File.Exists(rmsMasterFilePath))
                    {
                        global::Common.RMSFile file = new global::Common.RMSFile();
                        global::Common.Result<global::Common.RMSMaster> rmsMaster = global::Common.DataAccess.ReadFromXmlFile<global::Common.RMSMaster>(rmsMasterFilePath);
                        int nextId = 0;
                        if (!rmsMaster.IsSuccess)
                        {
                            // A failed read returns this text without writing anything.
                            return "FailedToReadRMSMaster";
                        }
                        else
                        {
                            if (rmsMaster.Value == null)
                            {
                                nextId = 1;
                            }
                            else if (rmsMaster.Value.RMSFiles != null)
                            {
                                if (rmsMaster.Value.RMSFiles.Count() > 0)
                                {
                                    // The next Id is one past the largest existing Id, deleted
                                    // entries included; Ids 1, 4 and 2 give 5. Empty or missing
                                    // lists start at 1.
                                    nextId = rmsMaster.Value.RMSFiles.Max(x => x.Id);
                                    nextId++;
                                }
                                else
                                {
                                    nextId = 1;
                                }
                            }
                            else
                            {
                                nextId = 1;
                            }
                        }
                        
                        // Matching ignores case on folder and file name and skips entries marked
                        // deleted.
                        List<global::Common.RMSFile> matchingFiles = rmsMaster.Value.RMSFiles.Where(c => c.TaskFilePath.ToLower() == taskFolderPath.ToLower() && c.TaskFileName.ToLower() == taskFileName.ToLower() && !c.IsDeleted).ToList();
                        DateTime dtFile = DateTime.Now;
                        if (!string.IsNullOrEmpty(dateofFileCreated))
                        {
                            DateTime.TryParse(dateofFileCreated, out dtFile);
                        }
                        // An existing live entry is updated in place and keeps its Id; only the
                        // first match is used.
                        if (matchingFiles.Count > 0)
                        {
                            int i = rmsMaster.Value.RMSFiles.IndexOf(matchingFiles[0]);
                            file = rmsMaster.Value.RMSFiles[i];
                            file.IsDeleted = false;
                            file.LastClientUpload = string.Empty;
                            file.Status = Convert.ToString(global::Common.OperationStatus.Completed);
                            file.TaskFileName = taskFileName;
                            file.TaskFilePath = taskFolderPath;
                            // An empty fileType is resolved by FileTypeResolver from the folder
                            // and name strings; otherwise the caller's type text is stored.
                            file.Type = string.IsNullOrEmpty(fileType) ? FileTypeResolver.GetTaskType(taskFolderPath + taskFileName) : fileType;
                            // Both dates take the given text as it is, which may be empty.
                            file.DateCreated = dateofFileCreated;
                            file.DateModified = dateofFileCreated;
                            rmsMaster.Value.RMSFiles[i] = file;
                        }
                        else
                        {
                            // New entries get the next Id, Completed status and empty client
                            // upload and download fields.
                            file.Id = nextId;
                            file.DateCreated = dateofFileCreated;
                            file.DateModified = dateofFileCreated;
                            file.IsDeleted = false;
                            file.LastClientDownload = "";
                            file.LastClientUpload = "";
                            file.Status = Convert.ToString(global::Common.OperationStatus.Completed);
                            file.TaskFileName = taskFileName;
                            // An empty folder is replaced by a fixed default relative folder.
                            if (taskFolderPath == string.Empty)
                            {
                                file.TaskFilePath = @"Work\\AutomatedRuntimes"; // assume general will be automated runtimes
                            }
                            else
                            {
                                file.TaskFilePath = taskFolderPath;
                            }

                            file.Type = string.IsNullOrEmpty(fileType) ? FileTypeResolver.GetTaskType(taskFolderPath + taskFileName) : fileType;
                            rmsMaster.Value.RMSFiles.Add(file);
                        }
                        // The whole register is rewritten on every successful call.
                        global::Common.DataAccess.WriteXmlFile<global::Common.RMSMaster>(rmsMaster.Value, rmsMasterFilePath);

                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including a write failure, returns this text instead of isResult.
                return "FailedToAddToRMSMaster";
            }
            // On success the caller's isResult is echoed back; it is empty whenever a write was
            // attempted.
            return isResult;
        }

        /// <summary>
        /// To migrate run suite file
        /// </summary>
        /// <param name="srcFile">Source file path</param>
        /// <param name="destFile"> Destination file path</param>
        /// <returns> Result</returns>
        public string MigrateRunSuite(string srcFile, string destFile)
        {
            string result = string.Empty;
            try
            {
                // Read as ASCII, so any non-ASCII characters in the lines are replaced.
                string[] lines = File.ReadAllLines(srcFile, Encoding.ASCII);
                string path = string.Empty;
                bool inSettingsBlock = false;
                // i counts lines inside the settings block and pairs each one with the test entry
                // at the same position.
                int i = 0;
                string dirPath = Path.GetDirectoryName(destFile);
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                TA.Core.CommonFiles.RunSuite.RunSuite runsuite = new TA.Core.CommonFiles.RunSuite.RunSuite();

                for (int index = 0; index < lines.Length; index++)
                {
                    // Lines ending in .amc or .ads are test paths; each is converted to the new
                    // root and added in file order.
                    if (lines[index].EndsWith(".amc") || lines[index].EndsWith(".ads"))
                    {
                        path = Common.ConvertToAA70ApplicationPath(lines[index], false);
                        // Example: "X\AutomatedRuntimes\T.amc" becomes "X\RuntimeFiles\T.amc"; the
                        // next replace only changes a file first named "AutomatedRuntimes.amc",
                        // which ends up as "AutomatedRuntimes.ams".
                        path = path.Replace("AutomatedRuntimes", "RuntimeFiles");
                        path = path.Replace("RuntimeFiles.amc", "AutomatedRuntimes.ams");

                        TA.Core.CommonFiles.RunSuite.TestInfo newTest = new TA.Core.CommonFiles.RunSuite.TestInfo(path, string.Empty, true);
                        runsuite.AddTestEntry(newTest);
                    }
                    else if (lines[index].Contains("ParamSettings"))
                    {
                        // Fields are '?'-separated and the line needs at least six; indexes 3, 4
                        // and 5 give the domain, project and test set, and "None" leaves TestSet
                        // unset.
                        string[] param = lines[index].Split('?');
                        runsuite.DomainName = param[3];
                        runsuite.ProjectName = param[4];
                        if (!param[5].Equals("None"))
                        {
                            runsuite.TestSet = param[5];
                        }
                        // Lines that follow, up to one containing ConstantSetting, are per-test
                        // settings.
                        inSettingsBlock = true;
                    }
                    else if (lines[index].Contains("ConstantSetting"))
                    {
                        inSettingsBlock = false;
                    }
                    else if (inSettingsBlock)
                    {
                        // "Default" lines still advance i, so the nth settings line applies to the
                        // nth test; a settings line beyond the number of tests throws and the
                        // migration returns the exception message.
                        if (!lines[index].Equals("Default"))
                        {
                            TA.Core.CommonFiles.RunSuite.TestInfo test = new TA.Core.CommonFiles.RunSuite.TestInfo(runsuite.TestFiles[i].TestFilePath, lines[index], true);
                            runsuite.UpdateTestEntry(test, i);
                        }
                        i++;
                    }


                    // Checked after the branches above in the same pass: a line starting with
                    // "Suppress" and ending with "Errors" turns off the status of the most
                    // recently added test.
                    if (lines[index].StartsWith("Suppress") && lines[index].EndsWith("Errors") && runsuite.TestFiles != null)
                    {
                        runsuite.ChangeStatus(runsuite.TestFiles.Length - 1, false);
                    }
                }
                // Save returns an empty string on success, which is also this method's success
                // value.
                result = runsuite.Save(destFile);
                // No RuntimeFiles check is done here, but AddToRmsMaster itself ignores paths
                // without that text.
                if (string.IsNullOrEmpty(result) && _isTAServerMigration)
                {
                    AddToRmsMaster(destFile, result, "Insert", runsuite.Properties.Created);
                    string fPath = string.Empty;
                    if (runsuite.TaskType == TA.Core.Shared.Enums.TaskTypes.RunSuite)
                    {
                        // Same parent-folder rule: "C:\R\RuntimeFiles\S1\S1.x" gives
                        // "C:\R\RuntimeFiles\S1.ars", registered with the RunSuite type name.
                        fPath = destFile.Substring(0, destFile.LastIndexOf(Path.DirectorySeparatorChar)) + ".ars";
                        AddToRmsMaster(fPath, result, Convert.ToString(runsuite.TaskType), runsuite.Properties.Created);
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// To migrate run suite logs
        /// </summary>
        /// <param name="srcRunSuiteFile">Source runsuite log file </param>
        /// <param name="destRunSuiteFile">Destination runsuite log file</param>
        /// <returns>Returns migration result</returns>
        public string MigrateRunSuiteLog(string srcRunSuiteFile, string destRunSuiteFile)
        {
            string result = string.Empty;
            try
            {
                MigrationLogConverter objLogLoader = new MigrationLogConverter();
                // The converter does all the work; any exception becomes the returned message.
                result = objLogLoader.ConvertRunSuiteLog(destRunSuiteFile, srcRunSuiteFile, destRunSuiteFile);
                objLogLoader = null;
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To open the run suite
        /// </summary>
        /// <param name="runSuiteFile">RunSuite File path</param>
        /// <returns> File opened or not</returns>
        public string OpenRunSuite(string runSuiteFile)
        {
            try
            {
                // Replaces the current task with the run suite opened in memory;
                // SaveRunSuiteProperties must follow to save and close it. On failure the full
                // exception text is returned and task is left as it was.
                this.task = new TA.Core.TaskModel.Task(runSuiteFile, string.Empty, TA.Core.Shared.Enums.TaskTypes.MatchRunSuite, TA.Core.Shared.Enums.TaskOpenModes.InMemory);
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// To save runsuite properties
        /// </summary>
        public string SaveRunSuiteProperties()
        {
            string result = string.Empty;
            try
            {
                // Close runs only if SaveProperties returns; an exception is swallowed and an
                // empty string is returned.
                result = this.task.SaveProperties();
                this.task.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }  

        /// <summary>
        /// To migrate test logs
        /// </summary>
        /// <param name="srcTest">Source test file path</param>
        /// <param name="destTest">Destination test file path</param>
        /// <returns>Migration Result</returns>
        public string MigrateTestLog(string srcTest, string destTest)
        {
            string result = string.Empty;
            try
            {
                MigrationLogConverter objLogLoader = new MigrationLogConverter();
                // Delegates to the log converter; any exception becomes the returned message.
                result = objLogLoader.ConvertTestLog(destTest, srcTest, destTest);
                objLogLoader = null;
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To delete old log and images in the destination file
        /// </summary>
        /// <param name="destFile">destination file path</param>
        public string DeleteOldLogsAndImages(string destFile)
        {
            string result = string.Empty;
            try
            {
                string folderPath = string.Empty;
                // The extension is compared case-sensitively; any extension other than .amc or
                // .alg deletes nothing.
                switch (System.IO.Path.GetExtension(destFile))
                {
                    case ".amc":
                        // Example: "C:\R\T1.amc" gives the companion folder "C:\R\T1.apr", which
                        // is deleted with its contents.
                        folderPath = destFile.Replace(System.IO.Path.GetExtension(destFile), ".apr");
                        try
                        {
                            if (System.IO.Directory.Exists(folderPath))
                            {
                                System.IO.Directory.Delete(folderPath, true);
                                System.Threading.Thread.Sleep(50);
                            }
                        }
                        catch { }
                        break;
                    case ".alg":
                        {
                            folderPath = destFile;
                            // Example: "C:\Logs(Images)\W\T1.alg" gives the containing folder
                            // "C:\Logs(Images)\W\", the visual logs folder "C:\VisualLogs\W\" and
                            // "C:\Logs(Images)\W\T1.aii".
                            string tempfile = folderPath.Replace(Path.GetFileName(folderPath), "");
                            string visuallogsfile = tempfile.Replace(@"Logs(Images)\", @"VisualLogs\");
                            string imagefile = destFile.Replace(".alg", ".aii");
                            // Each delete has its own empty catch, so one failure does not stop
                            // the others.
                            try
                            {
                                if (System.IO.Directory.Exists(tempfile))
                                {
                                    System.IO.Directory.Delete(tempfile, true);
                                }
                            }
                            catch { }
                            try
                            {                                
                                if (System.IO.Directory.Exists(visuallogsfile))
                                {
                                    System.IO.Directory.Delete(visuallogsfile, true);
                                }
                            }
                            catch { }
                            try
                            {
                                if (System.IO.Directory.Exists(imagefile))
                                {
                                    System.IO.Directory.Delete(imagefile, true);
                                }
                            }
                            catch { }
                            // After the deletes, the message loop is pumped on the calling thread
                            // around a 100 ms pause.
                            System.Windows.Forms.Application.DoEvents();
                            System.Threading.Thread.Sleep(100);
                            System.Windows.Forms.Application.DoEvents();
                            System.Windows.Forms.Application.DoEvents();
                            System.Windows.Forms.Application.DoEvents();                            
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only an error outside the per-delete catches gets here; its message is returned.
                result += ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To check avatar is present or not in the global avatar file
        /// </summary>
        /// <param name="avtarId">avatar id</param>
        /// <param name="IsGlobal">Is global avatar</param>
        /// <returns> returns the status</returns>
        public bool IsavatarPresent(string avtarId, bool IsGlobal)
        {
            bool IsPresent = false;
            bool openedHere = false;
            try
            {
                // Only global lookups are done; for local avatars false is returned.
                if (IsGlobal)
                {
                    string workFolder = Common.GetAA70ApplicationPath() + @"\Work\";
                    if (File.Exists(workFolder + "Master.uob"))
                    {
                        // If the global file is already open elsewhere, the existing aFile field
                        // is searched and left open, so it must already hold that file.
                        if (!TA.Common.Routines.IsGlobalAvatarFileOpened())
                        {
                            aFile = new TA.Core.CommonFiles.Avatar.AvatarFile(workFolder + "Master.uob");
                            openedHere = true;
                        }
                        foreach (TA.Core.CommonFiles.Avatar.Avatar av in aFile.Avatars)
                        {
                            // IDs are compared exactly, case included; the search stops at the
                            // first match.
                            if (av.ID.Equals(avtarId))
                            {
                                IsPresent = true;
                                break;
                            }
                        }
                        // Only a file opened by this call is closed here.
                        if (openedHere)
                        {
                            aFile.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return IsPresent;
        }
        /// <summary>
        /// To save the avatar values
        /// </summary>
        /// <param name="IsGlobal">Is global avatar</param>
        /// <returns>returns the result</returns>
        public string MigrateAvatar(bool IsGlobal)
        {
            string result = string.Empty;
            try
            {
                if (IsGlobal)
                {
                    // Global: writes and closes the shared file opened by MigrateAvatarProperty; a
                    // null aFile throws and returns the message.
                    aFile.Save();
                    aFile.Close();
                }
                else
                {
                    // Local: saves the task's avatar store, so a task must exist.
                    this.task.LocalAvatar.Save();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To add the image to the avatar
        /// </summary>
        /// <param name="imagefile">Image file path</param>
        /// <param name="IsGlobal">Is global avatar</param>
        /// <returns>returns the avatar saved or not</returns>
        public string AvatarImaage(string imagefile, bool IsGlobal)
        {
            string result = string.Empty;
            try
            {
                // Round-trips through a PNG stream into a new Bitmap, so once the file image is
                // disposed the avatar image no longer depends on the file.
                Image image = Image.FromFile(imagefile);
                Image avatarImage;
                using (MemoryStream mStream = new MemoryStream())
                {
                    image.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
                    // A copy, so the avatar image does not need the stream after it is disposed.
                    using (Image streamImage = Image.FromStream(mStream))
                    {
                        avatarImage = new Bitmap(streamImage);
                    }
                }
                image.Dispose();
                _avatar.Image = avatarImage;
                // Global avatars get the root node's Name attribute in their name: "Calc" with
                // root "Main" becomes "Calc/Main/Window".
                if (_avatar.Type == TA.Core.CommonFiles.Avatar.Avatar.AvatarTypes.Global)
                {
                    _avatar.Name = _avatar.Name + "/" + parentObjNode.Attributes["Name"] + "/Window";
                }

                // The node tree built by MigrateAvatarNode becomes the avatar's root, so every
                // node must be added before this call.
                this._avatar.RootNode = this.parentObjNode;
                // The avatar joins the global file or the task's local store; MigrateAvatar then
                // saves it.
                if (IsGlobal)
                {
                    aFile.Avatars.Add(_avatar);
                }
                else
                {
                    this.task.LocalAvatar.Avatars.Add(_avatar);
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To set the avatar technology
        /// </summary>
        /// <param name="tech"> Technology type</param>
        /// <returns>returns the result</returns>
        public string AvatarTechnoloy(int tech)
        {
            string result = string.Empty;
            try
            {
                // 0, 1 and 2 select the three technologies; any other value leaves Technology as
                // it is, and SetPropertyToAvatarNodes sets an empty one to
                // MicrosoftActiveAccessibility.
                if (tech == 0)
                {
                    this._avatar.Technology = AAObjectAccessBridge.AAOABTechnologyType.MicrosoftActiveAccessibility.ToString();
                }
                else if (tech == 1)
                {
                    this._avatar.Technology = AAObjectAccessBridge.AAOABTechnologyType.QtAccessibility.ToString();
                }
                else if (tech == 2)
                {
                    this._avatar.Technology = AAObjectAccessBridge.AAOABTechnologyType.WebAccessibility.ToString();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To set avatar properties
        /// </summary>
        /// <param name="avatarobj"> Avatar object</param>
        /// <param name="IsGlobal">Is global avatar</param>
        /// <returns>returns the result</returns>
        public string MigrateAvatarProperty(string avatarobj, bool IsGlobal)
        {
            string result = string.Empty;
            try
            {

                // avatarcnt counts calls on this instance and is never reset here, so only the
                // first call opens or creates the global file and later global avatars reuse
                // aFile.
                avatarcnt++;
                if (avatarcnt == 1)
                {
                    if (IsGlobal)
                    {
                        string workFolder = Common.GetAA70ApplicationPath() + @"\Work\";
                        {
                            if (!Directory.Exists(workFolder))
                            {
                                Directory.CreateDirectory(workFolder);
                            }
                        }

                        // An existing Master.uob is opened; otherwise a new avatar file object is
                        // given that path.
                        if (File.Exists(workFolder + "Master.uob"))
                        {
                            this.aFile = new TA.Core.CommonFiles.Avatar.AvatarFile(workFolder + "Master.uob");
                        }
                        else
                        {
                            this.aFile = new TA.Core.CommonFiles.Avatar.AvatarFile();
                            this.aFile.FilePath = workFolder + "Master.uob";
                        }
                    }
                }

                if (IsGlobal)
                {
                    // Each call starts a new avatar bound to its store; the previous _avatar is
                    // dropped unless AvatarImaage already added it.
                    this._avatar = new TA.Core.CommonFiles.Avatar.Avatar(this.aFile);
                }
                else
                {
                    this._avatar = new TA.Core.CommonFiles.Avatar.Avatar(this.task.LocalAvatar);
                }

                // The record is split on the 0xDE character: 0 name, 1 ID, 3 local or global type,
                // 4 and 5 left and top, and 7 a nested window record.
                string[] WindowProperty = avatarobj.Split(Convert.ToChar(0xDE));
                this._avatar.Name = WindowProperty[0];
                this._avatar.ID = WindowProperty[1];
                this._avatar.UpdateID = string.Empty;

                // The type text is compared case-insensitively; any other text leaves Type as the
                // new avatar had it.
                if (WindowProperty[3].ToLower() == "local")
                {
                    this._avatar.Type = TA.Core.CommonFiles.Avatar.Avatar.AvatarTypes.Local;
                }
                else if (WindowProperty[3].ToLower() == "global")
                {
                    this._avatar.Type = TA.Core.CommonFiles.Avatar.Avatar.AvatarTypes.Global; 
                }

                this._avatar.Platform = "Windows";

                TA.Core.TaskModel.WindowModel.TaskWindow taskWindow = null;
                // Local avatars first look for a task window with the same title; global ones
                // always use the record's own window fields.
                if (!IsGlobal)
                {
                    taskWindow = this.GetTaskWindowFromWindowTitle(WindowProperty[0]);
                }
                if (taskWindow != null)
                {
                    Point location = new Point();
                    Size sz = new Size();
                    TA.Core.Shared.Enums.WindowStates windowState = 0;
                    // Key 1 is read from each per-window dictionary; missing keys leave an empty
                    // point, an empty size and state 0.
                    taskWindow.Locations.TryGetValue(1, out location);
                    taskWindow.WindowSizes.TryGetValue(1, out sz);
                    taskWindow.WindowStates.TryGetValue(1, out windowState);
                    this._avatar.WindowTitle = taskWindow.Title;
                    this._avatar.WindowLeft = location.X;
                    this._avatar.WindowTop = location.Y;
                    this._avatar.WindowClass = taskWindow.WindowClass;
                    this._avatar.WindowWidth = sz.Width;
                    this._avatar.WindowHeight = sz.Height;
                    this._avatar.WindowState = windowState;
                    this._avatar.ApplicationPath = taskWindow.ApplicationPath;
                    this._avatar.WindowHandle = taskWindow.Handle;
                }
                else
                {
                    this._avatar.WindowTitle = WindowProperty[0];
                    this._avatar.WindowLeft = Convert.ToInt16(WindowProperty[4]);
                    this._avatar.WindowTop = Convert.ToInt16(WindowProperty[5]);
                    // The nested record is split on 0xE0: 1 state, 2 class, 5 and 6 width and
                    // height, and 8 application path; widths, heights, left and top must fit in 16
                    // bits.
                    string[] windowDetails = WindowProperty[7].Split(Convert.ToChar(0xE0));
                    this._avatar.WindowClass = windowDetails[2];
                    this._avatar.WindowWidth = Convert.ToInt16(windowDetails[5]);
                    this._avatar.WindowHeight = Convert.ToInt16(windowDetails[6]);
                    // "Normalized" maps to the enum's default value and "Iconic" to Minimized; any
                    // other text leaves WindowState unset here.
                    if (windowDetails[1] == "Normalized")
                    {
                        this._avatar.WindowState = default(TA.Core.Shared.Enums.WindowStates);
                    }
                    else if (windowDetails[1] == "Iconic")
                    {
                        this._avatar.WindowState = TA.Core.Shared.Enums.WindowStates.Minimized;
                    }
                    this._avatar.ApplicationPath = windowDetails[8];
                    // Record-based windows carry no live handle.
                    this._avatar.WindowHandle = IntPtr.Zero;
                }
                // The code-to-attribute map is filled once per instance, before the node calls
                // that use it.
                if (!_PropertySetCreated)
                {
                    SetPropertyset();
                    _PropertySetCreated = true;
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To set Avatar node properties
        /// </summary>
        /// <param name="strNode">Node object</param>
        /// <param name="role"> Avatar role</param>
        /// <returns> returns the result</returns>
        public string MigrateAvatarNode(string strNode, string role)
        {
            string result = string.Empty;
            try
            {
                string[] nodeProperty;
                TA.Core.CommonFiles.Avatar.ObjectNode objNode = new TA.Core.CommonFiles.Avatar.ObjectNode();

                nodeProperty = strNode.Split(Convert.ToChar(0xDE));
                // Indexes 9 and 11 of the split node hold its root index and parent index.
                string rootIndex = nodeProperty[9];
                string parentIndex = nodeProperty[11];
                // A node starts a new root when its parent equals the root index, is BACK, FWD or
                // Desktop, or is empty for a window-type node; parentObjNode is then replaced, and
                // any tree not yet passed to AvatarImaage is dropped.
                if (rootIndex == parentIndex || parentIndex == "BACK" || parentIndex == "FWD" || (string.IsNullOrEmpty(parentIndex) && nodeProperty[2] == "window") || parentIndex == "Desktop")
                {
                    parentObjNode = new TA.Core.CommonFiles.Avatar.ObjectNode();
                    result = this.SetPropertyToAvatarNodes(parentObjNode, strNode, role);
                }
                else if (parentIndex.Contains("~~"))
                {
                    // Parents containing "~~" attach directly under the current root.
                    result = this.SetPropertyToAvatarNodes(objNode, strNode, role);
                    parentObjNode.ChildObjects.Add(objNode);
                }
                else
                {
                    result = this.SetPropertyToAvatarNodes(objNode, strNode, role);
                    // Otherwise the node goes under a node whose Name attribute equals
                    // parentIndex; result keeps only the AddToNamedNode outcome.
                    result = this.AddToNamedNode(parentObjNode, parentIndex, objNode);
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Adds the node under the node whose Name equals the parent index
        /// </summary>
        /// <param name="parentObjNode">Parent node</param>
        /// <param name="parentIndex">Parent node value</param>
        /// <param name="objNode">node</param>
        /// <returns>returns the result</returns>
        private string AddToNamedNode(TA.Core.CommonFiles.Avatar.ObjectNode parentObjNode, string parentIndex, TA.Core.CommonFiles.Avatar.ObjectNode objNode)
        {
            string result = string.Empty;
            try
            {
                // Depth-first search by Name attribute, starting at the given node.
                if (parentObjNode.Attributes["Name"].Equals(parentIndex))
                {
                    parentObjNode.ChildObjects.Add(objNode);
                }
                else
                {
                    string assignedParent = string.Empty;
                    TA.Core.CommonFiles.Avatar.ObjectNode tempObjNode = null;
                    // The loop stops at a direct child match; before that, every earlier child
                    // with children is searched too, so each branch holding a matching name
                    // receives the node. With no match the node stays unattached and an empty
                    // string is returned.
                    for (int i = 0; i < parentObjNode.ChildObjects.Count; i++)
                    {
                        assignedParent = parentObjNode.ChildObjects[i].Attributes["Name"];
                        if (assignedParent.Equals(parentIndex))
                        {
                            tempObjNode = parentObjNode.ChildObjects[i];
                            AddToNamedNode(tempObjNode, parentIndex, objNode);
                            break;
                        }
                        else
                        {
                            tempObjNode = parentObjNode.ChildObjects[i];
                            if (tempObjNode.ChildObjects.Count > 0)
                            {
                                AddToNamedNode(tempObjNode, parentIndex, objNode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;                
            }
            return result;
        }

        /// <summary>
        /// To get property if there limited no 64
        /// </summary>
        /// <param name="property">Property</param>
        /// <returns>returns the result</returns>
        private string GetPropertyIfMoreThanSixtyFour(string property)
        {
            StringBuilder strB = new StringBuilder();
            string result = string.Empty;
            char segmentSeparator = Convert.ToChar(0x10);
            char partSeparator = Convert.ToChar(0x0F);
            string[] segments = null;
            try
            {
                // Splits on 0x10 into segments and each segment on 0x0F into parts; segment 0 is
                // skipped. Segments with exactly five parts are skipped, fewer than four end the
                // scan, and the others contribute parts[2]; a segment of four parts "a", "b", "c",
                // "d" contributes "c".
                segments = property.Split(segmentSeparator);
                for (int i = 1; i < segments.Length; i++)
                {
                    string[] parts = segments[i].Split(partSeparator);

                    if (parts.Length != 5)
                    {
                        if (parts.Length < 4) break;
                        {
                            if (strB.Length > 0)
                            {
                                strB.Append("");
                            }
                            strB.Append(parts[2]);

                        }
                    }
                }
                return strB.ToString();
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To set property to avatar nodes
        /// </summary>
        /// <param name="objNode"></param>
        /// <param name="strNode">Node value</param>
        /// <param name="role">Role value</param>
        /// <returns>  returns the result </returns>
        private string SetPropertyToAvatarNodes(TA.Core.CommonFiles.Avatar.ObjectNode objNode, string strNode, string role)
        {
            string result = string.Empty;
            string pathData = string.Empty;
            string indexPath = string.Empty;
            try
            {
                String[] nodeProperty = strNode.Split(Convert.ToChar(0xDE));
                // An unset technology becomes MicrosoftActiveAccessibility, which also steers
                // every branch below.
                if (string.IsNullOrEmpty(_avatar.Technology))
                {
                    _avatar.Technology = AAObjectAccessBridge.AAOABTechnologyType.MicrosoftActiveAccessibility.ToString();
                }

                // A 14-field node is widened to 19 fields: fields 0 to 12 stay, field 13 becomes
                // empty, 14 becomes "MouseMove", 15 to 17 become empty, and the old field 13 moves
                // to 18.
                if (nodeProperty.Length == 14)
                {
                    string tempStr = nodeProperty[0];
                    for (int i = 1; i < 13; i++)
                    {
                        tempStr += Convert.ToChar(0xDE) + nodeProperty[i];
                    }
                    tempStr += string.Concat(Convert.ToChar(0xDE), Convert.ToChar(0xDE), "MouseMove", Convert.ToChar(0xDE), Convert.ToChar(0xDE), Convert.ToChar(0xDE));
                    tempStr += Convert.ToChar(0xDE) + nodeProperty[13];
                    nodeProperty = tempStr.Split(Convert.ToChar(0xDE));
                }
                // ObjectType comes from field 9.
                objNode.Attributes.Add("ObjectType", nodeProperty[9]);
                // For other technologies, field 18 holds control types split on 0xE5 and then
                // 0xE6; apart from web, the second piece becomes htmlTagName, cut at 0xE8 when it
                // contains "~SAACT~". Web nodes get an empty tag.
                if (_avatar.Technology != AAObjectAccessBridge.AAOABTechnologyType.MicrosoftActiveAccessibility.ToString())
                {
                    string[] controlTypes = nodeProperty[18].Split(Convert.ToChar(0xE5));
                    string[] tempControlTypes = controlTypes[0].Split(Convert.ToChar(0xE6));
                    if (AAObjectAccessBridge.AAOABTechnologyType.WebAccessibility.ToString() != _avatar.Technology)
                    {
                        // With only one piece no htmlTagName attribute is added at all.
                        if (tempControlTypes.Length > 1)
                        {
                            if (tempControlTypes[1].Contains("~SAACT~"))
                            {
                                string[] strTagname = tempControlTypes[1].Split(Convert.ToChar(0xE8));
                                objNode.Attributes.Add("htmlTagName", strTagname[0]);
                            }
                            else
                            {
                                objNode.Attributes.Add("htmlTagName", tempControlTypes[1]);
                            }

                        }

                    }
                    else
                    {
                        objNode.Attributes.Add("htmlTagName", "");
                    }
                }
                else
                {
                    objNode.Attributes.Add("htmlTagName", "");
                }

                // Name and MatchText both take field 0.
                objNode.Attributes.Add("Name", nodeProperty[0]);
                objNode.Attributes.Add("ControlID", nodeProperty[4]);
                objNode.Attributes.Add("Role", nodeProperty[3]);
                objNode.Attributes.Add("ParentIndex", nodeProperty[10]);
                objNode.Attributes.Add("MatchText", nodeProperty[0]);
                objNode.Attributes.Add("ObjectRole", role);

                // Path data is field 19 for other technologies and field 18 for
                // MicrosoftActiveAccessibility, so other technologies need at least 20 fields.
                if (_avatar.Technology != AAObjectAccessBridge.AAOABTechnologyType.MicrosoftActiveAccessibility.ToString())
                {
                    pathData = nodeProperty[19];
                }
                else
                {
                    pathData = nodeProperty[18];
                }

                if (string.IsNullOrEmpty(pathData))
                {
                    indexPath = string.Empty;
                }
                else if (_avatar.Technology == AAObjectAccessBridge.AAOABTechnologyType.MicrosoftActiveAccessibility.ToString())
                {
                    // Pieces are split on 0xE7 and the first and last are skipped. Example: pieces
                    // "3<index-end>…", "0<index-end>…", "2<index-end>…" give
                    // "<path-root>4<path-separator>1<path-separator>3", each number raised by one.
                    string[] pathParts = pathData.Split(Convert.ToChar(0xE7));
                    for (int i = 1; i < pathParts.Length - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(pathParts[i].Trim()))
                        {
                            if (i == 1)
                            {
                                if (pathParts[i].Contains("<index-end>"))
                                {
                                    indexPath = pathParts[i].Substring(0, pathParts[i].IndexOf("<index-end>"));
                                    // Convert.ToInt16 limits indexes to 32767; a larger or
                                    // non-numeric value throws, and the node keeps only the
                                    // attributes added before.
                                    int rootIndex = Convert.ToInt16(indexPath) + 1;
                                    indexPath = "<path-root>" + rootIndex.ToString();
                                }
                            }
                            else if (pathParts[i].Contains("<index-end>"))
                            {
                                string childPart = pathParts[i].Substring(0, pathParts[i].IndexOf("<index-end>"));
                                int childPosition = Convert.ToInt16(childPart) + 1;
                                childPart = childPosition.ToString();
                                indexPath = indexPath + "<path-separator>" + childPart;
                            }
                        }
                    }
                }
                else if (_avatar.Technology == AAObjectAccessBridge.AAOABTechnologyType.QtAccessibility.ToString())
                {
                    // Qt path data goes through GetPropertyIfMoreThanSixtyFour; web path data
                    // matches no branch and leaves the path empty.
                    indexPath = this.GetPropertyIfMoreThanSixtyFour(pathData);
                }

                // A whitespace-only path is stored as empty.
                if (string.IsNullOrEmpty(indexPath.Trim()))
                {
                    indexPath = string.Empty;
                }
                objNode.Attributes.Add("Path", indexPath);

                // Field 15 is the child index, blank meaning 0; web nodes add one, so 2 becomes 3.
                int childIndex = string.IsNullOrEmpty(nodeProperty[15]) ? 0 : Convert.ToInt32(nodeProperty[15]);
                if (_avatar.Technology == AAObjectAccessBridge.AAOABTechnologyType.WebAccessibility.ToString())
                {
                    objNode.Attributes.Add("ChildIndex", (childIndex + 1).ToString());
                }
                else
                {
                    objNode.Attributes.Add("ChildIndex", childIndex.ToString());
                }

                // Left and Top are made relative to the avatar window: screen left 350 with
                // WindowLeft 300 gives 50.
                objNode.Attributes.Add("Left", (Convert.ToInt32(nodeProperty[5]) - _avatar.WindowLeft).ToString());
                objNode.Attributes.Add("Top", (Convert.ToInt32(nodeProperty[6]) - _avatar.WindowTop).ToString());
                objNode.Attributes.Add("Width", nodeProperty[7]);
                objNode.Attributes.Add("Height", nodeProperty[8]);

                // The center stays in screen coordinates: left 350 plus width 41 / 2 (integer
                // division, 20) gives X 370.
                int centerX = System.Convert.ToInt32(nodeProperty[5]) + System.Convert.ToInt16(nodeProperty[7]) / 2;

                int centerY = System.Convert.ToInt32(nodeProperty[6]) + System.Convert.ToInt16(nodeProperty[8]) / 2;


                objNode.Attributes.Add("X", centerX.ToString());
                objNode.Attributes.Add("Y", centerY.ToString());

                objNode.Attributes.Add("Index", nodeProperty[13]);
                objNode.Attributes.Add("DefaultAction", nodeProperty[14]);
                objNode.Attributes.Add("AccessKey", nodeProperty[17]);
                // Field 16 holds property entries split on 0xEA, each a code and value split on
                // 0xEC; codes are mapped through _PropertySet and unknown codes are dropped.
                if (!string.IsNullOrEmpty(nodeProperty[16]))
                {
                    string[] propertyEntries = nodeProperty[16].Split(Convert.ToChar(0xEA));
                    foreach (string entry in propertyEntries)
                    {
                        String[] individualProp = entry.Split(Convert.ToChar(0xEC));
                        string attribute = string.Empty;
                        bool found = _PropertySet.TryGetValue(individualProp[0], out attribute);
                        if (found)
                        {
                            // Any exception from adding one entry, such as a missing value, is
                            // ignored for that entry only.
                            try { objNode.Properties.Add(attribute, individualProp[1]); }
                            catch (Exception) { }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// To set the properties xml
        /// </summary>
        private void SetPropertyset()
        {
            // Guarded by _PropertySetCreated, because a second call would throw on the duplicate
            // keys passed to Dictionary.Add.
            this._PropertySet.Add("17", "UserDefined");
            this._PropertySet.Add("0001", "CreId");
            this._PropertySet.Add("0002", "Name");
            this._PropertySet.Add("0003", "ID");
            this._PropertySet.Add("0004", "User");
            this._PropertySet.Add("0005", "Password");
            this._PropertySet.Add("0006", "Domain");
            this._PropertySet.Add("0007", "dbtype");
            this._PropertySet.Add("0008", "dbName");
            this._PropertySet.Add("0009", "owner");
            this._PropertySet.Add("0010", "Server  ");
            this._PropertySet.Add("0011", "ServerName");
            this._PropertySet.Add("0012", "dir");
            this._PropertySet.Add("0013", "ID_template");
            this._PropertySet.Add("0014", "ID_Type");
            this._PropertySet.Add("0015", "Client");
            this._PropertySet.Add("0016", "Region    ");
            this._PropertySet.Add("0017", "FunctionName");
            this._PropertySet.Add("0018", "InvoiceNo      ");
            this._PropertySet.Add("0019", "Project");
            this._PropertySet.Add("0020", "ProjectName");
            this._PropertySet.Add("0021", "Report");
            this._PropertySet.Add("0022", "ReportName");
            this._PropertySet.Add("0023", "ProjectID");
            this._PropertySet.Add("0024", "Name1");
            this._PropertySet.Add("0025", "Description1");
            this._PropertySet.Add("0026", "ReportName1");
            this._PropertySet.Add("0027", "accno");
            this._PropertySet.Add("0028", "accName");
            this._PropertySet.Add("0029", "Company");
            this._PropertySet.Add("0030", "GSTPercent");
        }

        /// <summary>
        /// To set list type parameter
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter name</param>
        public void SetListTypParameter(string name, string value)
        {
            // Replaces the shared list; value is split on ';', so "a;b;" gives "a", "b" and an
            // empty last element, and a null value throws to the caller.
            this.listValues = new List<string>();
            string[] values = value.Split(';');
            for (int i = 0; i < values.Length; i++)
            {
                this.listValues.Add(values[i]);
            }
            this.command.SetParameter(name, this.listValues);
        }

        /// <summary>
        /// To set Smart recorder command
        /// </summary>
        /// <param name="CommandString">command sting value</param>
        /// <param name="WindowIndicator">window indicator</param>
        /// <param name="ImageIndicator">Image indicator</param>
        /// <param name="AvatarID">Windows Avatar ID</param>
        /// <param name="CommandSource">Command source type</param>
        /// <param name="ImagePath"> Image path</param>
        /// <param name="CommandType">Command type</param>
        /// <param name="objectID">Avatar object ID</param>
        /// <param name="XPos">X position</param>
        /// <param name="YPos">Y position</param>
        /// <param name="ImagePer">Image percentage</param>
        /// <param name="IsMClick">Is Mouse click</param>
        
        public void SetSmartRecorderCommand(string CommandString, string WindowIndicator, string ImageIndicator, string AvatarID, int PlayModeType, int CaptureTech, int CommandSource, string ImagePath, int CommandType, string objectID, int XPos, int YPos, string ImagePer, bool IsMClick, string checkedproperties)
        {
            // Parameters are reset before the builder fills them; the current command must exist,
            // and nothing here is caught.
            this.command.InitializeParameters();
            SmartCommandBuilder builder = new SmartCommandBuilder();
            builder.RawData = CommandString;
            builder.AvatarId = AvatarID;
            builder.ImageIndex = ImageIndicator;
            builder.WindowIndex = AvatarID;
            builder.PlayMode = PlayModeType;
            builder.TechnologyKind = CaptureTech;
            builder.CommandOption = CommandSource;
            builder.Command = this.command;
            // This later assignment is the WindowIndex value the builder keeps.
            builder.WindowIndex = WindowIndicator;
            builder.ObjectId = objectID;

            //Start SRI property offests from title bar for accurate playback

            TA.Core.TaskModel.WindowModel.WindowStructure WS = GetWindowStructFromAvatar(WindowIndicator, CommandSource, AvatarID);

            // WS comes from the task's windows, the local avatar store or the global file
            // according to CommandSource; other sources give a new empty structure.
            builder.OffsetX = WS.Location.X;
            builder.OffsetY = WS.Location.Y;

            //End
            builder.commandObject.Percentage = ImagePer;
            builder.UseLeftClick = IsMClick;
            builder.RawCheckPointData = checkedproperties;

            // Mouse coordinates become window-relative: XPos 500 with window X 120 gives 380.
            builder.commandObject.MouseX = (XPos - WS.Location.X).ToString();
            builder.commandObject.MouseY = (YPos - WS.Location.Y).ToString();
            builder.AvatarUid = string.Empty;

            // 0, 1 and 2 choose SMART command, check point or IF; other values leave MigrationMode
            // at the builder's own value.
            switch (CommandType)
            {
                case 0:
                    builder.MigrationMode = TA.TaskMigration.CommandType.SMARTCommand;
                    break;
                case 1:
                    builder.MigrationMode = TA.TaskMigration.CommandType.SMARTCheckPoint;
                    break;
                case 2:
                    builder.MigrationMode = TA.TaskMigration.CommandType.SMARTIF;
                    break;
            }

            if (ImagePath != string.Empty)
            {
                // A Bitmap created from a path keeps that file locked until it is disposed below.
                builder.ThumbnailImage = new System.Drawing.Bitmap(ImagePath);
            }
            // The builder steps run in this order: split the raw lines, parse them, resolve the
            // technology from the parsed data, then build the command.
            builder.SplitRawLines();
            builder.ParseRawData();
            builder.commandObject.Technology = builder.ResolveTechnology();
            builder.BuildCommand();
            this.command.Validate();
            // Reached only when every builder step succeeds; there is no try block, so builder
            // exceptions reach the caller.
            if (builder.ThumbnailImage != null) builder.ThumbnailImage.Dispose();
            builder = null;
        }

        /// <summary>
        /// To get window struct
        /// </summary>
        /// <param name="WindowIndicator">Window indicator value</param>
        /// <param name="CommandSource">Command source type</param>
        /// <param name="AvatarId">Avatar id</param>
        /// <returns> Window structure</returns>
        public TA.Core.TaskModel.WindowModel.WindowStructure GetWindowStructFromAvatar(string WindowIndicator, int CommandSource, string AvatarId)
        {
            // 1 looks the indicator up in the task's windows; Indicator.Parse must accept
            // WindowIndicator.
            if (CommandSource == 1)
            {
                return this.task.Windows.GetWindow(TA.Core.TaskModel.WindowModel.Indicator.Parse(WindowIndicator));
            }
            else if (CommandSource == 2)
            {
                // 2 reads the window details from the task's local avatar store.
                AAAvatarAccessBridge.AvatarAccessBridge tmpAv = new AAAvatarAccessBridge.AvatarAccessBridge(task.LocalAvatar);
                return tmpAv.GetAvatarWindowDetails(AvatarId);
            }
            else if (CommandSource == 3)
            {
                string workFolder = Common.GetAA70ApplicationPath() + @"\Work\";
                if (File.Exists(workFolder + "Master.uob"))
                {
                    // 3 opens the global file just for this lookup and closes it afterwards; this
                    // local aFile is separate from the field of the same name.
                    TA.Core.CommonFiles.Avatar.AvatarFile aFile = new TA.Core.CommonFiles.Avatar.AvatarFile(workFolder + "Master.uob");
                    AAAvatarAccessBridge.AvatarAccessBridge tmpAv = new AAAvatarAccessBridge.AvatarAccessBridge(aFile);
                    TA.Core.TaskModel.WindowModel.WindowStructure RS = tmpAv.GetAvatarWindowDetails(AvatarId);
                    aFile.Close();
                    return RS;
                }
                else
                {
                    return new TA.Core.TaskModel.WindowModel.WindowStructure();
                }
            }
            // Any other source returns a new empty structure.
            return new TA.Core.TaskModel.WindowModel.WindowStructure();
        }

        /// <summary>
        /// To get the task window from windowtitle
        /// </summary>
        /// <param name="windowTitile">Window title</param>
        /// <returns></returns>
        public TA.Core.TaskModel.WindowModel.TaskWindow GetTaskWindowFromWindowTitle(string windowTitile)
        {
            TA.Core.TaskModel.WindowModel.TaskWindow tWindow = null;
            try
            {
                TA.Core.TaskModel.WindowModel.WindowCollection wCol = this.task.Windows;
                foreach (TA.Core.TaskModel.WindowModel.TaskWindow wind in wCol)
                {
                    // Titles are matched case-insensitively; the first match wins, and null is
                    // returned when none matches or the lookup throws.
                    if (wind.Title.ToLower().Equals(windowTitile.ToLower()))
                    {
                        tWindow = wind;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return tWindow;
        }

		/// <summary>
		/// If the migration is from TAServer migration is type is server then true.
		/// </summary>
		/// <param name="_ServerMigration">Server migration or not.</param>
		public void IsTAServerMigration(bool _ServerMigration)
		{
			// Must be set before the save and migrate calls for them to write register entries.
			_isTAServerMigration = _ServerMigration;
		}
        #endregion
    }
}
