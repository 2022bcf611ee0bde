namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Predefined ad positions that are used when creating a BannerView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top and Bottom centre the banner horizontally.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
