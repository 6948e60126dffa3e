/*
 * Reads a binary 6.x report definition field by field, maps it onto one Report entry inside a new
 * ReportFile, merges extra properties from a sibling info file, and saves the result to the
 * destination. ConvertToMyCoreTypeReportFile drives the whole conversion. It calls
 * ConvertTaskFileNames to rewrite selected task paths and ImportReportInfo, which finds the
 * matching info line and hands it to LoadLogInfo. RepFl and ReportEntry are instance fields
 * rebuilt on every conversion and shared by these methods, so a conversion overwrites any earlier
 * one on the same instance.
 */
using System;
using System.IO;

namespace TA.TaskMigration
{
    public class ReportMigrationClass
    {
        #region AA7.0 Report File properties
        /// <summary>
        /// Created fresh for each conversion, filled with one entry and properties, and closed in
        /// the finally block.
        /// </summary>
        private TA.Core.CommonFiles.Report.ReportFile RepFl;
        /// <summary>
        /// Bound to RepFl when it is constructed, and added to RepFl.Logs only after all fields and
        /// the info file have been read.
        /// </summary>
        private TA.Core.CommonFiles.Report.Report ReportEntry;
        #endregion
        #region AA6.X Report File properties

        /// <summary>
        /// Only the member names reach the output, through ToString; for example, DateRange.Today
        /// becomes "Today". The numeric values, starting at 1 with None as -1, are not written.
        /// </summary>
        private enum DateRange
        {
            None = -1,
            Yesterday = 1,
            Today,
            Last7Days,
            Last30Days,
            ThisWeek,
            LastWeek,
            ThisMonth,
            LastMonth,
            Last12Months,
            AllTime
        }

