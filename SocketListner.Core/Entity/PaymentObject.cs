/*
 * Carries one payment event as read from the socket's payment_confirmed data, and SocketService
 * sends it to the printing path when printingModel is set and to the POS path otherwise. Each
 * public property wraps the matching public field, so writing either one changes the same stored
 * value.
 */
using SocketListner.Core.Models;
using System;

namespace SocketListner.Core.Entity
{
    public class PaymentObject
    {
        public string text;
        public int status;
        public int? departmentID;
        public string departmentTitle;
        public string txHash;
        public decimal? amount;
        public DateTime timeStamp;
        public string currencyCode;
        public decimal? total;
        public PrintingModel printingModel;
        /// <summary>
        /// A double with no matching property and no constructor parameter, so it is filled only by
        /// direct assignment or by deserialization.
        /// </summary>
        public double orderNumber;

        /// <summary>
        /// Sets every field except orderNumber, which stays 0 until something assigns it.
        /// </summary>
        public PaymentObject(string _text, int _status, int? _departmentID, string _departmentTitle, string _txHash, decimal? _amount, DateTime _timeStamp, string _currencyCode, decimal? _total, PrintingModel _printingModel)
        {
            this.text = _text;
            this.status = _status;
            this.departmentID = _departmentID;
            this.departmentTitle = _departmentTitle;
            this.txHash = _txHash;
            this.amount = _amount;
            this.timeStamp = _timeStamp;
            this.currencyCode = _currencyCode;
            this.total = _total;
            this.printingModel = _printingModel;
        }

        /// <summary>
        /// PaymentText and PaymentStatus expose text and status under other names, while the rest
        /// repeat their field's name with different case.
        /// </summary>
        public string PaymentText { get { return text; } set { text = value; } }
        public int PaymentStatus { get { return status; } set { status = value; } }
        public int? DepartmentID { get { return departmentID; } set { departmentID = value; } }
        public string DepartmentTitle { get { return departmentTitle; } set { departmentTitle = value; } }
        public string TxHash { get { return txHash; } set { txHash = value; } }
        public decimal? Amount { get { return amount; } set { amount = value; } }
        public DateTime TimeStamp { get { return timeStamp; } set { timeStamp = value; } }
        public string CurrencyCode { get { return currencyCode; } set { currencyCode = value; } }
        public decimal? Total { get { return total; } set { total = value; } }
        public PrintingModel PrintingModel { get { return printingModel; } set { printingModel = value; } }

    }

}
