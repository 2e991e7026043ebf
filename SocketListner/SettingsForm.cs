/*
 * Loads the saved connection and printer settings into the form's controls, checks and writes them
 * back as JSON, and can send a fixed sample receipt to the printing service. The constructor
 * builds the controls and then calls Populate, which reads SettingsUtil.GetSettings and binds the
 * printer grid's BindingSource to a list of PrinterSettings. The grid's context menu adds and
 * removes entries through that BindingSource, so Save finds the edited list in printerDS.List and
 * stores it together with the text box and check box values. The test-page button builds a
 * PrintingModel in CreateMockedObject and hands it to PrintingService.SendToPrinter.
 */
using SocketListner.Core.Models;
using SocketListner.Core.Services;
using SocketListner.Core.Util;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SocketListner
{
    public partial class SettingsForm : Form
    {
        private Settings settings;

        public SettingsForm()
        {
            // InitializeComponent has to run before Populate, because Populate uses printerGV's
            // columns and printerDS, which are created there.
            InitializeComponent();
            Populate();
            settings = new Settings();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // An empty address or port makes Save return with no message and leaves the form open;
            // the checks below show a message box before they return.
            if(address.Text.Length == 0 || port.Text.Length == 0)
            {
                return;
            }

            Uri uriResult;
            bool result = Uri.TryCreate(address.Text, UriKind.Absolute, out uriResult)
                && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

            if (!result)
            {
                MessageBox.Show("The server address is not well formatted", "Invalid server address!");
                return;
            }

            int portNumber;
            // Only int.TryParse is applied, so any text it accepts as an Int32 is stored as the
            // port, with no range check made here.
            if (!int.TryParse(port.Text, out portNumber))
            {
                MessageBox.Show("The port is not a valid number", "Invalid port!");
                return;
            }

            // Starting from the saved settings keeps any Settings properties this form does not
            // set; a new Settings is used only when nothing has been saved yet.
            var settings = SettingsUtil.GetSettings() ?? new Settings();
            settings.Address = address.Text;
            settings.Port = portNumber;
            settings.Path = path.Text;
            settings.AutomaticProcessing = processingCB.Checked;
            settings.PrintingPath = printingPath.Text;
            // The cast depends on printerDS being bound to the List<PrinterSettings> set up in
            // Populate; rows added or deleted through the grid's context menu are already in that
            // list.
            settings.PrinterSettings = (List<PrinterSettings>)printerDS.List;
            settings.EscPosPrinting = escPosCB.Checked;

            // The settings are serialized here with Newtonsoft.Json, so SaveSettings receives JSON
            // text, and the form is then disposed, which closes it.
            SettingsUtil.SaveSettings(Newtonsoft.Json.JsonConvert.SerializeObject(settings));
            this.Dispose();
        }

        /// <summary>
        /// Fills the PrinterName combo column from PrintingService.GetPrinterNames before any rows
        /// are bound, so saved printer names have items to match.
        /// </summary>
        public void Populate()
        {
            ((DataGridViewComboBoxColumn) printerGV.Columns["PrinterColumn"]).DataSource = PrintingService.GetPrinterNames();
            var savedSettings = SettingsUtil.GetSettings();

            // When nothing has been saved, the text boxes stay empty and the grid gets an empty
            // list, so AddNew and the cast in Save still have a list to work with.
            if (savedSettings != null)
            {
                address.Text = savedSettings.Address;
                port.Text = savedSettings.Port.ToString();
                path.Text = savedSettings.Path;
                printingPath.Text = savedSettings.PrintingPath;
                processingCB.Checked = savedSettings.AutomaticProcessing;
                escPosCB.Checked = savedSettings.EscPosPrinting;
                // A null PrinterSettings in the saved data is replaced by an empty list.
                printerDS.DataSource = savedSettings.PrinterSettings != null ? savedSettings.PrinterSettings : new List<PrinterSettings>();
            }
            else
                printerDS.DataSource = new List<PrinterSettings>();
        }

        /// <summary>
        /// Runs on the saved settings, not on unsaved edits in the form: if no settings are saved
        /// or the saved list has no printer entries, the click does nothing and shows no message.
        /// </summary>
        private void printTestPageButton_Click(object sender, EventArgs e)
        {
            var settings = SettingsUtil.GetSettings();

            if(settings != null && settings.PrinterSettings != null && settings.PrinterSettings.Count > 0)
            {
                PrintingService.SendToPrinter(CreateMockedObject());
            }
        }

        /// <summary>
        /// Builds a sample receipt with header, body and footer sections made of rows of columns;
        /// the rows that are placed in a section are added in the block at its end.
        /// </summary>
        private PrintingModel CreateMockedObject()
        {
            // The page properties here are passed as fixed literals and are used as they stand.
            PageProperties properties = new PageProperties(384, 12, 24, 32, true);
            PrintingModel result = new PrintingModel() { pageProperties= properties };
            
            Row row1 = new Row() { rowType = RowType.Decorative };
            Column column1 = new Column(ColumnType.Text, "aaaa aaaaaaaaaaa", 30, TextAlignment.Left);
            column1.columnStringWidth = 10;
            Column column2 = new Column(ColumnType.Text, "bbbb bbbbbbbbbb", 30, TextAlignment.Center);
            column2.columnStringWidth = 22;
            Column column3 = new Column(ColumnType.Text, "cccc cccccccccc", 30, TextAlignment.Left);
            column3.columnStringWidth = 10;

            row1.columns.Add(column1);
            row1.columns.Add(column2);
            row1.columns.Add(column3);

            Row row2 = new Row();
            Column column4 = new Column();
            column4.columnType = ColumnType.QR;
            column4.imageProperties = new ImageProperties(@"C:\test\qrCode.png", 200, 200);
            column4.columnWidth = 200;
            column4.fontSize = 24;

            Column column5 = new Column() { columnType = ColumnType.Text, text = "" };
            column5.columnWidth = 60;
            column5.fontSize = 24;
            row2.columns.Add(column5);
            row2.columns.Add(column4);
            row2.columns.Add(column5);

            Row row3 = new Row();
            row3.rowType = RowType.Decorative;
            Column column6 = new Column(ColumnType.Text, "", 30, TextAlignment.Left);
            column6.columnWidth = 10;
            column6.columnStringWidth = 1;
            // The text of this column is longer than its columnStringWidth of 28, so this row
            // tests how long text is laid out in a narrow column.
            Column column7 = new Column(ColumnType.Text, "**This is a long Long Restaurant Test Name and it will be wrapped**", 30, TextAlignment.Center);
            column7.columnWidth = 360;
            column7.columnStringWidth = 28;
            Column column8 = new Column(ColumnType.Text, "", 30, TextAlignment.Left);
            column8.columnWidth = 10;
            column8.columnStringWidth = 1;
            row3.columns.Add(column6);
            row3.columns.Add(column7);
            row3.columns.Add(column8);

            Row row4 = new Row();
            column6 = new Column(ColumnType.Text, "", 30, TextAlignment.Left);
            column6.columnWidth = 10;
            column6.columnStringWidth = 1;
            column7 = new Column(ColumnType.Text, "**Cafe Restaurant**", 30, TextAlignment.Center);
            column7.columnStringWidth = 28;
            column7.columnWidth = 360;
            column8 = new Column(ColumnType.Text, "", 30, TextAlignment.Left);
            column8.columnWidth = 10;
            column8.columnStringWidth = 1;
            row4.columns.Add(column6);
            row4.columns.Add(column7);


            // Most rows used on the receipt have column widths that add up to 380; for example 120
            // + 140 + 120 in row6, 10 + 360 + 10 in row3 and 300 + 80 in row14.
            Row row5 = new Row() { rowType = RowType.PaddingRight };
            column1 = new Column(ColumnType.Text, "Waiter:", 24, TextAlignment.Left);
            column1.columnStringWidth = 16;
            column1.columnWidth = 90;
            column2 = new Column(ColumnType.Text, "**Waiter Test**", 24, TextAlignment.Left);
            column2.columnStringWidth = 16;
            column2.columnWidth = 210;
            row5.columns.Add(column1);
            row5.columns.Add(column2);

            Row row6 = new Row() { rowType = RowType.PaddingRight };
            column1 = new Column(ColumnType.Text, "TBL 50/2", 24, TextAlignment.Left);
            column1.columnStringWidth = 28;
            column1.columnWidth = 120;
            column2 = new Column(ColumnType.Text, "", 24, TextAlignment.Left);
            column2.columnWidth = 140;
            column2.columnStringWidth = 1;
            column3 = new Column(ColumnType.Text, "", 24, TextAlignment.Left);
            column3.columnWidth = 120;
            column3.columnStringWidth = 1;
            row6.columns.Add(column1);
            row6.columns.Add(column2);
            row6.columns.Add(column3);

            Row row7 = new Row() { rowType = RowType.PaddingRight };
            column1 = new Column(ColumnType.Text, "", 24, TextAlignment.Left);
            column1.columnWidth = 100;
            column1.columnStringWidth = 1;
            column2 = new Column(ColumnType.Text, "CHK 1793", 24, TextAlignment.Left);
            column2.columnStringWidth = 28;
            column2.columnWidth = 180;
            column3 = new Column(ColumnType.Text, "", 24, TextAlignment.Left);
            column3.columnWidth = 100;
            column3.columnStringWidth = 1;
            row7.columns.Add(column1);
            row7.columns.Add(column2);
            row7.columns.Add(column3);

            Row row8 = new Row();
            column1 = new Column(ColumnType.Text, "", 24, TextAlignment.Left);
            column1.columnWidth = 60;
            column1.columnStringWidth = 1;
            // DateTime.Now.ToString() uses the current culture, so the length of this text depends
            // on the machine's culture settings.
            column2 = new Column(ColumnType.Text, DateTime.Now.ToString(), 22, TextAlignment.Left);
            column2.columnStringWidth = 30;
            column2.columnWidth = 320;
            row8.columns.Add(column1);
            row8.columns.Add(column2);

            Row row9 = new Row();
            column1 = new Column(ColumnType.Text, "Article test 1", 24, TextAlignment.Left);
            column1.columnWidth = 160;
            column1.columnStringWidth = 18;
            column2 = new Column(ColumnType.Text, "100", 24, TextAlignment.Right);
            column2.columnWidth = 60;
            column2.columnStringWidth = 3;
            column3 = new Column(ColumnType.Text, "100", 24, TextAlignment.Right);
            column3.columnWidth = 60;
            column3.columnStringWidth = 3;
            column4 = new Column(ColumnType.Text, "10000", 24, TextAlignment.Right);
            column4.columnStringWidth = 5;
            column4.columnWidth = 80;
            row9.columns.Add(column1);
            row9.columns.Add(column2);
            row9.columns.Add(column3);
            row9.columns.Add(column4);

            Row row10 = new Row();
            column1 = new Column(ColumnType.Text, "Article test 2", 24, TextAlignment.Left);
            column1.columnWidth = 160;
            column1.columnStringWidth = 18;
            column2 = new Column(ColumnType.Text, "50", 24, TextAlignment.Right);
            column2.columnWidth = 60;
            column2.columnStringWidth = 3;
            column3 = new Column(ColumnType.Text, "250", 24, TextAlignment.Right);
            column3.columnWidth = 60;
            column3.columnStringWidth = 3;
            column4 = new Column(ColumnType.Text, "25000", 24, TextAlignment.Right);
            column4.columnStringWidth = 5;
            column4.columnWidth = 80;
            row10.columns.Add(column1);
            row10.columns.Add(column2);
            row10.columns.Add(column3);
            row10.columns.Add(column4);

            //Footer

            //Dotted line
            Row row11 = new Row();
            row11.rowType = RowType.PaddingRight;
            Column column19 = new Column(ColumnType.Text, "Test 1:", 24, TextAlignment.Left);
            column19.columnWidth = 120;
            column19.columnStringWidth = 8;
            Column column20 = new Column(ColumnType.Text, "-----------------", 24, TextAlignment.Left);
            column20.columnStringWidth = 23;
            column20.columnWidth = 260;
            row11.columns.Add(column19);
            row11.columns.Add(column20);

            Row row12 = new Row();
            row12.rowType = RowType.PaddingRight;
            Column column29 = new Column(ColumnType.Text, "Test 2:", 24, TextAlignment.Left);
            column29.columnStringWidth = 8;
            column29.columnWidth = 120;
            row12.columns.Add(column29);
            // row12 reuses the column20 object from row11, so the two rows share one dash column
            // and a change to it shows in both.
            row12.columns.Add(column20);

            Row row13 = new Row();
            row13.rowType = RowType.PaddingRight;
            Column column30 = new Column(ColumnType.Text, "PLS: DO NOT SIGN IF YOU PAY CASH", 24, TextAlignment.Left);
            column30.columnWidth = 380;
            column30.columnStringWidth = 32;
            row13.columns.Add(column30);

            Row row14 = new Row();
            Column column21 = new Column(ColumnType.Text, "Total:", 24, TextAlignment.Left);
            column21.columnWidth = 300;
            column21.columnStringWidth = 6;
            Column column22 = new Column(ColumnType.Text, "35200", 24, TextAlignment.Right);
            column22.columnWidth = 80;
            column22.columnStringWidth = 25;
            row14.columns.Add(column21);
            row14.columns.Add(column22);

            // row15 has no columns and is typed NotCuttable; the same instance is placed once in
            // the header and twice in the body.
            Row row15 = new Row() { rowType = RowType.NotCuttable };
            Row row16 = new Row();
            // row16 holds a single empty column, and the same row instance is placed twice in the
            // footer between the other rows.
            Column column23 = new Column(ColumnType.Text, "", 100, TextAlignment.Left);
            row16.columns.Add(column23);

            // Section order: the header gets rows 3, 4, 5 and 15, the body rows 6, 7, 8, 15, 9,
            // 10, 14 and 15, and the footer rows 11, 16, 12, 16 and 13.
            result.header.rows.Add(row3);
            result.header.rows.Add(row4);
            result.header.rows.Add(row5);
            result.header.rows.Add(row15);
            result.body.rows.Add(row6);
            result.body.rows.Add(row7);
            result.body.rows.Add(row8);
            result.body.rows.Add(row15);
            result.body.rows.Add(row9);
            result.body.rows.Add(row10);
            result.body.rows.Add(row14);
            result.body.rows.Add(row15);
            result.footer.rows.Add(row11);
            result.footer.rows.Add(row16);
            result.footer.rows.Add(row12);
            result.footer.rows.Add(row16);
            result.footer.rows.Add(row13);

            return result;
        }

        private void addRow_Click(object sender, EventArgs e)
        {
            // AddNew appends a new item to the bound list, which the designer allows by setting
            // AllowNew on printerDS; the grid shows it as a new row.
            printerDS.AddNew();
        }

        private void deleteRow_Click(object sender, EventArgs e)
        {
            // Current is null when the list is empty, and BindingSource.RemoveCurrent throws if
            // there is no current item, so the check lets Delete on an empty grid do nothing.
            if (printerDS.Current != null)
                printerDS.RemoveCurrent();
        }
    }
}
