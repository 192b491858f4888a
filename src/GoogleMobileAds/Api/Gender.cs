namespace GoogleMobileAds.Api
{
    // Defines values for gender usable by AdMob.
    public enum Gender
    {
        // Unknown gender.
        Unknown = 0,

        // Gender for men.
        Male = 1,

        // Gender for women.
        Female = 2,
    }
}
