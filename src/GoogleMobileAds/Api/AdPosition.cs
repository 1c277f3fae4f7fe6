namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a banner ad's position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom = 1,
    }
}
