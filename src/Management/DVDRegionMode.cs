namespace Alvotor.AppCtrl.Passkey.Management
{
    /// <summary>
    /// The region used for DVDs.
    /// </summary>
    public enum DVDRegionMode
    {
        /// <summary>
        /// Ask for the region.
        /// </summary>
        Ask = 0,

        /// <summary>
        /// Region 1.
        /// </summary>
        Region1 = 1,

        /// <summary>
        /// Region 2.
        /// </summary>
        Region2 = 2,

        /// <summary>
        /// Region 3.
        /// </summary>
        Region3 = 3,

        /// <summary>
        /// Region 4.
        /// </summary>
        Region4 = 4,

        /// <summary>
        /// Region 5.
        /// </summary>
        Region5 = 5,

        /// <summary>
        /// Region 6.
        /// </summary>
        Region6 = 6,

        /// <summary>
        /// Region 7.
        /// </summary>
        Region7 = 7,

        /// <summary>
        /// Region 8.
        /// </summary>
        Region8 = 8
    }
}
