using System;

namespace Alvotor.Utilities.Extensions
{
    /// <summary>
    /// Extensions to test and convert strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Checks if a string is null, empty or white space.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <returns>True if it is null, empty or white space, else false.</returns>
        public static bool IsNullOrReallyEmpty(this String value)
        {
            return String.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Converts a string to an integer.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <param name="defaultValue">The value returned if the string is no integer.</param>
        /// <returns>The integer, or defaultValue.</returns>
        public static int ToIntDef(this String value, int defaultValue)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultValue;
        }
    }
}
