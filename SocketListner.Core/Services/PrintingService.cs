/*
 * Prints receipts described by a JSON `PrintingModel`, either as raw ESC/POS text on a receipt
 * printer or as a drawn page through the Windows print system. `ProcessData` saves an incoming
 * payment to disk and starts a background thread. That thread waits while the target printer's
 * queue holds jobs, then reads the file back, prints it and deletes it. `Print` picks the printer
 * from the settings by device ID and chooses between the two paths. The ESC/POS path lays text out
 * in fixed-width character columns. The drawing path places text and images in pixel coordinates,
 * row by row.
 */
using System;
using ESC_POS_USB_NET.Enums;
using ESC_POS_USB_NET.Printer;
using Newtonsoft.Json;
using SocketListner.Core.Enum;
using SocketListner.Core.Entity;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Printing;
using System.IO;
using System.Linq;
using SocketListner.Core.Models;
using SocketListner.Core.Util;
using SocketListner.Core.Utils;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Text;


namespace SocketListner.Core.Services
{
    public static class PrintingService
    {
        /// <summary>
        /// Reads the saved file from the configured printing folder, deserializes it and prints it,
        /// logging and rethrowing on read or JSON failure so the caller keeps the file.
        /// </summary>
        public static void PrintFile(string fileName)
        {
            var settings = SettingsUtil.GetSettings();

            // The name is joined to `PrintingPath` with a backslash, so it is expected to be a
            // bare file name rather than a full path.
            var path = settings.PrintingPath + "\\" + fileName;
            string content;
            try
            {
                content = File.ReadAllText(path);
            }
            catch (Exception e)
            {
                Log.Write(Constant.eMessageType.Error, "Could not read: " + fileName + "from path:" + path);
                throw e;
            }

            PrintingModel printingModel;
            try
            {
                printingModel = JsonConvert.DeserializeObject<PrintingModel>(content);
            }
            catch (Exception)
            {
                Log.Write(Constant.eMessageType.Error, "File: " + fileName + " cannot be printed because: invalid file or invalid json content!");
                throw;
            }
             SendToPrinter(printingModel);
        }

