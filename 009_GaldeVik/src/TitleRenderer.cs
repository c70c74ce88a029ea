/*
 * Draws a title and a list of key/value lines in black Verdana onto a Graphics supplied by the
 * caller. The constructor measures everything once, so Width and Height are known before Render
 * draws at the matching positions. Render enumerates properties again, so the sequence must yield
 * the same items it yielded when measured. Dispose frees only the two fonts; the Graphics belongs
 * to the caller and must stay valid while this object is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GaldeVik
{
    class TitleRenderer: IDisposable
    {
        private int maxKeyWidth = 0;
        private int propertyHeight = 0;
        /// <summary>
        /// Set in calculateExtents to a third of the width of "X" in the property font, and used as
        /// the margin.
        /// </summary>
        private int padding;

        private string title;
        private IEnumerable<KeyValuePair<string, string>> properties;
        private Graphics g;
        private Font titleFont;
        private Font propertyFont;
        private SizeF titleSize;
        private SizeF propertiesSize;

        public TitleRenderer(string title, IEnumerable<KeyValuePair<string, string>> titleProperties, Graphics graphics)
        {
            this.title = title;
            properties = titleProperties;
            g = graphics;

            titleFont = new Font("Verdana", 7);
            propertyFont = new Font("Verdana", 5);

            calculateExtents();
        }

        public int Height { get; private set; }
        public int Width { get; private set; }

        public void Render(int x, int y)
        {
            y += padding;
            x += padding;
            if (title != null)
            {
                g.DrawString(title, titleFont, Brushes.Black, x, y);
            }

            if (properties != null)
            {
                // Property lines start directly below the title. With a null title, titleSize
                // stays zero, so they start at the top margin.
                var propY = y + (int)titleSize.Height;
                foreach (var prop in properties)
                {
                    g.DrawString(prop.Key + ": ", propertyFont, Brushes.Black, x, propY);
                    // Values line up in one column at maxKeyWidth past the left margin, whatever
                    // the length of each key.
                    g.DrawString(prop.Value, propertyFont, Brushes.Black, x + maxKeyWidth, propY);

                    propY += propertyHeight;
                }
            }
        }

        private void calculateExtents()
        {
            if (title != null)
            {
                titleSize = g.MeasureString(title, titleFont);
            }

            if (properties != null)
            {
                foreach (var prop in properties)
                {
                    var keySize = g.MeasureString(prop.Key + ": ", propertyFont);
                    var valueSize = g.MeasureString(prop.Value, propertyFont);

                    // Heights add up line by line while widths keep the maximum, so the final
                    // width is the widest key plus the widest value. For example, keys 20 and 30
                    // wide with values 50 and 40 wide give 30 + 50 = 80.
                    propertiesSize.Height += Math.Max(keySize.Height, valueSize.Height);
                    propertiesSize.Width = Math.Max(propertiesSize.Width, valueSize.Width);
                    maxKeyWidth = (int)Math.Max(maxKeyWidth, keySize.Width);
                    // The tallest line, truncated to int, becomes Render's fixed step between
                    // property lines.
                    propertyHeight = (int)Math.Max(propertyHeight, Math.Max(keySize.Height, valueSize.Height));
                }
                propertiesSize.Width += maxKeyWidth;
            }

            padding = (int)(g.MeasureString("X", propertyFont).Width * 0.33);

            // Adds three paddings to the measured heights. For example, a title 12 high,
            // properties 24 high and padding 2 give 12 + 24 + 6 = 42.
            Height = (int)(titleSize.Height + propertiesSize.Height) + padding * 3;
            // Width takes the widest of the title and the widest key plus the widest value, plus padding
            // on both sides.
            Width = (int)Math.Max(titleSize.Width, propertiesSize.Width) + padding * 2;
        }

        public void Dispose()
        {
            if (titleFont != null)
            {
                titleFont.Dispose();
                titleFont = null;
            }
            if (propertyFont != null)
            {
                propertyFont.Dispose();
                propertyFont = null;
            }
        }
    }
}
