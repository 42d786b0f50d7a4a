namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// Helper to manipulate the DVD RegionMode enum.
    /// </summary>
    public static class DVDRegionModeHelper
    {
        /// <summary>
        /// Gets the enum value from an integer.
        /// </summary>
        /// <param name="value">The int value to convert to enum.</param>
        /// <returns>The enum.</returns>
        public static DVDRegionMode FromInt(int value)
        {
            if (value >= 0 && value <= 8)
                return (DVDRegionMode)value;
            return DVDRegionMode.Region1;
        }
    }
}
