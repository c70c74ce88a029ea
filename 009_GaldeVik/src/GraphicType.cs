namespace GaldeVik
{
    /// <summary>
    /// Values are fixed integers starting at None = 0, so a default or zeroed GraphicType means
    /// nothing was hit; renumbering changes any stored or compared integer values.
    /// </summary>
    public enum GraphicType
    {
        /// <summary>
        /// Nothing found (no Intersection point).
        /// </summary>
        None = 0,

        /// <summary>
        /// Indentification of a point.
        /// </summary>
        Point = 1,

        /// <summary>
        /// Indentification of a line.
        /// </summary>
        Linear = 2,

        /// <summary>
        /// Indentification of a area.
        /// </summary>
        Areal = 3,

        /// <summary>
        /// Special case to indentify Text Element..
        /// </summary>
        Text = 4,

        /// <summary>
        /// Like the Point at the real position and has or only a FSO 
        /// Like the Surface and has no FSO only the real composite line could be have an FSO.
        /// </summary>
        Composite = 5
    }
}
