/*
 * Lists the .ini files in the System folder under either Content or ContentExpansion of the folder
 * held in the SwatDir setting, sorted by name ignoring case, leaving read-only files out unless
 * they are asked for.
 */
using System.IO;
using System.Linq;
using SWAT_4_Automator.Properties;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Finds the ini files of SWAT 4 and of its expansion in the SWAT 4 folder
    /// </summary>
    public static class IniFinder
    {
        public static string[] FindContentFiles(bool includeReadOnly)
        {
            return FindFiles(Path.Combine(Settings.Default.SwatDir, "Content", "System"), includeReadOnly);
        }

        public static string[] FindExpansionFiles(bool includeReadOnly)
        {
            return FindFiles(Path.Combine(Settings.Default.SwatDir, "ContentExpansion", "System"), includeReadOnly);
        }

        static string[] FindFiles(string dir, bool includeReadOnly)
        {
            // A missing folder gives an empty array instead of an exception, so callers can loop
            // over the result without checking first.
            if (!Directory.Exists(dir))
                return new string[0];

            return Directory.GetFiles(dir, "*.ini")
                .Where(f => includeReadOnly || !new FileInfo(f).IsReadOnly)
                .OrderBy(f => f, System.StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }
    }
}
