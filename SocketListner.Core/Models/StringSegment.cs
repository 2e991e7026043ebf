/*
 * A text piece with a pixel width, a length and a bold flag, plus ColumnSegments, which lists
 * pieces alongside a count field that nothing here ties to the list.
 */
using System.Collections.Generic;

namespace SocketListner.Core.Models
{
    public class StringSegment
    {
        public string text { get; set; }
        public float textPixelWidth { get; set; }
        public int textLength { get; set; }
        public bool useStyleBold { get; set; }
    }

    public class ColumnSegments
    {
        public int segmentsCount { get; set; }
        public List<StringSegment> segments { get; set; }
    }
}
