namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// The PathPlayer mode used for DVDs.
    /// </summary>
    public enum DVDPathPlayerMode
    {
        /// <summary>
        /// PathPlayer is disabled.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// PathPlayer is enabled.
        /// </summary>
        Enabled = 1,

        /// <summary>
        /// PathPlayer is enabled when needed.
        /// </summary>
        Auto = 2
    }
}
