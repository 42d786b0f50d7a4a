namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// Helper to manipulate the DVD PathPlayerMode enum.
    /// </summary>
    public static class DVDPathPlayerModeHelper
    {
        /// <summary>
        /// Gets the enum value from an integer.
        /// </summary>
        /// <param name="value">The int value to convert to enum.</param>
        /// <returns>The enum.</returns>
        public static DVDPathPlayerMode FromInt(int value)
        {
            switch(value)
            {
                case 1:
                    return DVDPathPlayerMode.Enabled;
                case 2:
                    return DVDPathPlayerMode.Auto;
            }
            return DVDPathPlayerMode.Disabled;
        }
    }
}
