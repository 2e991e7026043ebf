/*
 * Page layout settings for a print, including width, column count, spacing, a printEscPos flag and
 * a base font whose line height is measured whenever the size is set.
 */
using System.Drawing;

namespace SocketListner.Core.Models
{
    public class PageProperties
    {
        public int pageWidth { get; set; }
        public int numberOfColumns { get; set; }
        public float lineHeight { get; set; }
        public int columnSpacing { get; set; }
        public bool printEscPos { get; set; }

        private int _fontSize;
        public int fontSize
        {
            get
            { return _fontSize; }
            set
            {
                // A size of 0 falls back to 20, so PageProperties(w, s, 0) still gets a usable
                // font.
                if (value == 0)
                {
                    value = 20;
                }

                _fontSize = value;
                _font = new Font("Calibri", value, GraphicsUnit.Pixel);
                // The 1×1 bitmap exists only to get a Graphics for MeasureString, and both are
                // disposed straight after.
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Each size change overwrites lineHeight, so a value set directly before
                    // fontSize is lost.
                    lineHeight = g.MeasureString("Any string", _font).Height;
                }
            }
        }

        private Font _font;
        public Font font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// The fontSize setter never runs here, so font is null and lineHeight is 0; the default of
        /// 20 applies only through the setter.
        /// </summary>
        public PageProperties()
        {
            pageWidth = 0;
        }

        public PageProperties(int _pageWidth, int _columnSpacing, int _fontSize, int _numberOfColumns = 32, bool _printEscPos = false)
        {
            pageWidth = _pageWidth;
            columnSpacing = _columnSpacing;
            fontSize = _fontSize;
            numberOfColumns = _numberOfColumns;
            printEscPos = _printEscPos;
        }
    }
}
