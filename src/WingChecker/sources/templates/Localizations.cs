/*
 * Maps fixed keys to English display names for line groups, ribs, tabs, the trailing edge,
 * diagonals and the left and right side.
 */
using System.Collections.Generic;

namespace WingChecker.sources.templates
{
    public static class Localizations
    {
        private static readonly Dictionary<string, string> _names = new Dictionary<string, string>
        {
            { "B", "B lines" },
            { "C", "C lines" },
            { "D", "D lines" },
            { "Rib", "Ribs" },
            { "TB", "Tabs" },
            { "TE", "Trailing edge" },
            { "Diagonal", "Diagonals" },
            { "Left_Plural", "Left" },
            { "Right_Plural", "Right" }
        };

        public static string GetName(string key)
        {
            // Uses the indexer, so a key that is not in the table, such as "A", throws
            // KeyNotFoundException.
            return _names[key];
        }
    }
}
