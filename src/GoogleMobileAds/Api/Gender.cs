namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents possible genders that can be passed with an Ad's TargetingInfo.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// First value, so default(Gender) is Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
