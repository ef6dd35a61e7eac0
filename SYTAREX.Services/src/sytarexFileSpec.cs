namespace SYTAREX.Services
{
    /// <summary>
    /// Splits a file path or URL into folder and name; both '\' and '/' separate the parts.
    /// </summary>
    public class sytarexFileSpec
    {
        readonly string _fileSpec;

        public sytarexFileSpec(string FileSpec)
        {
            _fileSpec = FileSpec ?? "";
        }

        /// <summary>
        /// Name and extension, without the folder.
        /// </summary>
        public string FullName => ExtractFullName(_fileSpec);

        /// <summary>
        /// Folder part, ending with its separator ("" when there is none).
        /// </summary>
        public static string ExtractPath(string FileSpec) => FileSpec.Substring(0, FileSpec.LastIndexOfAny(new[] { '\\', '/' }) + 1);

        public static string ExtractFullName(string FileSpec) => FileSpec.Substring(FileSpec.LastIndexOfAny(new[] { '\\', '/' }) + 1);
    }
}
