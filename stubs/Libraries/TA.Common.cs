// Stand-in for the product's common library (TA.Common): log texts, workflow keys, command names, window helpers.
namespace TA.Common
{
    using System;

    /// <summary>
    /// Run-suite log line prefixes and test statuses.
    /// </summary>
    public static class TestLogs
    {
        public const string RunSuiteStart = "Run Suite Start:";
        public const string RunSuiteEnd = "Run Suite End:";
        public const string Test = "Test:";
        public const string Disabled = "Disabled";
        public const string Passed = "Passed";
        public const string NotRun = "Not Run";
        public const string Failed = "Failed";
        public const string FailedDueToCheckpoint = "Failed Due To Checkpoint";
    }

    /// <summary>
    /// Test log row flags, field labels and status texts.
    /// </summary>
    public static class TestLogRowFlags
    {
        public const string Action = "Action";
        public const string Button = "Button";
        public const string Grid = "Grid";
        public const string TestStart = "Test Start";
        public const string TestEnd = "Test End";
        public const string CheckPointTotal = "Checkpoints Total";
        public const string CheckPointPassed = "Checkpoints Passed";
        public const string CheckPointFailed = "Checkpoints Failed";
        public const string Status = "Status";
        public const string RecognitionCommand = "Recognition Command";
        public const string VerifyPropertyCommand = "Verify Property Command";
        public const string RecognitionCommandValue1 = "find";
        public const string RecognitionCommandValue2 = "verify";
        public const string RecognitionCommandValue3 = "wait for";
        public const string StatusFailure = "Failure";
        public const string StatusCheckpointFailed = "Checkpoint Failed";
        public const string StatusSuccess = "Success";
        public const string StatusCompleted = "Completed";
        public const string EventData = "Event Data";
        public const string StartTime = "Start Time";
        public const string EndTime = "End Time";
        public const string Error = "Error";
        public const string Line = "Line";
        public const string RecordedImage = "Recorded Image";
        public const string LegacyStatus = "OK";
        public const string MappedStatus = "Yes";
        public const string Nothing = "None";
        public const string No = "No";
        public const string Yes = "Yes";
        public const string StatusMismatch = "Mismatch";
        public const string VerifyExistance = "VerifyExistance";
    }

    /// <summary>
    /// Workflow layout keys and node types.
    /// </summary>
    public static class WorkflowC
    {
        public const string START = "START";
        public const string IF = "IF";
        public const string FOR = "FOR";
        public const string FOR_NEXT = "FOR_NEXT";
        public const string WORK_FLOW = "WORK_FLOW";
        public const string SHAPE_NODE_TYPE_KEY = "SHAPE_NODE_TYPE_KEY";
        public const string DEPTH_LEVEL_KEY = "DEPTH_LEVEL_KEY";
        public const string LINK_TEXT_KEY = "LINK_TEXT_KEY";
        public const string TRUE_KEY = "TRUE_KEY";
        public const string IF_TRUE_KEY = "IF_TRUE_KEY";
        public const string IF_FALSE_KEY = "IF_FALSE_KEY";
        public const string LOOP_CONTENT = "LOOP_CONTENT";
        public const string LOOP_END = "LOOP_END";
        public const string DRIFT_TBA = "DRIFT_TBA";
        public const string DRIFT_TO = "DRIFT_TO";
        public const string DRIFT_OUTGOING_LINK_KEY = "DRIFT_OUTGOING_LINK_KEY";
        public const string IF_THEN_JOIN_NODE_KEY = "IF_THEN_JOIN_NODE_KEY";
        public const string TOOLTIP_KEY = "TOOLTIP_KEY";
    }

    /// <summary>
    /// Command and parameter names.
    /// </summary>
    public static class CommonConstants
    {
        public const string HTMLEXIT = "HTMLEXIT";
        public const string XML = "XML";
        public const string XMLDATA = "XMLDATA";
    }

    /// <summary>
    /// Reads window titles stored in old commands.
    /// </summary>
    public class WindowGenerator
    {
        /// <summary>
        /// Returns the stored text unchanged (its old encoding is not known).
        /// </summary>
        public string GetTitle(string value)
        {
            return value;
        }
    }

    /// <summary>
    /// Reads Modern UI control data stored in old commands.
    /// </summary>
    public class ModernUIControlStructure
    {
        /// <summary>
        /// Returns the stored text unchanged (its old encoding is not known).
        /// </summary>
        public string getSC(string value, bool decode)
        {
            return value;
        }
    }

    /// <summary>
    /// Finds live controls; no window exists during a migration.
    /// </summary>
    public static class WindowAccessabilityManager
    {
        /// <summary>
        /// Returns a new blank control of the given type.
        /// </summary>
        public static object GetControlForObjectId(string objectId, Type type)
        {
            return Activator.CreateInstance(type);
        }
    }
}
