namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// The region used for BDs.
    /// </summary>
    public enum BDRegionMode
    {
        /// <summary>
        /// Ask for the region.
        /// </summary>
        Ask = 0,

        /// <summary>
        /// Region A.
        /// </summary>
        A = 1,

        /// <summary>
        /// Region B.
        /// </summary>
        B = 2,

        /// <summary>
        /// Region C.
        /// </summary>
        C = 3
    }
}