        #endregion
        /// <summary>
        /// This is the single public method to migrate an AA6.x report file to AA7.0 Core type report file. 
        /// </summary>
        /// <param name="srcFile">AA6.x report file path</param>
        /// <param name="destFile">AA7.0 core type report file path</param>
        public string ConvertToMyCoreTypeReportFile(string srcFile, string destFile)
        {
            // Reused as the character count that precedes each string read from the stream.
            int nLen;

            // Each name's array position is the ReportTypes value it maps to, so "Workflow" at
            // index 4 becomes (ReportTypes)4. A name that is not in the list leaves ReportType at
            // whatever the new Report set.
            string[] sReportTypes = new string[] { "TaskActivity", "TaskErrors", "TaskEvents", "Task", "Workflow", "Security", "LoginLog" };

            this.RepFl = new TA.Core.CommonFiles.Report.ReportFile();
            this.ReportEntry = new TA.Core.CommonFiles.Report.Report(this.RepFl);

            if (System.IO.File.Exists(srcFile))
            {
                // The source is only read, so a read-only source, or one another process has open,
                // can still be migrated.
                System.IO.BinaryReader pbr = new System.IO.BinaryReader(System.IO.File.Open(srcFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));

                try
                {
                    // The header is six Int32 values. Only the sixth is kept, as the length of the
                    // report type name that follows. BinaryReader built without an encoding uses
                    // UTF-8, so this length counts characters, not bytes.
                    pbr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    nLen = pbr.ReadInt32();
                    nLen = pbr.ReadInt32();
                    nLen = pbr.ReadInt32();
                    nLen = pbr.ReadInt32();
                    nLen = pbr.ReadInt32();
                    nLen = pbr.ReadInt32();
                    string reportTypeName = new string(pbr.ReadChars(nLen));
                    // Comparison ignores case through ToLower, and the first match ends the
                    // search.
                    for (int i = 0; i < sReportTypes.Length; i++)
                    {
                        if (sReportTypes[i].ToLower().Equals(reportTypeName.ToLower()))
                        {
                            ReportEntry.ReportType = (TA.Core.CommonFiles.Report.Report.ReportTypes)i;
                            break;
                        }
                    }

                    // Only MachineName and Task are followed by a length-prefixed string. Every
                    // other value maps to WhoAll and reads nothing more, so the next Int32 read is
                    // the first include flag.
                    int nOptionValType = pbr.ReadInt32();
                    switch(nOptionValType)
                    {
                        case (int)TA.Core.CommonFiles.Report.Report.OptionTypes.MachineName:
                                ReportEntry.OptionType = TA.Core.CommonFiles.Report.Report.OptionTypes.MachineName;
                                nLen = pbr.ReadInt32();
                                string strMachineName = new string(pbr.ReadChars(nLen));
                                char[] trimtext = { '\\' };
                                // All trailing backslashes are removed, so "PC01\\" becomes
                                // "PC01".
                                strMachineName = strMachineName.TrimEnd(trimtext);
                                ReportEntry.OptionVal = strMachineName;                                
                                break;
                        case (int)TA.Core.CommonFiles.Report.Report.OptionTypes.Task:
                                ReportEntry.OptionType = TA.Core.CommonFiles.Report.Report.OptionTypes.Task;
                                nLen = pbr.ReadInt32();
                                string strTask = new string(pbr.ReadChars(nLen));
                                // Each doubled pipe is collapsed once, so "a||b" becomes "a|b" but
                                // "a|||b" only becomes "a||b". The empty items left behind are
                                // skipped by ConvertTaskFileNames.
                                strTask = strTask.Replace("||", "|");
                                ReportEntry.OptionVal = ConvertTaskFileNames(strTask.Trim(new char[] { '|' }));//trim for removing additional | at the End.
                                break;
                        default:
                                ReportEntry.OptionType = TA.Core.CommonFiles.Report.Report.OptionTypes.WhoAll;
                                ReportEntry.OptionVal = string.Empty;
                                break;
                    }
                    
                    ReportEntry.CreateEntriesIncluded = false;
                    ReportEntry.RunEntriesIncluded = false;
                    ReportEntry.ModifyEntriesIncluded = false;
                    ReportEntry.DeleteEntriesIncluded = false;

                    // The four flags are stored in the order run, create, modify, delete.
                    // Convert.ToBoolean turns any nonzero Int32 into true.
                    ReportEntry.RunEntriesIncluded = Convert.ToBoolean(pbr.ReadInt32());
                    ReportEntry.CreateEntriesIncluded = Convert.ToBoolean(pbr.ReadInt32());
                    ReportEntry.ModifyEntriesIncluded = Convert.ToBoolean(pbr.ReadInt32());
                    ReportEntry.DeleteEntriesIncluded = Convert.ToBoolean(pbr.ReadInt32());

                    // Stored code 0, a named period, becomes "1", and code 1, an explicit range,
                    // becomes "3". Any other code is kept as is, and no further strings are read
                    // for it.
                    ReportEntry.DateOption = Convert.ToString(pbr.ReadInt32());
                    if (ReportEntry.DateOption == "0")
                    {
                        ReportEntry.DateOption = "1";
                        nLen = pbr.ReadInt32();
                        string strPeriodText = new string(pbr.ReadChars(nLen));
                        // Text is compared lowercased and must match exactly, spaces included:
                        // "This Week" maps to ThisWeek, while unknown text maps to None.
                        switch (strPeriodText.ToLower())
                        {
                            case "yesterday":
                                ReportEntry.DateOptionText = DateRange.Yesterday.ToString();
                                break;
                            case "last7days_today":
                                ReportEntry.DateOptionText = DateRange.Today.ToString();
                                break;
                            case "last7days":
                                ReportEntry.DateOptionText = DateRange.Last7Days.ToString();
                                break;
                            case "last30days":
                                ReportEntry.DateOptionText = DateRange.Last30Days.ToString();
                                break;
                            case "this week":
                                ReportEntry.DateOptionText = DateRange.ThisWeek.ToString();
                                break;
                            case "last week":
                                ReportEntry.DateOptionText = DateRange.LastWeek.ToString();
                                break;
                            case "this month":
                                ReportEntry.DateOptionText = DateRange.ThisMonth.ToString();
                                break;
                            case "last month":
                                ReportEntry.DateOptionText = DateRange.LastMonth.ToString();
                                break;
                            case "last 12 monthsthisweek":
                                ReportEntry.DateOptionText = DateRange.Last12Months.ToString();
                                break;
                            case "alltime":
                                ReportEntry.DateOptionText = DateRange.AllTime.ToString();
                                break;
                            default:
                                ReportEntry.DateOptionText = DateRange.None.ToString();
                                break;
                        }
                        ReportEntry.StartRangeDate = string.Empty;
                        ReportEntry.EndRangeDate = string.Empty;
                    }
                    else if (ReportEntry.DateOption == "1")
                    {
                        ReportEntry.DateOption = "3";//this is specific range value      
                        ReportEntry.DateOptionText = string.Empty;
                        nLen = pbr.ReadInt32();
                        // Start and end dates are copied verbatim as strings and are not parsed or
                        // validated.
                        ReportEntry.StartRangeDate = new string(pbr.ReadChars(nLen));

                        nLen = pbr.ReadInt32();
                        ReportEntry.EndRangeDate = new string(pbr.ReadChars(nLen));
                    }

                    // Reads a separate file, not pbr, and only fills RepFl.Properties.
                    ImportReportInfo(srcFile);

                    pbr.Close();
                    this.RepFl.Logs.Add(this.ReportEntry);

                    // Creates the destination folder when it does not exist, so Save can write
                    // into a new directory tree.
                    string directoryToMigrate = System.IO.Path.GetDirectoryName(destFile);
                    if(!System.IO.Directory.Exists(directoryToMigrate))
                        System.IO.Directory.CreateDirectory(directoryToMigrate);
                    this.RepFl.Save(destFile);

                    // Empty string means success; otherwise the exception message is returned.
                    // RepFl and the source reader are closed in both cases.
                    return string.Empty;
                }
                catch (Exception e)
                {
                    // Any failure while reading past the end of a short file, mapping fields or
                    // saving returns the exception's message. Nothing is saved if the failure
                    // happens before Save.
                    return e.Message;
                }
                finally
                {
                    // Runs on success and on failure. Closing pbr a second time after the earlier
                    // Close is harmless, because the stream is already disposed.
                    this.RepFl.Close();
                    pbr.Close();
                }

            }

            return "File successfully migrated.";
        }

