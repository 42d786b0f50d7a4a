namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// Helper to manipulate the HybridDiscLayer enum.
    /// </summary>
    public static class HybridDiscLayerHelper
    {
        /// <summary>
        /// Gets the enum value from an integer.
        /// </summary>
        /// <param name="value">The int value to convert to enum.</param>
        /// <returns>The enum.</returns>
        public static HybridDiscLayer FromInt(int value)
        {
            switch(value)
            {
                case 0:
                    return HybridDiscLayer.Ask;
                case 2:
                    return HybridDiscLayer.HDDVD;
            }
            return HybridDiscLayer.DVD;
        }
    }
}
