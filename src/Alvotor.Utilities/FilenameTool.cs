using System.IO;
using System.Reflection;

namespace Alvotor.Utilities
{
    /// <summary>
    /// Some tools to find files.
    /// </summary>
    public static class FilenameTool
    {
        /// <summary>
        /// Gets the executable of the running program.
        /// </summary>
        /// <returns>The file of the entry assembly, or null if there is none.</returns>
        public static FileInfo GetExecutable()
        {
            var assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
                return null;
            return new FileInfo(assembly.Location);
        }
    }
}
