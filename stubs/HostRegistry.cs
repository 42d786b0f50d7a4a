// Stand-in for the host: the registry keys that Windows and the installed program create,
// which the library edits but never creates itself.
using Microsoft.Win32;

namespace Alvotor.AppCtrl.Passkey.Stubs
{
    /// <summary>
    /// Creates the registry keys of the host.
    /// </summary>
    internal static class HostRegistry
    {
        /// <summary>
        /// Creates the Run key, the program's key and its Program subkey, keeping what they hold.
        /// </summary>
        public static void CreateKeys()
        {
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\DVDFab Passkey\Program").Close();
        }
    }
}
