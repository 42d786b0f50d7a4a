/*
 * Changes a handful of settings in several groups, prints them back through their getters and,
 * when given a URL, compares the running version with the one in an update-info file. Each printed
 * value is what the setter actually stored, so clamped input shows up in the output.
 */
using System;
using System.Collections.Generic;
using Alvotor.AppCtrl.Passkey.Management;
using Alvotor.AppCtrl.Passkey.Stubs;
using Alvotor.AppCtrl.Passkey.Utilities;
using Alvotor.Utilities;

namespace Alvotor.AppCtrl.Passkey.Example
{
    /// <summary>
    /// Changes some settings through the library, prints them back and checks for an upgrade.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        /// <param name="args">Optionally the URL of an update-info file.</param>
        public static void Main(string[] args)
        {
            // Keys come first and the default configuration second, as in the tests' setup, so the
            // setters below edit a known starting state on every run.
            HostRegistry.CreateKeys();
            RegistrySettingsTool.WriteDefaultConfigBytes();

            RegistrySettingsTool.DVD_SetRemoveLayerBreak(true);
            RegistrySettingsTool.DVD_SetDiscRegion(DVDRegionMode.Region2);
            // This is above the accepted range; the tests expect values over 600 to be stored as
            // 600, so the line printed below shows 600, not 900.
            RegistrySettingsTool.DVD_PathPlayer_SetScanCellsLessThanSeconds(900);
            RegistrySettingsTool.General_Network_SetAddress("proxy.example.org");
            RegistrySettingsTool.ExternalProgram_NTSC_SetProgram(@"C:\Tools\player.exe");
            // A value of 1 marks the drive excluded; the tests expect any other number to be
            // stored as 0.
            RegistrySettingsTool.Exclusions_SetDrives(new Dictionary<string, int> { { "E:", 1 } });
            RegistrySettingsTool.SetAutoStart(true, FilenameTool.GetExecutable());

            Console.WriteLine("General");
            Console.WriteLine("  Start at logon: " + RegistrySettingsTool.GetAutoStart());
            Console.WriteLine("  Proxy address: " + RegistrySettingsTool.General_Network_GetAddress());
            Console.WriteLine("DVD");
            Console.WriteLine("  Remove layer break: " + RegistrySettingsTool.DVD_GetRemoveLayerBreak());
            Console.WriteLine("  Disc region: " + RegistrySettingsTool.DVD_GetDiscRegion());
            Console.WriteLine("  PathPlayer scans cells shorter than (900 asked): " + RegistrySettingsTool.DVD_PathPlayer_GetScanCellsLessThanSeconds() + " s");
            Console.WriteLine("Drive exclusions");
            foreach (var drive in RegistrySettingsTool.Exclusions_GetDrives())
                Console.WriteLine("  " + drive.Key + " " + (drive.Value == 1 ? "excluded" : "included"));
            Console.WriteLine("External programs");
            Console.WriteLine("  NTSC program: " + RegistrySettingsTool.ExternalProgram_NTSC_GetProgram());

            if (args.Length == 0)
                return;

            var latest = VersionTool.GetLatestVersion(args[0]);
            String upgradeUrl;
            Console.WriteLine("Update");
            Console.WriteLine("  Current version: " + VersionTool.GetCurrentVersion());
            Console.WriteLine("  Latest version: " + latest.Version + ", download at " + latest.Url);
            // It is given the URL, not latest; when the check fails it is expected to report false
            // and an empty upgradeUrl.
            Console.WriteLine("  Upgrade available: " + VersionTool.IsUpgradeAvailable(args[0], out upgradeUrl) + ", from " + upgradeUrl);
        }
    }
}
