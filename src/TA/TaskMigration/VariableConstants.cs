namespace TA.TaskMigration
{
    /// <summary>
    /// Names of environment variables.
    /// </summary>
    public static class VariableConstants
    {
        public const string HOMEDRIVE = "HOMEDRIVE";
        public const string SYSTEMDRIVE = "SYSTEMDRIVE";
    }
}
