/*
 * Converts run-suite logs and per-test logs from a line-based text format into RunSuiteLogFile and
 * TestLogFile documents, saving each to an output path after creating its folder.
 * ConvertRunSuiteLog tallies each test line's status and builds its result image path through
 * ResolveResultPath. ConvertTestLog walks flagged rows and sends action rows to
 * ConvertRowToTestLogEntry, which fills a TestLog, may copy a recorded image through
 * ConvertToTestRunImagePath and reads object properties through GetObjectPropertyList. Those
 * helpers write into _testLogFile, so they work only while ConvertTestLog has it open. The public
 * converters return an empty string on success or the caught exception's message.
 */
using System;
using System.Text;
using System.IO;
using TA.Core.CommonFiles.RunSuiteLog;
using TA.Core.CommonFiles.TestLog;
using TA.Common;
using TA.TaskMigration;

namespace TaskMigration.Converters
{
    class MigrationLogConverter
    {
        /// <summary>
        /// The test log being built by ConvertTestLog. It is set at the start of that method and
        /// nulled after saving, and ConvertRowToTestLogEntry and GetObjectPropertyList read it, so
        /// those helpers need a conversion in progress.
        /// </summary>
        TestLogFile _testLogFile;
        /// <summary>
        /// Reads sourceFile in the system default encoding and writes a RunSuiteLogFile to
        /// outputFile. Any exception, such as a test line with fewer than six 'å'-separated fields,
        /// is caught and its message returned. If the failure comes before Save, nothing is
        /// written.
        /// </summary>
        public string ConvertRunSuiteLog(string runSuiteName, string sourceFile, string outputFile)
        {
            string error = string.Empty;
            try
            {
                string runSuiteStart = string.Empty;
                string runSuiteEnd = string.Empty;

                string startTime = string.Empty;
                string endTime = string.Empty;
                int passed = 0;
                int failed = 0;
                int notRun = 0;
                int failedDueToCheckpoint = 0;
                int disabled = 0;
                // Application root with a trailing separator. Each test's path is joined to it to
                // form the aaAppPath that ResolveResultPath receives.
                string aaPath = TA.TaskMigration.Common.GetAA70ApplicationPath() + Path.DirectorySeparatorChar;
                string odir = Path.GetDirectoryName(outputFile);
                if (!Directory.Exists(odir))
                {
                    Directory.CreateDirectory(odir);
                }
                RunSuiteLogFile runSuiteLogFile = new RunSuiteLogFile();
                string[] lines = File.ReadAllLines(sourceFile, Encoding.Default);


                for (int i = 0; i < lines.Length; i++)
                {
                    // Start and end marker lines keep only the text with the marker removed. A
                    // later marker line overwrites an earlier one.
                    if (lines[i].StartsWith(TestLogs.RunSuiteStart))
                    {                        
                        runSuiteStart = lines[i].Replace(TestLogs.RunSuiteStart, string.Empty);
                    }
                    else if (lines[i].StartsWith(TestLogs.RunSuiteEnd))
                    {
                        runSuiteEnd = lines[i].Replace(TestLogs.RunSuiteEnd, string.Empty);
                    }
                    else if (lines[i].StartsWith(TestLogs.Test))
                    {
                        // Fields after splitting on 'å': 1 result file, 2 start time, 3 end time,
                        // 4 status, 5 test path. Field 0 is not read.
                        string[] logSplitValues = lines[i].Replace(TestLogs.Test, string.Empty).Split('å');
                        RunSuiteLog runSuiteLog = new RunSuiteLog(runSuiteLogFile);
                        // The path is mapped to the new application location, then the application
                        // and report folder prefixes are replaced by the %ApplicationFolder% and
                        // %ReportFolder% placeholders.
                        logSplitValues[5] = TA.TaskMigration.Common.ConvertToAA70ApplicationPath(logSplitValues[5], true);
                        logSplitValues[5] = logSplitValues[5].Replace(TA.TaskMigration.Common.ApplicationFolder, "%ApplicationFolder%");
                        logSplitValues[5] = logSplitValues[5].Replace(TA.TaskMigration.Common.ReportFolder, "%ReportFolder%");
                        runSuiteLog.Path = logSplitValues[5];
                        startTime = logSplitValues[2];
                        endTime = logSplitValues[3];
                        // Colons are trimmed from both ends so the status can match the TestLogs
                        // constants. A status matching no case is still added to Logs, but it is
                        // counted in no total, including Total.
                        logSplitValues[4] = logSplitValues[4].Trim(':');
                        runSuiteLog.Status = logSplitValues[4];
                        switch (logSplitValues[4])
                        {
                            // Disabled and not-run entries have their start and end times cleared;
                            // the other statuses keep the times read from fields 2 and 3.
                            case TestLogs.Disabled:
                                disabled++;
                                startTime = string.Empty;
                                endTime = string.Empty;
                                break;
                            case TestLogs.Passed:
                                passed++;
                                break;
                            case TestLogs.NotRun:
                                notRun++;
                                startTime = string.Empty;
                                endTime = string.Empty;
                                break;
                            case TestLogs.Failed:
                                failed++;                                
                                break;
                            // A checkpoint failure counts in both failed and failedDueToCheckpoint.
                            case TestLogs.FailedDueToCheckpoint:
                                failed++;
                                failedDueToCheckpoint++;
                                break;
                        }
                        runSuiteLog.StartTime = startTime;
                        runSuiteLog.EndTime = endTime;
                        // Field 1 is replaced by the image path ResolveResultPath builds from the
                        // result file name and the test's full path, and that path is then made
                        // relative.
                        logSplitValues[1] = ResolveResultPath(logSplitValues[1], System.IO.Path.Combine(aaPath, runSuiteLog.Path));
                        logSplitValues[1] = Routines.ConvertToRelativePath(logSplitValues[1]);
                        runSuiteLog.Name = logSplitValues[1];
                        runSuiteLogFile.Logs.Add(runSuiteLog);
                    }
                }
                // Summary properties are filled only after every line is read, since the counters
                // and markers are final only then.
                runSuiteLogFile.Properties.Title = Routines.GetProductName() + " " + Routines.ProductVersion + " - Test Log";
                runSuiteLogFile.Properties.RunSuiteName = Routines.ConvertToRelativePath(runSuiteName);
                runSuiteLogFile.Properties.Start = runSuiteStart;
                runSuiteLogFile.Properties.Stop = runSuiteEnd;
                runSuiteLogFile.Properties.Status = "TestRun Complete";
                runSuiteLogFile.Properties.Disabled = disabled.ToString();
                runSuiteLogFile.Properties.NotRun = notRun.ToString();
                runSuiteLogFile.Properties.Passed = passed.ToString();
                runSuiteLogFile.Properties.Failed = failed.ToString();
                runSuiteLogFile.Properties.FailedDueToCheckpoint = failedDueToCheckpoint.ToString();
                // failedDueToCheckpoint is left out because those tests are already in failed. Example: 3
                // passed, 1 failed, 2 checkpoint failures and 1 disabled give Failed 3,
                // FailedDueToCheckpoint 2 and Total 7.
                runSuiteLogFile.Properties.Total = (disabled + notRun + passed + failed).ToString();
                // Close follows Save, and neither runs if an earlier step threw.
                runSuiteLogFile.Save(outputFile);
                runSuiteLogFile.Close();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return error;
        }

        /// <summary>
        /// Converts a per-test log. Only lines starting with 'å' are used; they are split on 'å',
        /// and field 1, in the form flag:value], chooses the handler. Rows with a single field are
        /// skipped.
        /// </summary>
        public string ConvertTestLog(string runSuiteName, string sourceFile, string outputFile)
        {
            string error = string.Empty;
            try
            {
                // Set when a row reports a checkpoint failure: either an action row with status
                // No, through the ref passed to ConvertRowToTestLogEntry, or a failure Status row
                // while failed checkpoints are counted. Once true it stays true and turns the
                // Status into StatusCheckpointFailed.
                bool errExp = false;
                string odir = System.IO.Path.GetDirectoryName(outputFile);
                if (!System.IO.Directory.Exists(odir))
                {
                    System.IO.Directory.CreateDirectory(odir);
                }
                _testLogFile = new TestLogFile();
                // These defaults stay when the log has no matching rows. CPFailed "0" also lets
                // the Status case parse a count when no checkpoint-failed row came before it.
                _testLogFile.Properties.Status = "Complete";
                _testLogFile.Properties.CPTotal = "0";
                _testLogFile.Properties.CPPassed = "0";
                _testLogFile.Properties.CPFailed = "0";
                string[] lines = System.IO.File.ReadAllLines(sourceFile, Encoding.Default);
                for (int i = 0; i < lines.Length; i++)
                {

                    if (lines[i].StartsWith('å'.ToString()))
                    {
                        string[] row = lines[i].Split('å');
                        if (row.Length >= 2)
                        {
                            string[] columnData = row[1].Split(':');
                            if (columnData.Length >= 2)
                            {
                                // Only the second colon-separated part is cleaned, and text after
                                // any further colon is not in columnData[1]. Cases that read
                                // columnData[1] need a colon in the row, or the index throws and
                                // the whole conversion fails.
                                columnData[1] = columnData[1].Trim(']').Trim();
                            }
                            switch (columnData[0])
                            {
                                case TestLogRowFlags.Action:
                                case TestLogRowFlags.Button:
                                case TestLogRowFlags.Grid:
                                    // error is reassigned for every action, button or grid row, so
                                    // the value returned reflects the last such row converted.
                                    error = ConvertRowToTestLogEntry(row, outputFile, ref errExp);
                                    break;
                                case TestLogRowFlags.TestStart:
                                    // Start and end times take everything after the flag and its
                                    // colon rather than columnData[1], so a value with colons of
                                    // its own, such as a clock time, stays whole.
                                    _testLogFile.Properties.StartTime = row[1].Replace(TestLogRowFlags.TestStart + ":", "").Trim(']').Trim();
                                    break;
                                case TestLogRowFlags.TestEnd:
                                    _testLogFile.Properties.EndTime = row[1].Replace(TestLogRowFlags.TestEnd + ":", "").Trim(']').Trim();
                                    break;
                                case TestLogRowFlags.CheckPointTotal:
                                    _testLogFile.Properties.CPTotal = columnData[1];
                                    break;
                                case TestLogRowFlags.CheckPointPassed:
                                    _testLogFile.Properties.CPPassed = columnData[1];
                                    break;
                                case TestLogRowFlags.CheckPointFailed:
                                    _testLogFile.Properties.CPFailed = columnData[1];
                                    break;
                                case TestLogRowFlags.Status:
                                    // Order matters: CPFailed is read as set so far, so a
                                    // checkpoint-failed row after this Status row is not
                                    // considered. Example: CPFailed "2" with StatusFailure gives
                                    // StatusCheckpointFailed. CPFailed "0" with StatusFailure and
                                    // no No rows gives StatusCompleted. StatusSuccess is kept
                                    // unless errExp is set.
                                    if (columnData[1] == TestLogRowFlags.StatusFailure)
                                    {
                                        int checkpointsFailed = 0;
                                        int.TryParse(_testLogFile.Properties.CPFailed, out checkpointsFailed);
                                        if (checkpointsFailed > 0 && !errExp)
                                        {
                                            errExp = true;
                                        }
                                    }
                                    if (errExp)
                                    {
                                        columnData[1] = TestLogRowFlags.StatusCheckpointFailed;
                                    }
                                    else if (columnData[1] != TestLogRowFlags.StatusSuccess)
                                    {
                                        columnData[1] = TestLogRowFlags.StatusCompleted;
                                    }
                                    _testLogFile.Properties.Status = columnData[1];
                                    break;
                            }
                        }
                    }
                }
                // _testLogFile is nulled only after Close. After an exception it keeps the unsaved
                // file until the next call replaces it.
                _testLogFile.Save(outputFile);
                _testLogFile.Close();
                _testLogFile = null;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return error;
        }

        /// <summary>
        /// Builds one TestLog from an action, button or grid row and adds it to _testLogFile.
        /// Fields by index, each with its flag prefix removed: 2 status, 3 line, 4 event data, 5
        /// error, 6 start, 7 end, 8 recorded image. Any exception, such as a row with fewer than
        /// nine fields, leaves the row out of the log and returns the message.
        /// </summary>
        string ConvertRowToTestLogEntry(string[] rowData, string logFileName, ref bool setExpError)
        {
            string error = string.Empty;
            try
            {
                string cmdName = string.Empty;
                string groupName = string.Empty;                
                string eventData = rowData[4].Replace(TestLogRowFlags.EventData, string.Empty).Trim();
                string startTime = rowData[6].Replace(TestLogRowFlags.StartTime, string.Empty).Trim();
                string endTime = rowData[7].Replace(TestLogRowFlags.EndTime, string.Empty).Trim();
                string actError = rowData[5].Replace(TestLogRowFlags.Error, string.Empty).Trim();
                string line = rowData[3].Replace(TestLogRowFlags.Line, string.Empty).Trim();
                // The test-run image reference is looked up from the line value in the visual log
                // data. The recorded image field holds a line number that
                // ConvertToTestRunImagePath uses to copy an image file.
                string testRunImg = ConvertToRelativePath(line, logFileName);                
                string recordedImg = rowData[8].Replace(TestLogRowFlags.RecordedImage, string.Empty).Trim();
                string recordedImgPath = ConvertToTestRunImagePath(recordedImg, logFileName);                
                string status = rowData[2].Replace(TestLogRowFlags.Status, string.Empty).Trim();                
                // LegacyStatus is mapped first, so the No and Yes checks below see the mapped
                // value.
                status = status == TestLogRowFlags.LegacyStatus ? TestLogRowFlags.MappedStatus : status;
                if (actError == TestLogRowFlags.Nothing)
                {
                    actError = string.Empty;
                }
                // A No status sets the caller's errExp through the ref, so the test's Status row
                // later becomes StatusCheckpointFailed.
                if (status == TestLogRowFlags.No && !setExpError)
                {
                    setExpError = true;
                }
                // A Yes status that still carries error text becomes StatusMismatch.
                if (!string.IsNullOrEmpty(actError) && status == TestLogRowFlags.Yes)
                {
                    status = TestLogRowFlags.StatusMismatch;
                }
                
                TestLog testLog = new TestLog(_testLogFile);
                testLog.EventData = eventData;
                testLog.StartTime = startTime;
                testLog.EndTime = endTime;
                testLog.Error = actError;
                testLog.Line = line;
                testLog.RecordedImage = recordedImgPath;
                
                
                testLog.TestRunImage = testRunImg;
                testLog.Status = status;
                
                // Event data is split on ':' and its first part picks the group. A recognition
                // command with no colon throws on eDatas[1], and the row is dropped.
                string[] eDatas = eventData.Split(':');
                string runCmdValue;
                
                switch (eDatas[0])
                {
                    case TestLogRowFlags.RecognitionCommand:
                        groupName = eDatas[0];
                        runCmdValue = eDatas[1].Trim().ToLower();
                        // The value is lowercased before the prefix checks, so a
                        // RecognitionCommandValue constant matches only in its lower-case form.
                        if(runCmdValue.StartsWith(TestLogRowFlags.RecognitionCommandValue1) || 
                            runCmdValue.StartsWith(TestLogRowFlags.RecognitionCommandValue2) || 
                            runCmdValue.StartsWith(TestLogRowFlags.RecognitionCommandValue3))
                        {
                            cmdName = TestLogRowFlags.VerifyExistance;
                            // The raw error field, flag prefix included, is passed so
                            // GetObjectPropertyList can pick out the Error part itself.
                            GetObjectPropertyList(ref testLog, rowData[5]);
                        }  
                        break;                            
                    case TestLogRowFlags.VerifyPropertyCommand:
                        groupName = eDatas[0];
                        break;
                }
                // Event groups other than these two leave both names empty, and
                // VerifyPropertyCommand sets only the group.
                testLog.CommandName = cmdName;
                testLog.GroupName = groupName;
                _testLogFile.Logs.Add(testLog);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return error;
        }
        /// <summary>
        /// to append error and objproperty detail
        /// </summary>
        string GetObjectPropertyList(ref TestLog testLog, string errorValue)
        {
            string error = string.Empty;
            try
            {              
                // The error value is a list of entries separated by 'é', each split on 'ë'. An
                // entry with three or more parts becomes an ObjectProperty of name, expected value
                // and actual value, and any extra parts are ignored. A shorter entry that begins
                // with the Error flag replaces testLog.Error with its text. Example: "AëBëC" adds
                // property A, expecting B, with value C.
                string[] logRows = errorValue.Split('é');                
                foreach (string rowData in logRows)
                {
                    string[] row = rowData.Split('ë');
                    if (row.Length < 3)
                    {
                        if (row[0].StartsWith(TestLogRowFlags.Error))
                        {
                            testLog.Error = row[0].Replace(TestLogRowFlags.Error, "").Trim();
                        }
                    }
                    else
                    {
                        ObjectProperty oProp = new ObjectProperty(_testLogFile);
                        oProp.Name = row[0];
                        oProp.ExpectedValue = row[1];
                        oProp.Value = row[2];
                        testLog.ObjectProperty.Add(oProp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Properties added before an exception stay on testLog.
                error = ex.Message;
            }
            return error;
        }

        
        /// <summary>
        /// Returns data wrapped in ApplicationFolder tags when a visual log in the log's _data file
        /// has a LineNumber equal to that wrapped text. Otherwise it returns an empty string, as it
        /// also does for an empty logFile, a missing data file or any exception.
        /// </summary>
        string ConvertToRelativePath(string data, string logFile)
        {
            try
            {
                data = "{ApplicationFolder}" + data + "{/ApplicationFolder}";
                string imgPath = string.Empty;
                if (string.IsNullOrEmpty(logFile))
                {
                    return string.Empty;
                }
                if (string.IsNullOrEmpty(data))
                {
                    return string.Empty;
                }
                // Every ".tsl" or ".atl" anywhere in the path is replaced, not only the extension.
                string dataFile = logFile.Replace(".tsl", "_data");
                dataFile =dataFile.Replace(".atl", "_data");
                if (!File.Exists(dataFile))
                {
                    return string.Empty;
                }
                TA.Core.CommonFiles.VisualLog.VisualLogFile visualLogFile = new TA.Core.CommonFiles.VisualLog.VisualLogFile(dataFile);
                foreach (TA.Core.CommonFiles.VisualLog.VisualLog visualLog in visualLogFile.Logs)
                {

                    if (visualLog.LineNumber.Equals(data))
                    {
                        imgPath = data;
                        break;
                    }
                }
                // The loop stops at the first match, and Close runs only on this normal path.
                visualLogFile.Close();
                return imgPath;
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Copies a recorded image into the report data area. Returns line on success, or an empty
        /// string when line is not a positive integer, the source file is missing, or anything
        /// throws.
        /// </summary>
        string ConvertToTestRunImagePath(string line, string logFile)
        {
            string img = string.Empty;
            try
            {
                int lineNumber = 0;
                int.TryParse(line, out lineNumber);
                if (lineNumber <= 0)
                {
                    return img;
                }
                // Worked path: for logFile D\P\Q\x.atl the two GetDirectoryName calls give D\P. If
                // the folder swap turns that into D\R, then dataFile is D\R and, for line "7",
                // imgPath is D\R\R_images\7.
                string fileName = System.IO.Path.GetDirectoryName(logFile);
                fileName = System.IO.Path.GetDirectoryName(fileName);
                fileName = fileName.Replace(Routines.TestLogFilesFolder, Routines.ReportDataFolder);
                string dataFile = System.IO.Path.GetDirectoryName(fileName) + System.IO.Path.DirectorySeparatorChar +System.IO.Path.GetFileNameWithoutExtension(fileName);
                fileName = fileName + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileNameWithoutExtension(fileName) + "_images" + System.IO.Path.DirectorySeparatorChar + line + System.IO.Path.DirectorySeparatorChar;
                string imgPath = System.IO.Path.GetDirectoryName(fileName);
                string aa6xPath = TA.TaskMigration.Common.GetAA6XApplicationPath();
                string aa70Path = TA.TaskMigration.Common.GetAA70ApplicationPath();
                // The source is dataFile moved from the new application root to the old one.
                // fileName ends in a separator, so GetFileName returns an empty string and Combine
                // leaves dataFolder unchanged.
                string dataFolder = dataFile.Replace(aa70Path, aa6xPath);
                dataFolder = System.IO.Path.Combine(dataFolder, System.IO.Path.GetFileName(fileName));
                if (!System.IO.File.Exists(dataFolder))
                {
                    return img;
                }
                // After creating the folder, the method sleeps briefly and then polls every 50 ms,
                // continuing until the folder is reported as existing.
                if (!System.IO.Directory.Exists(imgPath))
                {
                    System.IO.Directory.CreateDirectory(imgPath);
                    System.Threading.Thread.Sleep(100);
                    while (!System.IO.Directory.Exists(imgPath))
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                }
                // The copy is a file named after line inside the line's folder, and an existing
                // copy is left as it is.
                fileName = System.IO.Path.Combine(imgPath, line);
                if (!System.IO.File.Exists(fileName))
                {
                    System.IO.File.Copy(dataFolder, fileName, true);
                }
                img = line;
            }
            catch
            {
            }

            return img;
        }

        /// <summary>
        /// Lists images in the _data directory beside a .tsl or .atl log: LogImage*.jpg for .tsl,
        /// any *Image*.jpg for .atl. Returns null for other extensions, a missing directory or an
        /// exception.
        /// </summary>
        public string[] GetImageFiles(string filePath)
        {
            string[] paths = null;
            try
            {
                switch(Path.GetExtension(filePath).ToLower())
                {
                    case ".tsl":
                        string logDataFile = filePath.Replace(".tsl", "_data");
                        if (Directory.Exists(logDataFile))
                        {
                            paths=Directory.GetFiles(logDataFile, "LogImage*.jpg");
                        }
                        break;
                    case ".atl":
                        logDataFile = filePath.Replace(".atl", "_data");
                        if (Directory.Exists(logDataFile))
                        {
                            paths=Directory.GetFiles(logDataFile, "*Image*.jpg");
                        }
                        break;
                }       
            }
            catch
            { }
            return paths;
        }
        /// <summary>
        /// Builds an image path from a result file name and the test's full path. Returns an empty
        /// string for other extensions, for too few name parts, or when anything throws.
        /// </summary>
        public string ResolveResultPath(string data, string aaAppPath)
        {
            string imgPath = string.Empty;
            try
            {
                string[] directories;
                string dir;
                string subDir;
                switch (Path.GetExtension(data).ToLower())
                { 
                    case ".tsl":
                        aaAppPath = aaAppPath.Replace(".tsl", "_data");
                        // .tsl names are split on '_' and need at least three parts, and the last
                        // two are cut into two-character pieces joined with '/'. Example:
                        // log_123456_654321.tsl gives aaAppPath, with .tsl turned into _data, then
                        // /12/34/56/65/43/21.jpg. A part shorter than six characters throws in
                        // Substring, and the result stays empty.
                        directories = Path.GetFileNameWithoutExtension(data).Split('_');
                        if (directories.Length >= 3)
                        {
                            subDir = directories[directories.Length - 2];
                            dir = directories[directories.Length - 1];
                            string validDir = subDir.Substring(0, 2) + "/" + subDir.Substring(2, 2) + "/" + subDir.Substring(4, 2);
                            string validsDir = dir.Substring(0, 2) + "/" + dir.Substring(2, 2) + "/" + dir.Substring(4, 2);
                            aaAppPath = Path.Combine(aaAppPath, validDir);
                            imgPath = Path.Combine(aaAppPath, validsDir + ".jpg");
                        }
                        break;
                    case ".atl":
                        aaAppPath = aaAppPath.Replace(".atl", "_data");
                        // For .atl, the result name without its extension, plus _image.jpg, is
                        // placed inside aaAppPath's _data folder.
                        imgPath = Path.GetFileNameWithoutExtension(data) + "_image.jpg";
                        imgPath = Path.Combine(aaAppPath, imgPath);
                        break;
                }
           }
            catch
            { }
            return imgPath;
        }
    }
}
