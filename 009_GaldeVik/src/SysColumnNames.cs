using System;

namespace GaldeVik
{
    /// <summary>
    /// Naming of all constant items.
    /// </summary>
    public static class SysColumnNames
    {
		#region Cad (Cad relevant xml values)
        /// <summary>
        /// Names of XML Cad Values.
        /// </summary>
        public static class Cad
        {
            /// <summary>
            /// Handle.
            /// </summary>
            public const String Handle = "CAD_OBJECT_HANDLE";

            /// <summary>
            /// Legend Title.
            /// </summary>
            public const String LegendTitle = "LEGEND_TITLE";

            /// <summary>
            /// Mark Type.
            /// </summary>
            public const String MarkType = "MARKTYPE";

            /// <summary>
            /// Line Text.
            /// </summary>
            public const String LineText = "LINE_TXT";

            /// <summary>
            /// Sorting.
            /// </summary>
            public const String Sorting = "SORTING";

            /// <summary>
            /// Transparency alpha.
            /// </summary>
            public const String AlphaValue = "FS_ALPHA";

            /// <summary>
            /// Background color.
            /// </summary>
            public const String BackgroundColor = "FS_BCOLOR";

            /// <summary>
            /// Hatch Type.
            /// </summary>
            public const String BrushHatch = "FS_HATCH";

            /// <summary>
            /// Brush Style.
            /// </summary>
            public const String BrushStyle = "FS_BSTYLE";

            /// <summary>
            /// Pen Color.
            /// </summary>
            public const String PenColor = "FS_PCOLOR";

            /// <summary>
            /// Pen Style.
            /// </summary>
            public const String PenStyle = "FS_PSTYLE";

            /// <summary>
            /// Pen Width.
            /// </summary>
            public const String PenWidth = "FS_PWIDTH";
        }
		#endregion //Cad
    }
}
