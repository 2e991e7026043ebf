/*
 * One cell of a printed row, holding text, image or QR content with its width, alignment, bold
 * flag and a font kept in step with fontSize.
 */
using System.Drawing;

namespace SocketListner.Core.Models
{
    public enum ColumnType
    {
        Text = 1,
        Image = 2,
        QR = 3,
    }

    public class Column
    {
        public ColumnType columnType { get; set; }
        public string text { get; set; }
        public float columnWidth { get; set; }
        public int columnStringWidth { get; set; }
        public TextAlignment textAlignment { get; set; }
        public ImageProperties imageProperties { get; set; }

        private int _fontSize;
        public int fontSize
        {
            get
            { return _fontSize; }
            set
            {
                _fontSize = value;
                // Every size change builds a new Calibri font measured in pixels and replaces any
                // font given through the font setter, but the font setter does not update
                // fontSize.
                _font = new Font("Calibri", value, GraphicsUnit.Pixel);
            }
        }

        private Font _font;
        public Font font
        {
            get { return _font; }
            set { _font = value; }
        }

        public bool useStyleBold { get; set; }

        /// <summary>
        /// Leaves fontSize at 0 and font null because the fontSize setter never runs, and
        /// columnType 0 matches none of the named ColumnType values.
        /// </summary>
        public Column()
        {
            columnType = default(ColumnType);
            text = null;
        }

        public Column(ColumnType _columnType, string _text, int _fontSize, TextAlignment _textAlignment = TextAlignment.Left, bool _useStyleBold = false)
        {
            columnType = _columnType;
            text = _text;
            // Assigned through the property so that the font is built as well.
            fontSize = _fontSize;
            textAlignment = _textAlignment;
            useStyleBold = _useStyleBold;
        }
    }
}