        /// <summary>
        /// Runs on its own thread. While the printer queue holds any job it sleeps 3 seconds and
        /// recurses with a higher count. With tryCount going 0, 1, 2, 3, a queue that stays busy
        /// gets three waits (about 9 seconds) before the thread ends.
        /// </summary>
        private static void TryPrint(string fileName, string printerName, int tryCount = 0)
        {
            if (IsPrinterBusy(printerName))
            {
                if (tryCount == 3)
                {
                    Thread.CurrentThread.Abort();
                }
                Thread.Sleep(3000);
                TryPrint(fileName, printerName, ++tryCount);
            }
            else
            {
                try
                {
                    // The file is deleted only after `PrintFile` returns without throwing. On
                    // failure the file stays on disk, as the error message says.
                    PrintFile(fileName);
                    FileUtil.DeleteFile(fileName);
                    Log.Write(Constant.eMessageType.Information, "File: " + fileName + " was succesfully printed!");
                }
                catch (Exception e)
                {
                    Log.Write(Constant.eMessageType.Error, "File: " + fileName + " cannot be printed and it was written to disk!" + e.StackTrace);
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// The payment is written to disk before any printing is attempted, so it is kept even when
        /// automatic processing is off or no printer matches the device ID.
        /// </summary>
        public static void ProcessData(PaymentObject paymentObject)
        {
            var settings = SettingsUtil.GetSettings();
            var fileName = FileUtil.WriteFile(paymentObject, FileUtil.FileType.printer);
            var printerName = GetPrinterName(settings.PrinterSettings, paymentObject.printingModel.deviceID);
            if (fileName != null && settings.AutomaticProcessing && printerName != null)
            {
                Log.Write(Constant.eMessageType.Information, "File: " + fileName + " was sent to printer!");
                // Printing runs off the calling thread because `TryPrint` can block for several
                // seconds while waiting on a busy queue.
                var printThread = new Thread(() => TryPrint(fileName, printerName));
                printThread.Start();
            }
        }

        public static void SendToPrinter(PrintingModel printingModel)
        {
            Print(printingModel);
        }

        /// <summary>
        /// Resolves the printer name for the model's device ID. When none is configured, nothing is
        /// printed and no error is raised.
        /// </summary>
        private static void Print(PrintingModel printingModel)
        {
            var settings = SettingsUtil.GetSettings();
            var pd = new PrintDocument();

            pd.PrinterSettings.PrinterName = GetPrinterName(settings.PrinterSettings, printingModel.deviceID);
            if (pd.PrinterSettings.PrinterName != null)
            {
                // The ESC/POS path bypasses `PrintDocument` entirely and returns before any
                // `PrintPage` handler is attached.
                if (settings.EscPosPrinting)
                {
                    PrintHandlerESCPOS(printingModel);
                    return;
                }
                // `Print()` raises `PrintPage`. The handler never sets `HasMorePages`, so the
                // whole receipt is drawn on a single page.
                pd.PrintPage += (sender, args) => { PrintHandler(printingModel, args); };
                pd.Print();
            }
        }

        /// <summary>
        /// Linear search over the configured printers. The first entry whose `DeviceID` matches
        /// wins, and null means no list, an empty list or no match.
        /// </summary>
        private static string GetPrinterName(List<Models.PrinterSettings> printerSettings, int deviceID)
        {
            if (printerSettings != null && printerSettings.Count > 0)
            {
                foreach(Models.PrinterSettings printer in printerSettings)
                {
                    if(printer.DeviceID == deviceID)
                    {
                        return printer.PrinterName;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Returns `columnCount` widths. The loop fixes all but the last, and the last column takes
        /// whatever width remains, so the widths sum to `totalWidth`.
        /// </summary>
        private static List<int> SplitColumns(int totalWidth, int columnCount, int minWidth)
        {
            List<int> result = new List<int>();
            var count = 1;
            var remainingWidth = totalWidth;
            var random = new Random();
            for (var i = 0; i < columnCount - 1; i++)
            {
                var maxWidth = remainingWidth - (columnCount - count) * minWidth;
                if (random.Next(0, 1) > 0.3)
                {
                    maxWidth = (int)(Math.Floor(maxWidth / 2d) + minWidth);
                }

                var width = (int)Math.Floor((double)random.Next(0, 1) * (maxWidth - minWidth + 1) + minWidth);
                remainingWidth = remainingWidth - width;
                count = count + 1;
                result.Add(width);
            }
            result.Add(remainingWidth);
            return result;
        }



        /// <summary>
        /// Builds the receipt as lines of text exactly `stringLength` characters wide and sends
        /// them to the ESC/POS printer in one document. Rows run header, then body, then footer.
        /// Each column is cut into width-sized pieces and padded to its alignment.
        /// `CreateSentences` then joins the pieces across columns line by line.
        /// </summary>
        private static void PrintHandlerESCPOS(PrintingModel printingModel)
        {
            Settings settings = SettingsUtil.GetSettings();
            if (printingModel == null)
            {
                return;
            }

            var rows = printingModel.header.rows;
            // The line width is counted in characters and defaults to 32 when the model gives
            // none.
            var stringLength = printingModel.pageProperties.numberOfColumns > 0 ? printingModel.pageProperties.numberOfColumns : 32;
            if (printingModel.body != null && printingModel.body.rows.Count > 0)
            {
                rows = rows.Concat(printingModel.body.rows).ToList();
            }
            if (printingModel.footer != null && printingModel.footer.rows.Count > 0)
            {
                rows = rows.Concat(printingModel.footer.rows).ToList();
            }

            var sentenceList = new List<Sentence>();
            foreach (var row in rows)
            {
                var segmentsList = new List<ColumnSegments>();
                // One character per gap between columns is reserved for the space that
                // `CreateSentences` appends after each segment. For example, with 32 characters
                // and 3 columns the widths share 32 - 2 = 30, with a minimum of 30 / 3 = 10 each.
                // A row with no columns is treated as one column.
                var widthList = SplitColumns(stringLength - ((row.columns.Count > 0 ? row.columns.Count : 1) - 1), row.columns.Count > 0 ? row.columns.Count : 1, (stringLength - ((row.columns.Count > 0 ? row.columns.Count : 1) - 1)) / (row.columns.Count > 0 ? row.columns.Count : 1));
                var count = 0;
                foreach (var column in row.columns)
                {
                    // An explicit `columnStringWidth` overrides the computed width for that column
                    // only. The counter still advances so later columns keep their own computed
                    // slots.
                    var columnWidth = column.columnStringWidth > 0 ? column.columnStringWidth : widthList[count];
                    count++;
                    var columnSegments = new ColumnSegments();

                    var stringSegments = new List<StringSegment>();
                    if (column.text != "")
                    {
                        stringSegments = AddNecesarrySpaces(SplitText(column.text, columnWidth, column.useStyleBold), columnWidth, column.textAlignment);
                    }
                    else
                    {
                        // An empty cell still occupies its full width in spaces, so the columns to
                        // its right stay aligned.
                        var stringSegment = new StringSegment();
                        stringSegment.text = CreateEmptyColumn(columnWidth);
                        stringSegment.textLength = columnWidth;
                        stringSegment.useStyleBold = column.useStyleBold;
                        stringSegments.Add(stringSegment);
                    }

                    columnSegments.segments = stringSegments;
                    columnSegments.segmentsCount = stringSegments.Count;
                    segmentsList.Add(columnSegments);
                }

                // Separator rows and rows with no columns both print as a full-width line of
                // dashes.
                if (segmentsList.Count > 0 && row.rowType != RowType.Separator)
                {
                    var sentences = CreateSentences(segmentsList);
                    foreach (var text in sentences)
                    {
                        var sentence = new Sentence();
                        sentence.text = text;
                        sentence.sentenceType = row.rowType;
                        // A whole line prints bold when the row is a header or any of its columns
                        // asks for bold, because the printer styles entire lines rather than
                        // single columns.
                        sentence.useStyleBold = row.rowType == RowType.Header || row.columns.Find((x) => x.useStyleBold) != null;
                        sentenceList.Add(sentence);
                    }
                }
                else
                {
                    var sentence = new Sentence();
                    sentence.sentenceType = RowType.Separator;
                    sentence.text = new string('-', stringLength);
                    sentenceList.Add(sentence);
                }
            }

            if (settings != null && settings.PrinterSettings != null && settings.PrinterSettings.Count > 0)
            {
                // Falls back to the first configured printer when the device ID has no match.
                // `IBM860` selects the code page used to encode the text sent to the device.
                var printer = new Printer(GetPrinterName(settings.PrinterSettings, printingModel.deviceID) ?? settings.PrinterSettings[0].PrinterName, "IBM860");

                foreach (var sentence in sentenceList)
                {
                    // Lines are cut to the paper width. Otherwise a line can come out longer
                    // through the trailing separator space or a column with an explicit width.
                    if(sentence.text.Length > stringLength)
                    {
                        sentence.text = sentence.text.Substring(0, stringLength);
                    }
                    if (sentence.sentenceType == RowType.Header || sentence.useStyleBold)
                    {
                        printer.BoldMode(sentence.text);
                    }
                    else
                    {
                        printer.NormalWidth();
                        printer.Font(sentence.text, Fonts.FontA);
                    }
                }
                // The paper cut is queued after every line, and `PrintDocument` then sends the
                // buffered commands to the printer.
                printer.FullPaperCut();
                printer.PrintDocument();
            }

        }

        /// <summary>
        /// Cuts text into fixed-width pieces with no regard for word boundaries. For example,
        /// "abcdefg" at width 3 gives "abc", "def", "g". The width is shrunk for the final piece so
        /// `Substring` stays in range, and widths of zero or less become 1.
        /// </summary>
        private static List<StringSegment> SplitText(string text, int columnWidth, bool useBoldStyle = false)
        {
            if (columnWidth <= 0)
            {
                columnWidth = 1;
            }
            var stringsList = new List<StringSegment>();
            for (int i = 0; i < text.Length; i += columnWidth)
            {
                var substring = new StringSegment();
                if (i + columnWidth > text.Length)
                    columnWidth = text.Length - i;
                substring.text = text.Substring(i, columnWidth);
                substring.textLength = substring.text.Length;
                substring.useStyleBold = useBoldStyle;
                stringsList.Add(substring);
            }
            return stringsList;
        }

        /// <summary>
        /// Merges column segments into printable lines. Line i takes the i-th segment of every
        /// column, each followed by one space. A column with fewer lines is filled with spaces
        /// equal to its first segment's length plus one, which keeps the columns to its right
        /// aligned. `First()` requires a non-empty list, which the caller checks.
        /// </summary>
        public static List<string> CreateSentences(List<ColumnSegments> segmentsList)
        {
            List<string> sentences = new List<string>();
            var maxColumnLines = segmentsList.OrderByDescending(s => s.segmentsCount).First().segmentsCount;
            Char whitespace = ' ';
            for (var i = 0; i < maxColumnLines; i++)
            {
                StringBuilder sentence = new StringBuilder();
                foreach (var segment in segmentsList)
                {
                    if (segment.segments.Count != 0)
                    {
                        if (segment.segments.ElementAtOrDefault(i) != null)
                        {
                            sentence.Append(segment.segments[i].text);
                            sentence.Append(whitespace);
                        }
                        else
                        {
                            sentence.Append(new string(whitespace, segment.segments[0].textLength + 1));
                        }
                    }
                }
                sentences.Add(sentence.ToString());
            }
            return sentences;
        }

        /// <summary>
        /// Returns `columnWidth` spaces. A zero or negative width yields an empty string.
        /// </summary>
        public static string CreateEmptyColumn(int columnWidth)
        {
            string text = "";
            Char whitespace = ' ';
            for (var i = 0; i < columnWidth; i++)
            {
                text += whitespace.ToString();
            }
            return text;
        }

        /// <summary>
        /// Pads each segment to the column width according to alignment. For example, "ab" in width
        /// 6 becomes "ab    " for Left and "    ab" for Right. For Center the gap of 4 is halved to
        /// 2 and added on each side, giving "  ab  ". Segments already at or beyond the width are
        /// passed through unchanged.
        /// </summary>
        public static List<StringSegment> AddNecesarrySpaces(List<StringSegment> textSegments, int columnWidth, TextAlignment textAlignment)
        {
            var stringSegments = new List<StringSegment>();
            Char whitespace = ' ';
            for (var i = 0; i < textSegments.Count; i++)
            {
                var textSegment = textSegments[i];
                if(textSegment.textLength < columnWidth)
                {
                    var remainingWidth = columnWidth - textSegment.textLength;
                    if(textAlignment == TextAlignment.Center)
                    {
                        remainingWidth /= 2;
                    }
                    for(var j = 0; j < remainingWidth; j ++)
                    {
                        if (textAlignment == TextAlignment.Left)
                        {
                            textSegment.text += whitespace.ToString();
                        }
                        else if (textAlignment == TextAlignment.Right)
                        {
                            textSegment.text = whitespace.ToString() + textSegment.text;
                        }
                        else
                        {
                            textSegment.text = whitespace.ToString() + textSegment.text;
                            textSegment.text += whitespace.ToString();
                        }
                    }
                    // An odd remainder leaves centred text one space short of the column.
                    textSegment.text = textSegment.text.PadRight(columnWidth);
                    textSegment.textLength = textSegment.text.Length;
                }
                stringSegments.Add(textSegment);
            }
            return stringSegments;

        }

        /// <summary>
        /// Splits text into lines of at most `maxCharacters`. Text with no spaces is cut into
        /// fixed-size chunks. Otherwise words are added until the next one would overflow. For
        /// example, "aa bb cc" at 5 gives "aa bb" and "cc", since "aa bb" is exactly 5 and only "aa
        /// bb cc" exceeds it.
        /// </summary>
        public static List<StringSegment> WordWrap(string input, int maxCharacters)
        {
            var stringSegments = new List<StringSegment>();
            if (!input.Contains(" "))
            {
                for (int i = 0; i < input.Length; i += maxCharacters)
                {
                    var substring = new StringSegment();
                    substring.text = input.Substring(i, Math.Min(maxCharacters, input.Length - i));
                    substring.textLength = substring.text.Length;
                    stringSegments.Add(substring);
                }
            }
            else
            {
                var words = input.Split(' ');
                var line = "";
                foreach (var word in words)
                {
                    if ((line + word).Length > maxCharacters)
                    {
                        var substring = new StringSegment();
                        substring.text = line.Trim();
                        substring.textLength = substring.text.Length;
                        stringSegments.Add(substring);
                        line = "";
                    }
                    // Each word is stored with a trailing space that counts toward the next length
                    // check. `Trim` removes it when a line is emitted.
                    line += string.Format("{0} ", word);
                }
                if (line.Length > 0)
                {
                    var substring = new StringSegment();
                    substring.text = line.Trim();
                    substring.textLength = substring.text.Length;
                    stringSegments.Add(substring);
                }
            }
            return stringSegments;
        }


        /// <summary>
        /// Draws the receipt in pixels. Each row starts at x = 0, and each column moves x by its
        /// width plus the page's column spacing. After a row, y moves down by the tallest item in
        /// it, or by `lineHeight` for a separator.
        /// </summary>
        private static void PrintHandler(PrintingModel printingModel, PrintPageEventArgs args)
        {
            if (printingModel == null)
            {
                return;
            }
            Graphics g = args.Graphics;
            // All sizes in the model, including font sizes, column widths and image sizes, are
            // interpreted as device pixels.
            g.PageUnit = GraphicsUnit.Pixel;

            var lineHeight = printingModel.pageProperties.lineHeight;
            var columnSpacing = printingModel.pageProperties.columnSpacing;
            var pageWidth = printingModel.pageProperties.pageWidth;
            var pageFont = printingModel.pageProperties.font;
            bool customHeaderSize = printingModel.pageProperties.fontSize != 0;
            customHeaderSize = false;

            var rows = printingModel.header.rows;
            if (printingModel.body != null && printingModel.body.rows.Count > 0)
            {
                rows = rows.Concat(printingModel.body.rows).ToList();
            }
            if (printingModel.footer != null && printingModel.footer.rows.Count > 0)
            {
                rows = rows.Concat(printingModel.footer.rows).ToList();
            }

            float y = 0;
            foreach (var row in rows)
            {
                float x = 0;
                float maxHeight = 0;
                if (row.rowType == RowType.Separator)
                {
                    PrintSeparator(pageWidth, pageFont, y, g, row);
                    maxHeight += lineHeight;
                }
                else
                {
                    var isHeader = row.rowType == RowType.Header;
                    foreach (var column in row.columns)
                    {
                        var fontSize = customHeaderSize ? printingModel.pageProperties.fontSize : column.fontSize;
                        if (isHeader || column.useStyleBold)
                            column.font = new Font("Calibri", fontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                        else
                            column.font = new Font("Calibri", fontSize, FontStyle.Regular, GraphicsUnit.Pixel);

                        if (column.columnType == ColumnType.Text)
                        {
                            // The text is measured wrapped to the column width, so multi-line text
                            // gives a taller height and pushes the next row down accordingly.
                            var textSize = GetTextPixelSize(column.text, column.font, g, (int)column.columnWidth);
                            PrintText(column.text, x, y, column.font, g, column.columnWidth, textSize.Height, column.textAlignment);
                            if (maxHeight < textSize.Height)
                            {
                                maxHeight = textSize.Height;
                            }
                        }
                        else
                        {
                            Bitmap bitmap = null;
                            if (column.imageProperties.imageSource != null)
                            {
                                // Image sources that are not PNG data URIs are fetched over the
                                // network with `WebRequest`. PNG data URIs are decoded from base64
                                // in memory.
                                if (!column.imageProperties.imageSource.StartsWith("data:image/png;base64,"))
                                {
                                    bitmap = new Bitmap(WebRequest.Create(column.imageProperties.imageSource).GetResponse().GetResponseStream());
                                }
                                else
                                {
                                    bitmap = new Bitmap(new MemoryStream(Convert.FromBase64String(column.imageProperties.imageSource.Replace("data:image/png;base64,", string.Empty))));
                                }
                            }

                            var imageSize = new Size();
                            // An explicit width and height must both be non-zero to override the
                            // bitmap's natural size.
                            if (column.imageProperties.width != 0 && column.imageProperties.height != 0)
                            {
                                imageSize = new Size(column.imageProperties.width, column.imageProperties.height);
                            }
                            else if (bitmap != null)
                            {
                                imageSize = new Size(bitmap.Width, bitmap.Height);
                            }

                            if (bitmap != null)
                                PrintImage((column.textAlignment == TextAlignment.Center) ? (pageWidth - imageSize.Width) / 2 : (int)x, (int)y, imageSize, bitmap, g);
                            if (imageSize.Height > maxHeight)
                            {
                                maxHeight = imageSize.Height;
                            }
                        }
                        x += column.columnWidth + columnSpacing;

                    }
                }

                y += maxHeight;
            }

        }

        /// <summary>
        /// Draws the text inside a rectangle of the column width and the measured height. Center
        /// sets both horizontal and vertical centering, Right sets both to Far, and Left keeps the
        /// default near alignment.
        /// </summary>
        private static void PrintText(string text, float x, float y, Font stringFont, Graphics g, float columnWidth, float textHeight, TextAlignment textAlignment = TextAlignment.Left)
        {
            StringFormat stringFormat = new StringFormat();

            if (textAlignment == TextAlignment.Center)
            {
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
            }
            else if (textAlignment == TextAlignment.Right)
            {
                stringFormat.Alignment = StringAlignment.Far;
                stringFormat.LineAlignment = StringAlignment.Far;
            }

            Rectangle drawRect = new Rectangle((int)x, (int)y, (int)columnWidth, (int)textHeight);

            g.DrawString(text, stringFont, Brushes.Black, drawRect, stringFormat);
        }

        private static void PrintImage(int x, int y, Size imageSize, Bitmap bitmap, Graphics g)
        {
            g.DrawImage(bitmap, new Rectangle(x, y, imageSize.Width, imageSize.Height));
        }

        /// <summary>
        /// Draws a horizontal line at y across the page width, inset by the row's left and right
        /// margins. The pen width comes from `borderWidth` and defaults to 1 pixel.
        /// </summary>
        private static void PrintSeparator(float length, Font stringFont, float y, Graphics g, Row row)
        {
            Pen penDashed = new Pen(Color.Black, row != null && row.properties != null && row.properties.borderWidth > 0 ? row.properties.borderWidth : 1);
            if (row.properties != null)
            {
                // The row's text alignment value is cast directly to a `PenAlignment`, so the two
                // enums are relied on to share numeric values.
                penDashed.Alignment = (PenAlignment)row.properties.textAlignment;
                penDashed.DashStyle = row.properties.borderType;
            }

            g.DrawLine(penDashed, row.properties != null && row.properties.marginLeft > 0 ? row.properties.marginLeft : 0, y, length - (row.properties != null && row.properties.marginRight > 0 ? row.properties.marginRight : 0), y);
        }


        /// <summary>
        /// A width of zero measures the text as a single unwrapped line. Any other width wraps the
        /// text within that many pixels.
        /// </summary>
        private static SizeF GetTextPixelSize(string text, Font stringFont, Graphics g, int width = 0)
        {
            SizeF textSize;
            if (width != 0)
            {
                textSize = g.MeasureString(text, stringFont, width);
            }
            else
            {
                textSize = g.MeasureString(text, stringFont);
            }
            return textSize;
        }

        /// <summary>
        /// Lists the names of all printers installed on this machine, as the system reports them.
        /// </summary>
        public static List<string> GetPrinterNames()
        {
            var printerNames = new List<string>();
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                printerNames.Add(printer);
            }
            return printerNames;
        }

        /// <summary>
        /// Treats the printer as busy whenever its local queue holds any job at all, whatever that
        /// job's state.
        /// </summary>
        public static bool IsPrinterBusy(string printerName)
        {
            using (var server = new LocalPrintServer())
            using (var queue = server.GetPrintQueue(printerName))
            {
                var jobCollection = queue.GetPrintJobInfoCollection();

                if (jobCollection.Count() > 0)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
