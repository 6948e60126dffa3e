/*
 * Persists the settings and counters of one task as a MACROTASK element in a shared XML file under
 * the application path, keyed by the task's relative path. SaveEntry appends a new element.
 * LoadEntry finds an element with FindEntry and builds a Property from its children, and
 * UpdateEntry uses FindEntry to locate the element for the instance's relative path and rewrites
 * its children. Each method reads the file afresh, so no document is kept between calls. The
 * Attributes enum supplies every element and attribute name.
 */
using System;
using System.Xml;
using System.IO;

namespace TA.TaskMigration
{
    public class Property
    {
        /// <summary>
        /// Computed once, when the class is first used, and shared by every instance; the entries
        /// for all tasks live in this one file.
        /// </summary>
        private static string _ResultFile = Path.Combine(Common.GetAA70ApplicationPath(), "ResultFile.xml");
        /// <summary>
        /// This is the lookup key for UpdateEntry. LoadEntry fills it from the RelatvitePath child
        /// element, while SaveEntry does not read it and takes the path as an argument instead.
        /// </summary>
        private string relative;
        private string _description;
        private short _repeatMode;
        private string _repeatTimes;
        private bool _isTimeBetReps;
        private string _timeBetRepsInterval;
        private bool _isUponErrorContinue;
        private string _status;
        private string _lastRunTime;
        private short _replaySpeed;
        private bool _isSendEmail;
        private string _email;
        private string _schedule;
        private short _totalMouseClick;
        private short _totalKeyStrock;
        private short _totalClick;

