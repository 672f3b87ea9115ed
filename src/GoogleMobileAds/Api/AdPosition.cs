namespace GoogleMobileAds.Api {

    /// <summary>
    /// Enum representing standard banner position.
    /// </summary>
    public enum AdPosition {
        /// <summary>
        /// Position ad at top-center of screen.
        /// </summary>
        Top,
        /// <summary>
        /// Position ad at bottom-center of screen.
        /// </summary>
        Bottom,
        /// <summary>
        /// Position ad at top-left of screen.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Position ad at top-right of screen.
        /// </summary>
        TopRight,
        /// <summary>
        /// Position ad at bottom-left of screen.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Position ad at bottom-right of screen.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Position ad at center of screen.
        /// </summary>
        Center
    }
}
