namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of the adview on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Only Top is pinned, to 0. The others take 1 to 5 in declaration order, so reordering
        /// them changes their values.
        /// </summary>
        Top = 0,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