        public string RelatvitePath
        {
            get { return relative; }
            set { relative = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Schedule
        {
            get { return _schedule; }
            set { _schedule = value; }
        }

        public short RepeatMode
        {
            get { return _repeatMode; }
            set { _repeatMode = value; }
        }

        public string RepeatTimes
        {
            get { return _repeatTimes; }
            set { _repeatTimes = value; }
        }

        public bool IsTimeBetReps
        {
            get { return _isTimeBetReps; }
            set { _isTimeBetReps = value; }
        }

        public string TimeBetRepsInterval
        {
            get { return _timeBetRepsInterval; }
            set { _timeBetRepsInterval = value; }
        }

        public bool IsUponErrorContinue
        {
            get { return _isUponErrorContinue; }
            set { _isUponErrorContinue = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string LastRunTime
        {
            get { return _lastRunTime; }
            set { _lastRunTime = value; }
        }

        public short ReplaySpeed
        {
            get { return _replaySpeed; }
            set { _replaySpeed = value; }
        }

        public bool IsSendEmail
        {
            get { return _isSendEmail; }
            set { _isSendEmail = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public short TotalMouseClick
        {
            get { return _totalMouseClick; }
            set { _totalMouseClick = value; }
        }

        public short TotalKeyStrock
        {
            get { return _totalKeyStrock; }
            set { _totalKeyStrock = value; }
        }

        public short TotalClick
        {
            get { return _totalClick; }
            set { _totalClick = value; }
        }

        /// <summary>
        /// Through ToString, the member names are the literal XML element and attribute names, so
        /// renaming or respelling a member stops existing files from being read; member order and
        /// values play no part.
        /// </summary>
        public enum Attributes
        {
            RelatvitePath,
            Description,
            RepeatMode,
            RepeatTimes,
            IsTimeBetReps,
            TimeBetRepsInterval,
            IsUponErrorContinue,
            Status,
            LastRunTime,
            ReplaySpeed,
            IsSendEmail,
            Email,
            Schedule,
            TotalMouseClick,
            TotalKeyStrock,
            TotalClick,
        }

        /// <summary>
        /// Appends a new entry without checking for one with the same path, so saving twice yields
        /// two elements and FindEntry later returns the first. The returned string is always empty,
        /// and errors from loading or saving the file propagate as exceptions.
        /// </summary>
        public string SaveEntry(string ScriptFileRelativePath)
        {
            XmlDocument xDoc = new XmlDocument();
            // Setting XmlResolver to null stops the parser from fetching external resources, such
            // as DTDs, while loading.
            xDoc.XmlResolver = null;
            if (!File.Exists(_ResultFile))
            {
                // A missing file starts a new document with a declaration and an empty TESTRUN
                // root, which is the root name FindEntry's XPath expects.
                XmlDeclaration xDecl = xDoc.CreateXmlDeclaration("1.0", "UTF-8", string.Empty);
                xDoc.AppendChild(xDecl);
                XmlElement xRoot = xDoc.CreateElement("TESTRUN");
                xDoc.AppendChild(xRoot);
            }
            else
            {
                // An existing file must be well-formed XML with a root element, or Load throws and
                // nothing is written.
                xDoc.Load(_ResultFile);
            }
            XmlNode xNode = xDoc.CreateElement("MACROTASK");
            // The path goes into a RelatvitePath attribute, which FindEntry matches, and again
            // into a RelatvitePath child element, which LoadEntry copies into relative.
            XmlAttribute attRelativePath = xDoc.CreateAttribute(Attributes.RelatvitePath.ToString());
            attRelativePath.Value = ScriptFileRelativePath;
            xNode.Attributes.Append(attRelativePath);
            // Readers find children by name, so their order does not matter, but all sixteen
            // written here must be present for LoadEntry and UpdateEntry.
            XmlNode xDescrip = xDoc.CreateElement(Attributes.Description.ToString());
            xDescrip.InnerText = _description;
            xNode.AppendChild(xDescrip);
            XmlNode xEmail = xDoc.CreateElement(Attributes.Email.ToString());
            xEmail.InnerText = _email;
            xNode.AppendChild(xEmail);
            XmlNode xIsSendEmail = xDoc.CreateElement(Attributes.IsSendEmail.ToString());
            // bool.ToString writes True or False, which Convert.ToBoolean in LoadEntry parses
            // back.
            xIsSendEmail.InnerText = _isSendEmail.ToString();
            xNode.AppendChild(xIsSendEmail);
            XmlNode xIsTimeBetReps = xDoc.CreateElement(Attributes.IsTimeBetReps.ToString());
            xIsTimeBetReps.InnerText = _isTimeBetReps.ToString();
            xNode.AppendChild(xIsTimeBetReps);
            XmlNode xIsUponErrorContinue = xDoc.CreateElement(Attributes.IsUponErrorContinue.ToString());
            xIsUponErrorContinue.InnerText = _isUponErrorContinue.ToString();
            xNode.AppendChild(xIsUponErrorContinue);
            XmlNode xLastRunTime = xDoc.CreateElement(Attributes.LastRunTime.ToString());
            xLastRunTime.InnerText = _lastRunTime;
            xNode.AppendChild(xLastRunTime);
            XmlNode xOldSRelativePath = xDoc.CreateElement(Attributes.RelatvitePath.ToString());
            xOldSRelativePath.InnerText = ScriptFileRelativePath;
            xNode.AppendChild(xOldSRelativePath);
            XmlNode xRepeatMode = xDoc.CreateElement(Attributes.RepeatMode.ToString());
            xRepeatMode.InnerText = _repeatMode.ToString();
            xNode.AppendChild(xRepeatMode);
            XmlNode xRepeatTimes = xDoc.CreateElement(Attributes.RepeatTimes.ToString());
            xRepeatTimes.InnerText = _repeatTimes;
            xNode.AppendChild(xRepeatTimes);
            XmlNode xReplaySpeed = xDoc.CreateElement(Attributes.ReplaySpeed.ToString());
            xReplaySpeed.InnerText = _replaySpeed.ToString();
            xNode.AppendChild(xReplaySpeed);
            XmlNode xStatus = xDoc.CreateElement(Attributes.Status.ToString());
            xStatus.InnerText = _status;
            xNode.AppendChild(xStatus);
            XmlNode xTimeBetRepsInterval = xDoc.CreateElement(Attributes.TimeBetRepsInterval.ToString());
            xTimeBetRepsInterval.InnerText = _timeBetRepsInterval;
            xNode.AppendChild(xTimeBetRepsInterval);
            XmlNode xSchedule = xDoc.CreateElement(Attributes.Schedule.ToString());
            xSchedule.InnerText = _schedule;
            xNode.AppendChild(xSchedule);
            XmlNode xTotalMouseClick = xDoc.CreateElement(Attributes.TotalMouseClick.ToString());
            xTotalMouseClick.InnerText = _totalMouseClick.ToString();
            xNode.AppendChild(xTotalMouseClick);
            XmlNode xTotalKeyStrock = xDoc.CreateElement(Attributes.TotalKeyStrock.ToString());
            xTotalKeyStrock.InnerText = _totalKeyStrock.ToString();
            xNode.AppendChild(xTotalKeyStrock);
            XmlNode xTotalClick = xDoc.CreateElement(Attributes.TotalClick.ToString());
            xTotalClick.InnerText = _totalClick.ToString();
            xNode.AppendChild(xTotalClick);
            // The entry is added under the root element, after any earlier entries.
            xDoc.DocumentElement.AppendChild(xNode);
            // Save rewrites the whole file from the in-memory document.
            xDoc.Save(_ResultFile);
            return "";
        }

        /// <summary>
        /// Returns null when the file is missing or when no MACROTASK has a RelatvitePath attribute
        /// equal to the argument; a null argument matches an empty attribute value.
        /// </summary>
        public static Property LoadEntry(string ScriptFileRelativePath)
        {
            if (!File.Exists(_ResultFile))
            {
                return null;
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(_ResultFile);
            XmlNode xNode = FindEntry(xDoc, ScriptFileRelativePath);
            if(xNode == null) {
                return null;
            }
            Property retVal = new Property();
            // The element indexer returns null for a missing child, so an entry that lacks any of
            // these elements throws NullReferenceException instead of returning null.
            retVal._description = xNode[Attributes.Description.ToString()].InnerText;
            retVal._email = xNode[Attributes.Email.ToString()].InnerText;
            // Convert.ToBoolean accepts True or False in any letter case; any other text throws
            // FormatException, which is not caught here.
            retVal._isSendEmail = System.Convert.ToBoolean(xNode[Attributes.IsSendEmail.ToString()].InnerText);
            retVal._isTimeBetReps = System.Convert.ToBoolean(xNode[Attributes.IsTimeBetReps.ToString()].InnerText);
            retVal._isUponErrorContinue = System.Convert.ToBoolean(xNode[Attributes.IsUponErrorContinue.ToString()].InnerText);
            retVal._lastRunTime = xNode[Attributes.LastRunTime.ToString()].InnerText;
            // relative is taken from the child element, not from the attribute the lookup matched;
            // both hold the same path when SaveEntry wrote them.
            retVal.relative = xNode[Attributes.RelatvitePath.ToString()].InnerText;
            // Convert.ToInt16 throws FormatException for empty or non-numeric text and
            // OverflowException outside -32768 to 32767.
            retVal._repeatMode = System.Convert.ToInt16(xNode[Attributes.RepeatMode.ToString()].InnerText);
            retVal._repeatTimes = xNode[Attributes.RepeatTimes.ToString()].InnerText;
            retVal._replaySpeed = System.Convert.ToInt16(xNode[Attributes.ReplaySpeed.ToString()].InnerText);
            retVal._status = xNode[Attributes.Status.ToString()].InnerText;
            retVal._timeBetRepsInterval = xNode[Attributes.TimeBetRepsInterval.ToString()].InnerText;
            retVal._schedule = xNode[Attributes.Schedule.ToString()].InnerText;
            retVal._totalMouseClick = System.Convert.ToInt16(xNode[Attributes.TotalMouseClick.ToString()].InnerText);
            retVal._totalKeyStrock = System.Convert.ToInt16(xNode[Attributes.TotalKeyStrock.ToString()].InnerText);
            retVal._totalClick = System.Convert.ToInt16(xNode[Attributes.TotalClick.ToString()].InnerText);
            return retVal;
        }

        /// <summary>
        /// Rewrites the entry whose attribute equals relative, which is set by LoadEntry or by the
        /// RelatvitePath setter. Returns the Message_FileNotExist resource string when the file is
        /// missing. It returns null both when no entry matches and after a successful save, so null
        /// alone does not show whether anything was written.
        /// </summary>
        public string UpdateEntry()
        {
            if (!File.Exists(_ResultFile))
            {
                return Common.resMan.GetString("Message_FileNotExist");
            }
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(_ResultFile);
            // The match uses the current value of relative, so changing RelatvitePath after
            // LoadEntry looks up the new path rather than the loaded one.
            XmlNode xNode = FindEntry(xDoc, relative);
            if (xNode == null)
            {
                return null;
            }
            xNode[Attributes.Description.ToString()].InnerText = _description;
            xNode[Attributes.Email.ToString()].InnerText = _email;
            xNode[Attributes.IsSendEmail.ToString()].InnerText = _isSendEmail.ToString();
            xNode[Attributes.IsTimeBetReps.ToString()].InnerText = _isTimeBetReps.ToString();
            xNode[Attributes.IsUponErrorContinue.ToString()].InnerText = _isUponErrorContinue.ToString();
            xNode[Attributes.LastRunTime.ToString()].InnerText = _lastRunTime;
            // Only the child element takes this path; the RelatvitePath attribute used for lookup
            // is left as it was.
            xNode[Attributes.RelatvitePath.ToString()].InnerText = relative;
            xNode[Attributes.RepeatMode.ToString()].InnerText = _repeatMode.ToString();
            xNode[Attributes.RepeatTimes.ToString()].InnerText = _repeatTimes;
            xNode[Attributes.ReplaySpeed.ToString()].InnerText = _replaySpeed.ToString();
            xNode[Attributes.Status.ToString()].InnerText = _status;
            xNode[Attributes.TimeBetRepsInterval.ToString()].InnerText = _timeBetRepsInterval;
            xNode[Attributes.Schedule.ToString()].InnerText = _schedule;
            xNode[Attributes.TotalMouseClick.ToString()].InnerText = _totalMouseClick.ToString();
            xNode[Attributes.TotalKeyStrock.ToString()].InnerText = _totalKeyStrock.ToString();
            xNode[Attributes.TotalClick.ToString()].InnerText = _totalClick.ToString();
            xDoc.Save(_ResultFile);
            return null;
        }

        /// <summary>
        /// Scans the MACROTASK children in document order and returns the first whose RelatvitePath
        /// attribute equals the path, compared with ordinal, case-sensitive string equality;
        /// entries without the attribute are skipped. A null path is treated as empty, so it
        /// matches only an attribute whose value is empty.
        /// </summary>
        private static XmlNode FindEntry(XmlDocument xDoc, string relativePath)
        {
            string wanted = relativePath ?? string.Empty;
            // The XPath is relative to the document node, so only MACROTASK elements directly
            // under a root named TESTRUN are seen; a file with any other root name yields no
            // match.
            foreach (XmlNode entry in xDoc.SelectNodes("TESTRUN/MACROTASK"))
            {
                XmlAttribute attRelativePath = entry.Attributes[Attributes.RelatvitePath.ToString()];
                if (attRelativePath != null && attRelativePath.Value == wanted)
                {
                    return entry;
                }
            }
            return null;
        }
    }
}
