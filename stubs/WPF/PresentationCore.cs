// Stand-in for WPF's PresentationCore (System.Windows.Media): the colour type and the named colours
// the project's code uses. The named colours take their values from System.Drawing's known colours.
namespace System.Windows.Media
{
    /// <summary>A colour as alpha, red, green and blue bytes.</summary>
    public struct Color
    {
        /// <summary>
        /// This struct does not override ToString, so it gives the type name, unlike WPF's Color,
        /// which prints the colour as #AARRGGBB hex. It also declares no == or != operators, which
        /// WPF's Color has.
        /// </summary>
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    /// <summary>The named colours the project's code uses.</summary>
    public static class Colors
    {
        private static Color Known(System.Drawing.KnownColor known)
        {
            System.Drawing.Color c = System.Drawing.Color.FromKnownColor(known);
            return Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        public static Color Azure { get { return Known(System.Drawing.KnownColor.Azure); } }
        public static Color Bisque { get { return Known(System.Drawing.KnownColor.Bisque); } }
        public static Color BurlyWood { get { return Known(System.Drawing.KnownColor.BurlyWood); } }
        public static Color CadetBlue { get { return Known(System.Drawing.KnownColor.CadetBlue); } }
        public static Color Coral { get { return Known(System.Drawing.KnownColor.Coral); } }
        public static Color CornflowerBlue { get { return Known(System.Drawing.KnownColor.CornflowerBlue); } }
        public static Color Cyan { get { return Known(System.Drawing.KnownColor.Cyan); } }
        public static Color DarkCyan { get { return Known(System.Drawing.KnownColor.DarkCyan); } }
        public static Color DarkGray { get { return Known(System.Drawing.KnownColor.DarkGray); } }
        public static Color DarkKhaki { get { return Known(System.Drawing.KnownColor.DarkKhaki); } }
        public static Color DarkMagenta { get { return Known(System.Drawing.KnownColor.DarkMagenta); } }
        public static Color DarkOrange { get { return Known(System.Drawing.KnownColor.DarkOrange); } }
        public static Color DarkOrchid { get { return Known(System.Drawing.KnownColor.DarkOrchid); } }
        public static Color DarkSeaGreen { get { return Known(System.Drawing.KnownColor.DarkSeaGreen); } }
        public static Color DeepSkyBlue { get { return Known(System.Drawing.KnownColor.DeepSkyBlue); } }
        public static Color DodgerBlue { get { return Known(System.Drawing.KnownColor.DodgerBlue); } }
        public static Color ForestGreen { get { return Known(System.Drawing.KnownColor.ForestGreen); } }
        public static Color Gainsboro { get { return Known(System.Drawing.KnownColor.Gainsboro); } }
        public static Color Gold { get { return Known(System.Drawing.KnownColor.Gold); } }
        public static Color Goldenrod { get { return Known(System.Drawing.KnownColor.Goldenrod); } }
        public static Color HotPink { get { return Known(System.Drawing.KnownColor.HotPink); } }
        public static Color Indigo { get { return Known(System.Drawing.KnownColor.Indigo); } }
        public static Color Ivory { get { return Known(System.Drawing.KnownColor.Ivory); } }
        public static Color Lavender { get { return Known(System.Drawing.KnownColor.Lavender); } }
        public static Color LemonChiffon { get { return Known(System.Drawing.KnownColor.LemonChiffon); } }
        public static Color LightPink { get { return Known(System.Drawing.KnownColor.LightPink); } }
        public static Color LightSeaGreen { get { return Known(System.Drawing.KnownColor.LightSeaGreen); } }
        public static Color LightSteelBlue { get { return Known(System.Drawing.KnownColor.LightSteelBlue); } }
    }
}
