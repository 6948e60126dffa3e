// Stand-in for the product's resource-string library: ProcessPatcher (hidden strings are not decoded).
namespace ProcessPatching
{
    /// <summary>
    /// Hidden resource strings and patch checks.
    /// </summary>
    public static class ProcessPatcher
    {
        /// <summary>
        /// Answers null: the string table is not among these sources.
        /// </summary>
        public static string DecryptResourceString(int offset)
        {
            return null;
        }

        /// <summary>
        /// Answers false: no patch applies.
        /// </summary>
        public static bool CheckPatchApplicable(int id)
        {
            return false;
        }
    }
}
