/*
 * Each test saves settings through TestSettings, opens a SettingsForm and pumps its messages with
 * Application.DoEvents. It then finds controls by name anywhere in the form and checks either what
 * the window shows or what settings.json holds after a click.
 */
using SocketListner.Core.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SocketListner.Tests
{
    /// <summary>
    /// Drives the real Settings window under Xvfb: sets its fields and clicks its buttons and menu items.
    /// </summary>
    public class SettingsFormTests
    {
        /// <summary>
        /// The same file SettingsUtil reads and writes.
        /// </summary>
        private static readonly string settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");

        private static SettingsForm Open()
        {
            var form = new SettingsForm();
            form.Show();
            // Show raises Load, and DoEvents handles the messages it queued, so the fields are
            // filled before a test reads them.
            Application.DoEvents();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches child controls at every depth and takes the first match. It throws when no
            // control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void ClickMenu(Form form, string name)
        {
            // The grid's menu items are reached by item name through its ContextMenuStrip, and a
            // click is followed by DoEvents like any other event.
            Find<DataGridView>(form, "printerGV").ContextMenuStrip.Items[name].PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void Opens_FilledFromTheSavedSettings_OfferingTheCupsPrinters()
        {
            var settings = TestSettings.Save(s => s.EscPosPrinting = true);
            using (var form = Open())
            {
                Assert.Equal("http://127.0.0.1", Find<TextBox>(form, "address").Text);
                Assert.Equal(settings.PrintingPath, Find<TextBox>(form, "printingPath").Text);
                Assert.True(Find<CheckBox>(form, "escPosCB").Checked);
                var grid = Find<DataGridView>(form, "printerGV");
                Assert.Equal("token-1", grid.Rows[0].Cells["tokenDataGridViewTextBoxColumn"].Value);
                // The printer column's choices are the CUPS printer names, so Receipt must be
                // among them.
                Assert.Contains("Receipt", (List<string>)((DataGridViewComboBoxColumn)grid.Columns["PrinterColumn"]).DataSource);
            }
        }

        [Fact]
        public void Save_WithAnEmptyAddressSavesNothing_WithGoodFieldsSavesThemAndCloses()
        {
            TestSettings.Save();
            var saved = File.ReadAllText(settingsFile);
            var form = Open();
            // With an empty address, Save must leave settings.json unchanged byte for byte and
            // keep the form open.
            Find<TextBox>(form, "address").Text = "";
            Find<Button>(form, "saveButton").PerformClick();
            Assert.Equal(saved, File.ReadAllText(settingsFile));
            Assert.False(form.IsDisposed);

            Find<TextBox>(form, "address").Text = "https://payments.example";
            Find<TextBox>(form, "port").Text = "8443";
            Find<CheckBox>(form, "processingCB").Checked = true;
            Find<Button>(form, "saveButton").PerformClick();
            // A valid Save disposes the form. The saved file then holds the new fields and keeps
            // the existing printer row with its token.
            Assert.True(form.IsDisposed);
            var settings = SettingsUtil.GetSettings();
            Assert.Equal("https://payments.example", settings.Address);
            Assert.Equal(8443, settings.Port);
            Assert.True(settings.AutomaticProcessing);
            Assert.Equal("token-1", settings.PrinterSettings[0].Token);
        }

        [Fact]
        public void NewItemAndDelete_ChangeTheRowsThatSaveStores()
        {
            TestSettings.Save();
            var form = Open();
            // addRow adds a second row to the one TestSettings saved. Because each Save closes the
            // form, a new one is opened before both rows are deleted.
            ClickMenu(form, "addRow");
            Find<Button>(form, "saveButton").PerformClick();
            Assert.Equal(2, SettingsUtil.GetSettings().PrinterSettings.Count);

            form = Open();
            ClickMenu(form, "deleteRow");
            ClickMenu(form, "deleteRow");
            Find<Button>(form, "saveButton").PerformClick();
            Assert.Empty(SettingsUtil.GetSettings().PrinterSettings);
        }

        [Fact]
        public void PrintTestPage_WithEscPos_PrintsTheSampleReceipt()
        {
            // The sample receipt's deviceID is 0.
            TestSettings.Save(s => { s.EscPosPrinting = true; s.PrinterSettings[0].DeviceID = 0; });
            // The printer file is deleted so that the assertions below can only match what the
            // test-page button printed.
            File.Delete(TestSettings.PrinterFile());
            using (var form = Open())
            {
                // The sample receipt contains "Cafe Restaurant", unlike Receipt(), so the text
                // shows which receipt was printed.
                Find<Button>(form, "printTestPageButton").PerformClick();
            }
            var printed = PrintingServiceTests.PrintedText();
            Assert.Contains("Cafe Restaurant", printed);
            Assert.Contains("Total:", printed);
        }
    }
}
