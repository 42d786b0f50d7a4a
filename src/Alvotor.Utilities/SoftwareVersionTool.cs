using System;
using Alvotor.Utilities.Extensions;

namespace Alvotor.Utilities
{
    /// <summary>
    /// Some tools to compare software versions.
    /// </summary>
    public static class SoftwareVersionTool
    {
        /// <summary>
        /// Checks if a dotted version is higher than the operating one.
        /// </summary>
        /// <param name="operatingVersion">The operating version, such as "1.2.3".</param>
        /// <param name="latestVersion">The latest version.</param>
        /// <returns>True if latestVersion is higher, else false.</returns>
        public static bool IsNew(String operatingVersion, String latestVersion)
        {
            var operatingParts = operatingVersion.Split('.');
            var latestParts = latestVersion.Split('.');

            for (var i = 0; i < Math.Max(operatingParts.Length, latestParts.Length); i++)
            {
                var operating = i < operatingParts.Length ? operatingParts[i].ToIntDef(0) : 0;
                var latest = i < latestParts.Length ? latestParts[i].ToIntDef(0) : 0;
                if (latest != operating)
                    return latest > operating;
            }
            return false;
        }
    }
}
