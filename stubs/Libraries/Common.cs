// Stand-in for the product's server library: application path, RMS master file and XML data access (namespace Common).
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Application folders.
    /// </summary>
    public static class Routines
    {
        /// <summary>
        /// Returns the application folder, ending in a separator.
        /// </summary>
        public static string GetApplicationPath()
        {
            // A folder of this project under the user's application data (~/.config under Mono on Linux):
            // it needs no product install or registry entry and is writable on every machine.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaskMigration") + Path.DirectorySeparatorChar;
        }
    }

    /// <summary>
    /// Server file names.
    /// </summary>
    public static class AAESConstants
    {
        public const string RMSMasterFileName = "RMSMaster.xml";
    }

    /// <summary>
    /// Status texts of an RMS entry.
    /// </summary>
    public enum OperationStatus
    {
        Completed
    }

    /// <summary>
    /// Outcome of a read; Value is set whenever IsSuccess is true.
    /// </summary>
    public class Result<T>
    {
        public bool IsSuccess { get; set; }

        public T Value { get; set; }
    }

    /// <summary>
    /// The RMS master file: every registered file.
    /// </summary>
    public class RMSMaster
    {
        List<RMSFile> rmsFiles = new List<RMSFile>();

        /// <summary>
        /// Never null, also after reading back a file without entries.
        /// </summary>
        public List<RMSFile> RMSFiles
        {
            get { return this.rmsFiles ?? (this.rmsFiles = new List<RMSFile>()); }
            set { this.rmsFiles = value; }
        }
    }

    /// <summary>
    /// One registered file.
    /// </summary>
    public class RMSFile
    {
        public int Id { get; set; }

        public bool IsDeleted { get; set; }

        public string TaskFilePath { get; set; }

        public string TaskFileName { get; set; }

        public string LastClientUpload { get; set; }

        public string LastClientDownload { get; set; }

        public string Status { get; set; }

        public string Type { get; set; }

        public string DateCreated { get; set; }

        public string DateModified { get; set; }
    }

    /// <summary>
    /// Reads and writes objects as XML files.
    /// </summary>
    public static class DataAccess
    {
        /// <summary>
        /// Writes value to path with XmlSerializer, creating the folder if needed.
        /// </summary>
        public static void WriteXmlFile<T>(T value, string path)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (StreamWriter writer = new StreamWriter(path))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
        }

        /// <summary>
        /// Reads a file written by WriteXmlFile; IsSuccess is false when it cannot be read.
        /// </summary>
        public static Result<T> ReadFromXmlFile<T>(string path)
        {
            Result<T> result = new Result<T>();
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    result.Value = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
                result.IsSuccess = result.Value != null;
            }
            catch (Exception)
            {
                result.IsSuccess = false;
            }
            return result;
        }
    }
}
