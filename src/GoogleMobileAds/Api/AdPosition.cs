namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positioning of an ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Anchors the ad at the top of the screen.
        /// </summary>
        Top = 0,  // Hide from doc: No idea, kept for backwards compatibility

        /// <summary>
        /// Anchors the ad at the bottom of the screen.
        /// </summary>
        Bottom = 1,  // Hide from doc: No idea, kept for backwards compatibility

        /// <summary>
        /// Anchors the ad at the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Anchors the ad at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Anchors the ad at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Anchors the ad at the bottom right of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Anchors the ad at the center of the screen.
        /// </summary>
        Center = 6
    };
}
