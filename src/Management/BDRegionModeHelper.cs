using System;

namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// Helper to manipulate the BD RegionMode enum.
    /// </summary>
    public static class BDRegionModeHelper
    {
        /// <summary>
        /// Gets the enum value from a string.
        /// </summary>
        /// <param name="value">The string value to convert to enum.</param>
        /// <returns>The enum.</returns>
        public static BDRegionMode FromString(String value)
        {
            // A null value throws here rather than falling back; matching ignores case, and "A"
            // needs no branch of its own because it is the default below.
            if (value.Equals("Ask", StringComparison.OrdinalIgnoreCase))
                return BDRegionMode.Ask;
            if (value.Equals("B", StringComparison.OrdinalIgnoreCase))
                return BDRegionMode.B;
            if (value.Equals("C", StringComparison.OrdinalIgnoreCase))
                return BDRegionMode.C;
            return BDRegionMode.A;
        }

        /// <summary>
        /// Gets the enum value from an integer.
        /// </summary>
        /// <param name="value">The int value to convert to enum.</param>
        /// <returns>The enum.</returns>
        public static BDRegionMode FromInt(int value)
        {
            // The numeric order differs from the string checks: 0 is Ask and 1 is A.
            switch(value)
            {
                case 0:
                    return BDRegionMode.Ask;
                case 1:
                    return BDRegionMode.A;
                case 2:
                    return BDRegionMode.B;
                case 3:
                    return BDRegionMode.C;
            }
            // Any value outside 0 to 3, including negatives, maps to A.
            return BDRegionMode.A;
        }
    }
}
