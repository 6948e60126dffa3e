namespace ReportMigration
{
    internal static class Common
    {
        /// <summary>
        /// Name of the info file kept beside old reports.
        /// </summary>
        public const string LogInfo = "LogInfo.info";
    }
}
