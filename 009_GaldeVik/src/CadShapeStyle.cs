namespace GaldeVik
{
    /// <summary>
    /// Specifies whether the background is transparent or opaque for text and pen styles that are not solid lines.
    /// </summary>
    public enum FSBackgroundMode
    {
        /// <summary>
        /// background is transparent
        /// </summary>
        Transparent = 1,
        /// <summary>
        /// background is opaque for text and pen styles that are not solid lines
        /// </summary>
        Opaque = 2,
    }

    /// <summary>
    /// Specifies the style of brush used to fill shapes.
    /// </summary>
    public enum FSBrushStyle
    {
        /// <summary>
        /// A solid brush with color.
        /// </summary>
        Solid = 0,
        /// <summary>
        /// A hollow brush that has no foreground color.
        /// </summary>
        Hollow = 1,
        /// <summary>
        /// A hatched brush that has no background color.
        /// </summary>
        Hatched = 2,

    }

    /// <summary>
    /// Specifies the pattern of the hatched brush used to fill shapes.
    /// </summary>
    public enum FSBrushHatch
    {
        /// <summary>
        /// Horizontal hatched brush.
        /// </summary>
        Horizontal = 0,
        /// <summary>
        /// Vertical hatched brush.
        /// </summary>
        Vertical = 1,
        /// <summary>
        /// Forward diagonal hatched brush.
        /// </summary>
        ForwardDiagonal = 2,
        /// <summary>
        /// Backward diagonal hatched brush.
        /// </summary>
        BackwardDiagonal = 3,
        /// <summary>
        /// Cross hatched brush.
        /// </summary>
        Cross = 4,
        /// <summary>
        /// Diagonal cross hatched brush.
        /// </summary>
        DiagCross = 5,
    }

    /// <summary>
    /// Specifies the style of the pen that is used to draw lines.
    /// </summary>
    public enum FSPenStyle
    {
        /// <summary>
        /// Solid line. 
        /// </summary>
        Solid = 0,
        /// <summary>
        /// Dashed line.
        /// </summary>
        Dash = 1,
        /// <summary>
        /// Dotted line.
        /// </summary>
        Dot = 2,
        /// <summary>
        /// Alternating dashes and dots.
        /// </summary>
        DashDot = 3,
        /// <summary>
        /// Alternating dashes and double dots.
        /// </summary>
        DashDotDot = 4,
        /// <summary>
        /// Invisible.
        /// </summary>
        Null = 5,
        /// <summary>
        /// Solid line.
        /// </summary>
        InsideFrame = 6,
    }

    /// <summary>
    /// TriState flag value
    /// </summary>
    public enum FSTriStateFlagValue
    {
        /// <summary>
        /// True is -1 and False is 1, so the enum's default value 0 means Indefinite. The value
        /// cannot be treated as a plain boolean or tested by its sign.
        /// </summary>
        True = -1,
        False = 1,
        Indefinite = 0,
    }
}
