/*
 * A printed row with its RowType, its columns and optional border and margin settings.
 */
using System.Collections.Generic;

namespace SocketListner.Core.Models
{
    public enum RowType
    {
        Text = 1,
        Header = 2,
        Separator = 3,
        Decorative = 4,
        PaddingRight = 5,
        NotCuttable = 6
    }

    public class Row
    {
        public RowType rowType { get; set; }
        public List<Column> columns { get; set; }
        public RowProperties properties { get; set; }

        /// <summary>
        /// properties stays null here and in the other constructor.
        /// </summary>
        public Row()
        {
            columns = new List<Column>();
            rowType = RowType.Text;
        }

        /// <summary>
        /// Keeps the caller's list itself rather than a copy, and a null list stays null.
        /// </summary>
        public Row(List<Column> _columns, RowType _rowType)
        {
            columns = _columns;
            rowType = _rowType;
        }
    }
}
