namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// The default layer of hybrid discs.
    /// </summary>
    public enum HybridDiscLayer
    {
        /// <summary>
        /// Ask for the layer.
        /// </summary>
        Ask = 0,

        /// <summary>
        /// The DVD layer.
        /// </summary>
        DVD = 1,

        /// <summary>
        /// The HD DVD layer.
        /// </summary>
        HDDVD = 2
    }
}
