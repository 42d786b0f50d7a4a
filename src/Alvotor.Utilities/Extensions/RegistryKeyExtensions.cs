using System;
using Microsoft.Win32;

namespace Alvotor.Utilities.Extensions
{
    /// <summary>
    /// Extensions to read and write registry values.
    /// </summary>
    public static class RegistryKeyExtensions
    {
        /// <summary>
        /// Gets a value as text.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="name">The name of the value.</param>
        /// <returns>The value as text, or "" if it is absent.</returns>
        public static String GetStringValue(this RegistryKey key, String name)
        {
            var value = key.GetValue(name);
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Sets a string value.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="name">The name of the value.</param>
        /// <param name="value">The text to store.</param>
        public static void SetStringValue(this RegistryKey key, String name, String value)
        {
            key.SetValue(name, value, RegistryValueKind.String);
        }

        /// <summary>
        /// Gets a DWORD value.
        /// </summary>
        /// <param name="key">The registry key.</param>
        /// <param name="name">The name of the value.</param>
        /// <param name="defaultValue">The value returned if it is absent.</param>
        /// <returns>The value, or defaultValue if it is absent.</returns>
        public static int GetIntValue(this RegistryKey key, String name, int defaultValue)
        {
            var value = key.GetValue(name);
            return value is int ? (int)value : defaultValue;
        }
    }
}
