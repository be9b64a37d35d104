namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only value; zero is CustomTemplate.
        /// </summary>
        CustomTemplate = 0 // this is a native ad type we have only one right now
    }
}