        /// <summary>
        /// Converts file paths to their updated paths
        /// </summary>
        private string ConvertTaskFileNames(string input)
        {
            // For each pipe-separated path, keeps the trailing segments back to and including the
            // last folder equal to Common.TestingAnywhereFiles, compared case-sensitively. It then
            // switches old extensions to their new forms. For example,
            // "C:\Docs\<TestingAnywhereFiles>\Tasks\a.atmn" becomes
            // "<TestingAnywhereFiles>\Tasks\a.atmx". A path with no matching folder is rebuilt
            // whole, and an empty input returns "".
            string returnValue = string.Empty;
            string[] taskFiles = input.Split('|');

            foreach (var taskfile in taskFiles)
            {
                if (string.IsNullOrEmpty(taskfile))
                {
                    continue;
                }

                string[] pathArray = taskfile.Split(System.IO.Path.DirectorySeparatorChar);
                string newTaskFilePath = string.Empty;
                // Walks the segments from the end and prepends a separator before each segment
                // except the last one, so the result never ends with a separator.
                for (int i = pathArray.Length - 1; i >= 0; i--)
                {
                    if (i != pathArray.Length - 1)
                    {
                        newTaskFilePath = System.IO.Path.DirectorySeparatorChar + newTaskFilePath;
                    }

                    if (pathArray[i].Equals(Common.TestingAnywhereFiles))
                    {
                        newTaskFilePath = pathArray[i] + newTaskFilePath;
                        break;
                    }
                    else
                    {
                        newTaskFilePath = pathArray[i] + newTaskFilePath;
                    }
                }

                // The extension checks ignore case: .atmn becomes .atmx, .wkfl .wkfx and .tamn .tamx.
                if (System.IO.Path.GetExtension(newTaskFilePath).ToLower().Equals(Common.EXT_TASK))
                {
                    newTaskFilePath = Path.ChangeExtension(newTaskFilePath, Common.EXT_TASKX);
                }

                if (System.IO.Path.GetExtension(newTaskFilePath).ToLower().Equals(Common.EXT_WORKFLOW))
                {
                    newTaskFilePath = Path.ChangeExtension(newTaskFilePath, Common.EXT_WORKFLOWX);
                }

                if (System.IO.Path.GetExtension(newTaskFilePath).ToLower().Equals(Common.EXT_TEST))
                {
                    newTaskFilePath = Path.ChangeExtension(newTaskFilePath, Common.EXT_TESTX);
                }

                // A pipe is appended after every path, and the final Trim removes the trailing
                // one.
                returnValue = returnValue + newTaskFilePath + "|";
            }

            return returnValue.Trim(new char[] { '|' });
        }

        private void ImportReportInfo(string path)
        {
            // Replace swaps every occurrence of the file name's text in the full path, not only
            // the final segment.
            string filename = path.Replace(Path.GetFileName(path), ReportMigration.Common.LogInfo);//.xrpt to .info.
            if (File.Exists(filename))
            {
                StreamReader sr = new StreamReader(filename);
                // The whole file is read once only to test for emptiness. Lines are then read one
                // at a time until the first line whose first comma field equals the source name
                // with the .rtdx extension, for example "Weekly.rtdx". That match is exact and
                // case-sensitive.
                if (!string.IsNullOrEmpty(File.ReadAllText(filename)))
                {
                    do
                    {
                        string[] logInfo = sr.ReadLine().Split(',');
                        string newReportPath = Path.ChangeExtension(path, Common.EXT_REPORTX);
                        if (logInfo[0].Equals(Path.GetFileName(newReportPath)))
                        {
                            LoadLogInfo(logInfo);
                            break;
                        }
                    } while (!sr.EndOfStream);
                }
                sr.Close();
                sr.Dispose();
            }
        }
        /// <summary>
        /// Load Repprt info from .info file
        /// </summary>
        private void LoadLogInfo(string[] text)
        {
            try
            {
                // Created is set to the current time in the current culture's general format, not
                // taken from the info file.
                this.RepFl.Properties.Created = DateTime.Now.ToString("G");
                this.RepFl.Properties.LastRunTime = text[1];
                this.RepFl.Properties.Status = text[2];
                this.RepFl.Properties.Description = text[3];
                // A flag of "1" or a blank flag turns notification on, and any other value turns
                // it off.
                if (text[19] == "1" || text[19].Trim() == "")
                    this.RepFl.Properties.IsNotifyEmail = "1";
                else
                    this.RepFl.Properties.IsNotifyEmail = "0";
                // A line with fewer than 21 fields throws here or earlier, and the catch swallows
                // it, so assignments made before the missing column stay in place. For example, a
                // 10-field line sets Created, LastRunTime, Status and Description but leaves
                // IsNotifyEmail and Email untouched.
                this.RepFl.Properties.Email = text[20];
            }
            catch
            {
            }
        }
    }
}
