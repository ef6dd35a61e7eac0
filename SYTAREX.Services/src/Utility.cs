using System.Diagnostics;
using System.IO;

namespace SYTAREX.Services
{
    /// <summary>
    /// How many parts of a version number take part in a comparison.
    /// </summary>
    public enum UpdateCompareLevel
    {
        Major,
        Minor,
        Build,
        Revision
    }

    public static class Utility
    {
        public static void OpenURL(string URL)
        {
            Process.Start(new ProcessStartInfo(URL) { UseShellExecute = true });
        }

        /// <summary>
        /// Path in the temp folder for the file name, with Prefix and Suffix put around its name part.
        /// </summary>
        public static string FormatTempFileName(string FileName, string Prefix, string Suffix)
        {
            return Path.Combine(Path.GetTempPath(), Prefix + Path.GetFileNameWithoutExtension(FileName) + Suffix + Path.GetExtension(FileName));
        }

        /// <summary>
        /// Splits Source at the first Delimiter into a key and the rest; without a delimiter all of it is the key.
        /// </summary>
        public static void ParseKey(string Source, string Delimiter, out string Key, out string Value)
        {
            int index = Source.IndexOf(Delimiter);
            Key = index < 0 ? Source : Source.Substring(0, index);
            Value = index < 0 ? "" : Source.Substring(index + Delimiter.Length);
        }

        /// <summary>
        /// "major.minor.build.revision" as one comparable number, counting only the parts up to Level.
        /// </summary>
        public static long VersionNumber(this string Version, UpdateCompareLevel Level)
        {
            string[] parts = (Version ?? "").Split('.');
            long result = 0;
            for (int i = 0; i < 4; i++)
            {
                int.TryParse(i < parts.Length && i <= (int)Level ? parts[i] : "0", out int part);
                result = (result << 16) + (part & 0xFFFF);
            }
            return result;
        }

        public static string TrimCRLF(this string Value) => Value.Trim('\r', '\n');
    }
}
