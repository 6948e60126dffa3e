using System.Collections.Generic;

namespace HtmlCommandConversion
{
    /// <summary>
    /// Key tables HtmlCommandParser builds on first use and shares across calls.
    /// </summary>
    internal static class LookupTables
    {
        public static Dictionary<string, int> FieldNameIndexes, TagIndexes, InputTypeIndexes;
    }
}
