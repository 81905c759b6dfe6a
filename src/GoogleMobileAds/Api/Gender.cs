namespace GoogleMobileAds.Api
{
    // Specifies the gender of a user for ad targeting.
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so it is the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
