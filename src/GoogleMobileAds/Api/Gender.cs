namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The value of an App's target audience gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        Unknown = 0,  // No need to show in docs

        /// <summary>
        /// Gender is Male.
        /// </summary>
        Male = 1,
        
        /// <summary>
        /// Gender is Female.
        /// </summary>
        Female = 2
    }
}
