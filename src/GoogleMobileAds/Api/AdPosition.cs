namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines positions for banner ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions an ad at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions an ad at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions an ad at the top-left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions an ad at the top-right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions an ad at the bottom-left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions an ad at the bottom-right of the screen.
        /// </summary>
        BottomRight
    }
}
