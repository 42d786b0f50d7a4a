using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using Alvotor.Utilities;


namespace Alvotor.AppCtrl.Passkey.Utilities
{
    /// <summary>
    /// Some tools to check for new version.
    /// </summary>
    public static class VersionTool
    {
        /// <summary>
        /// Gets the current operating DVDFab Passkey version.
        /// </summary>
        /// <returns>The version if successful, else null.</returns>
        public static String GetCurrentVersion()
        {
            var fileAssembly = FilenameTool.GetExecutable();
            // Returns null when the running executable cannot be located on disk.
            if (fileAssembly == null || !fileAssembly.Exists)
                return null;

            var version = FileVersionInfo.GetVersionInfo(fileAssembly.FullName);
            if (version == null)
                return null;
            return version.ProductVersion;
        }

        /// <summary>
        /// Gets the latest DVDFab Passkey version info.
        /// </summary>
        /// <returns>The VersionInfo if successful, else null.</returns>
        public static VersionInfo GetLatestVersion(String url = "http://www.dvdfab.cn/update_check_dvdfab_passkey.ini")
        {
            using (var client = new WebClient())
            {
                // Download errors are not caught here and reach the caller.
                var text = client.DownloadString(url);
                // Only CRLF separates lines, so a file with bare LF endings becomes one line,
                // fails the header check and leaves both values empty.
                var lines = text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                return new VersionInfo(lines);
            }
        }

        /// <summary>
        /// Checks if there is a new version available.
        /// </summary>
        /// <param name="url">The URL containing the latest version info.</param>
        /// <param name="upgradeUrl">The upgrade url.</param>
        /// <returns>True if new version available, else false.</returns>
        public static bool IsUpgradeAvailable(String url, out String upgradeUrl)
        {
            upgradeUrl = "";
            // Any failure, including network errors, is reported as no upgrade.
            try
            {
                var operatingVersion = GetCurrentVersion();
                var versionInfo = GetLatestVersion(url);
                var latestVersion = versionInfo.Version;
                // Assigned before the comparison, so upgradeUrl can hold a URL even when false is
                // returned.
                upgradeUrl = versionInfo.Url;

                return SoftwareVersionTool.IsNew(operatingVersion, latestVersion);
            }
            catch
            {
                return false;
            }
        }
    }
}
