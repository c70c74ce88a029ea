using System.Drawing;
using System.Windows.Forms;

namespace NordeNia
{
    /// <summary>
    /// The program's fonts: one family (the system's dialog font) at the size JTFontSize, with
    /// bold, underlined and header variants.
    /// </summary>
    public class cJTFonts
    {
        static float f_size = Control.DefaultFont.Size;

        public static float JTFontSize
        {
            get { return f_size; }
            set { f_size = value; }
        }

        static FontFamily Family
        {
            get { return Control.DefaultFont.FontFamily; }
        }

        public static Font JTFont
        {
            get { return new Font(Family, f_size); }
        }

        /// <summary>
        /// Sets the program's font size and returns the font at that size.
        /// </summary>
        public static Font JTFontSetSize(float f_newsize)
        {
            f_size = f_newsize;
            return JTFont;
        }

        public static Font JTBoldFont()
        {
            return JTBoldFont(f_size);
        }

        public static Font JTBoldFont(float f_fontsize)
        {
            return new Font(Family, f_fontsize, FontStyle.Bold);
        }

        public static Font JTUnderlineFont()
        {
            return new Font(Family, f_size, FontStyle.Underline);
        }

        /// <summary>
        /// Headers are bold and four points above the program's size.
        /// </summary>
        public static Font HeaderFont()
        {
            return HeaderFont(f_size + 4);
        }

        public static Font HeaderFont(float f_fontsize)
        {
            return JTBoldFont(f_fontsize);
        }

        public static Font Bold(Font font)
        {
            return new Font(font, font.Style | FontStyle.Bold);
        }
    }
}
