/*
 * A text run with its RowType and a bold flag.
 */
namespace SocketListner.Core.Models
{
    public class Sentence
    {
        public string text { get; set; }
        public RowType sentenceType { get; set; }
        public bool useStyleBold { get; set; }
    }
}
