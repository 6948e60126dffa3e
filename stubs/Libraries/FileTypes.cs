// Stand-in for the product's file type library: FileTypeResolver.
namespace FileTypes
{
    using System.IO;

    /// <summary>
    /// Names the type of a file for the RMS master.
    /// </summary>
    public static class FileTypeResolver
    {
        /// <summary>
        /// Returns the task type name for task, workflow and run-suite extensions, else the extension without its dot.
        /// </summary>
        public static string GetTaskType(string path)
        {
            string extension = Path.GetExtension(path).ToLowerInvariant();
            switch (extension)
            {
                case ".atmx":
                case ".tamx":
                    return "General";
                case ".wkfx":
                    return "Workflow";
                case ".rnsx":
                    return "RunSuite";
                default:
                    return extension.TrimStart('.');
            }
        }
    }
}
