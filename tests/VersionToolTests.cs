/*
 * Tests the update check at three levels: parsing update-info lines, fetching the file from a
 * local HTTP server, and running the example program against that server, plus numeric version
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Alvotor.AppCtrl.Passkey.Utilities;
using Alvotor.Utilities;
using Xunit;

namespace Alvotor.AppCtrl.Passkey.Tests
{
    /// <summary>
    /// Tests of the update-info file and the upgrade check, against the update stand-in served on 127.0.0.1.
    /// </summary>
    public class VersionToolTests
    {
        /// <summary>
        /// Serves stubs/update/update.ini on 127.0.0.1 at a free port until the listener is closed.
        /// </summary>
        private static HttpListener ServeUpdateFile(out String url)
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            // update.ini is read from beside the test binaries, and every request gets these same
            // bytes whatever its path.
            var data = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.ini"));
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
            });
            url = prefix + "update.ini";
            return listener;
        }

        [Fact]
        public void VersionInfoReadsVersionAndDownload()
        {
            // The list holds the file's lines; the header must match for Version and Download to
            // be taken.
            var info = new VersionInfo(new List<String> { "[DVDFab Passkey]", "Version=2.1.0", "Download=http://host/setup.exe" });
            Assert.Equal("2.1.0", info.Version);
            Assert.Equal("http://host/setup.exe", info.Url);
        }

        [Fact]
        public void ReadINIRefusesAnotherHeader()
        {
            var info = new VersionInfo(new List<String> { "[DVDFab Passkey]", "Version=2.1.0" });
            // Reading lines under another header clears both fields to "" instead of keeping the
            // earlier 2.1.0.
            info.ReadINI(new List<String> { "[Other]", "Version=3.0", "Download=http://host/other.exe" });
            Assert.Equal("", info.Version);
            Assert.Equal("", info.Url);
        }

        [Fact]
        public void LatestVersionComesFromTheServer()
        {
            String url, upgradeUrl;
            using (ServeUpdateFile(out url))
            {
                var info = VersionTool.GetLatestVersion(url);
                Assert.Equal("99.1.0", info.Version);
                // The download address is whatever the served file holds; it names port 8000, not
                // the port the file was served from.
                Assert.Equal("http://127.0.0.1:8000/setup.exe", info.Url);
            }
            // The listener was disposed by the using block, and the check is expected to report
            // false with an empty upgradeUrl.
            Assert.False(VersionTool.IsUpgradeAvailable(url, out upgradeUrl));
            Assert.Equal("", upgradeUrl);
        }

        [Fact]
        public void RunningProgramReportsItsVersionAndAnUpgrade()
        {
            String url;
            using (ServeUpdateFile(out url))
            {
                var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe"), url)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                using (var process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    // Run with the URL, the example prints its own version 1.0.0; 99.1.0 is higher
                    // at the first part, so an upgrade is reported.
                    Assert.Contains("Current version: 1.0.0", output);
                    Assert.Contains("Upgrade available: True, from http://127.0.0.1:8000/setup.exe", output);
                }
            }
        }

        [Fact]
        public void IsNewComparesNumericPartsInOrder()
        {
            // Parts compare as numbers, not text: 10 beats 2 in the second part, and a missing
            // part counts as 0, so 1.0.1 beats 1.0 while 1.0.0 equals it.
            Assert.True(SoftwareVersionTool.IsNew("1.2", "1.10"));
            Assert.True(SoftwareVersionTool.IsNew("1.0", "1.0.1"));
            Assert.True(SoftwareVersionTool.IsNew("1.9.9", "2.0"));
            Assert.False(SoftwareVersionTool.IsNew("1.10", "1.9"));
            Assert.False(SoftwareVersionTool.IsNew("1.0", "1.0.0"));
            Assert.False(SoftwareVersionTool.IsNew("2.0", "1.9.9"));
        }
    }
}
