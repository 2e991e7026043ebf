/*
 * A print layout made of header, body and footer row lists plus page settings; its presence on a
 * PaymentObject routes the payment to printing.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace SocketListner.Core.Models
{
    public class PrintingModel
    {
        public int deviceID { get; set; }
        public Header header { get; set; }
        public Body body { get; set; }
        public Footer footer { get; set; }
        public PageProperties pageProperties;

        /// <summary>
        /// Creates every part up front, so a model built here has empty row lists and a
        /// PageProperties with fontSize 0 and a null font.
        /// </summary>
        public PrintingModel()
        {
            pageProperties = new PageProperties();
            header = new Header();
            body = new Body();
            footer = new Footer();
        }
    }

    public class Header
    {
        public List<Row> rows { get; set; }

        public Header()
        {
            rows = new List<Row>();
        }
    }

    public class Body
    {
        public List<Row> rows { get; set; }

        public Body()
        {
            rows = new List<Row>();
        }
    }

    public class Footer
    {
        public List<Row> rows { get; set; }

        public Footer()
        {
            rows = new List<Row>();
        }
    }
}
