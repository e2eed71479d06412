namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad positions supported by the AdView class. This enum assists in
    /// specifying a position to a AdView during its construction.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Unity serializes enums as ints, so keep 0 and 1 unchanged.
        /// </summary>
        Top = 0,
        Bottom = 1,
    }
}
