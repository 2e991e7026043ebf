/*
 * Text alignment choices and per-row border, margin and width settings.
 */
using System.Drawing.Drawing2D;

namespace SocketListner.Core.Models
{
    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public class RowProperties
    {
        public int borderWidth { get; set; }
        public DashStyle borderType { get; set; }
        public int marginRight { get; set; }
        public int marginLeft { get; set; }
        public int marginTop { get; set; }
        public int marginBottom { get; set; }
        public int width { get; set; }
        public TextAlignment textAlignment { get; set; }

        /// <summary>
        /// Leaves every value at its default: zero widths and margins, DashStyle.Solid and
        /// TextAlignment.Left, since both of those are value 0.
        /// </summary>
        public RowProperties()
        {
        }
    }
}
