/*
 * Drives compose-from-log against the six-contact log from Logs.Create. The preview shows which
 * contacts each selection box picks and in what order, and the saved card files and database rows
 * show what composing and updating do. Start loads a configuration whose bureau list is 223, 339
 * and 462 and whose members-only list is 339 and 462, so the DXCC filters have known inputs. Each
 * preview clears the earlier selections first, so the boxes checked in one call never leak into
 * the next.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;
using SeldeVel;
using Xunit;

namespace QSL_Printer.Tests
{
    public class LogTests
    {
        private static QSL_Printer_Form Start(out string theLog)
        {
            Gui.FreshConfiguration(c =>
            {
                c.SetParameter("QSL", "QSL_Bureau_DXCC_Codes", "223,339,462,");
                c.SetParameter("QSL", "QSL_BureauMembersOnly_DXCC_Codes", "339,462,");
            });
            theLog = Logs.Create(Gui.NewFolder());
            return Gui.Start();
        }

        /// <summary>
        /// The calls the preview lists, in order, and its count line.
        /// </summary>
        private static string Preview(QSL_Printer_Form theForm, string theLog, params string[] theBoxes)
        {
            Gui.Click(theForm, "B_ClearSelections");
            Gui.Check(theForm, "CK_PreviewSelections");
            Gui.Check(theForm, theBoxes);
            Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), theLog);
            string[] theLines = Gui.Text(theForm, "T_Display").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Each display line is cut to its first word, the callsign, except the count line,
            // which is kept whole. So one contact line plus "Selected 1 Items" becomes that call
            // followed by the count line.
            return string.Join(" ", theLines.Select(l => l.Split(' ')[0] == "Selected" ? l : l.Split(' ')[0]));
        }

        [Fact]
        public void UseLogPreviewListsTheContactsTheStatusAndDateBoxesSelect()
        {
            Gui.Run(() =>
            {
                string theLog;
                var theForm = Start(out theLog);
                // Received Y with sent N holds for contacts 1, 2, 5 and 6, and only contact 4 has
                // sent Q.
                Assert.Equal("W1AW G3XYZ ZS6XX JA2XYZ Selected 4 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent"));
                Assert.Equal("KH6ABC Selected 1 Items", Preview(theForm, theLog, "CK_PrintQueued"));
                Gui.Click(theForm, "B_ClearSelections");
                // The range takes contacts 2 and 3. Contact 5 is timed later on the To day and is
                // left out, and contact 1 falls before the From day.
                Gui.Control<DateTimePicker>(theForm, "DT_FromDateTime").Value = new DateTime(2026, 11, 5);
                Gui.Control<DateTimePicker>(theForm, "DT_ToDateTime").Value = new DateTime(2026, 11, 20);
                Gui.Check(theForm, "CK_PreviewSelections");
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), theLog);
                Assert.Contains("Selected 2 Items", Gui.Text(theForm, "T_Display"));
                Assert.Contains("G3XYZ", Gui.Text(theForm, "T_Display"));
                Assert.Contains("JA1ABC", Gui.Text(theForm, "T_Display"));
                CultureInfo theCulture = Thread.CurrentThread.CurrentCulture;
                // Composing again under another culture must select the same two contacts, so the
                // date filter does not depend on the culture's date format.
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-GB");
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), theLog);
                Thread.CurrentThread.CurrentCulture = theCulture;
                Assert.Contains("Selected 2 Items", Gui.Text(theForm, "T_Display"));
                // The folder of the opened log is remembered as the starting folder for the next
                // dialog.
                Assert.Equal(Path.GetDirectoryName(theLog), Globals.ConfigFile.GetParameter("LogDatabase", "InitialDirectory"));
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void TheDxccBoxesFilterWithTheCodeListsAndTheSortBoxesOrder()
        {
            Gui.Run(() =>
            {
                string theLog;
                var theForm = Start(out theLog);
                // With received-not-sent the candidates are 1 (291), 2 (223), 5 (462) and 6 (339).
                // USA-only keeps 1 and non-USA keeps the rest. Members-only (339, 462) keeps 5 and
                // 6, non-members-only keeps 1 and 2, and outside the bureau list only 1 remains.
                Assert.Equal("W1AW Selected 1 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent", "CK_USA_Only"));
                Assert.Equal("G3XYZ ZS6XX JA2XYZ Selected 3 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent", "CK_NON_USA"));
                Assert.Equal("ZS6XX JA2XYZ Selected 2 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent", "CK_QSL_BureauMembersOnly"));
                Assert.Equal("W1AW G3XYZ Selected 2 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent", "CK_NON_QSL_BureauMembersOnly"));
                Assert.Equal("W1AW Selected 1 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent", "CK_NON_QSL_Bureau"));
                // Contact 5 is the only one with a manager call in COL_USER_DEFINED_7, and this
                // box selects it without any status box.
                Assert.Equal("ZS6XX Selected 1 Items", Preview(theForm, theLog, "CK_With_QSL_ManagerCallsign"));
                // Sorting by code gives ascending order: 223, 291, 339, 462.
                Assert.Equal("G3XYZ W1AW JA2XYZ ZS6XX Selected 4 Items", Preview(theForm, theLog, "CK_RcvdAndNotSent", "CK_SortBy_DXCC_CountryCode"));
                // With no status box checked, all six are selected, newest COL_TIME_ON first.
                Assert.Equal("JA2XYZ ZS6XX JA1ABC G3XYZ W1AW KH6ABC Selected 6 Items", Preview(theForm, theLog, "CK_SortMostRecentFirst"));
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void UseLogComposesEachContactUpToTheBatchSizeAndUpdateLogMarksThoseComposed()
        {
            Gui.Run(() =>
            {
                string theLog;
                var theForm = Start(out theLog);
                string theFolder = Gui.NewFolder();
                string theCard = Path.Combine(theFolder, "Card[QSL].vsd");
                File.Copy(Path.Combine(Gui.DataDirectory, "Card[QSL].vsd"), theCard);
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_OpenQSL"), theCard);
                // The template is opened and then the log dialog is cancelled, which leaves no log
                // filename for UpdateLog to use.
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), new string[] { null });
                Gui.Click(theForm, "B_UpdateLog");
                Assert.Contains("Error: NO Filename for Log Database", Gui.Status(theForm));

                // The card's date and time do not follow the culture.
                CultureInfo theCulture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
                Gui.Check(theForm, "CK_RcvdAndNotSent");
                // A batch of 2 composes only contacts 1 and 2, leaving 5 and 6 out. The new batch
                // size is also written to the configuration.
                Gui.Control<NumericUpDown>(theForm, "TW_BatchSize").Value = 2;
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), theLog);
                Assert.Equal("2", Globals.ConfigFile.GetParameter("QSL", "BatchSize"));

                string theSaved = Path.Combine(theFolder, "batch.vsd");
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_SaveFront"), theSaved);
                string theText = File.ReadAllText(theSaved);
                // Each composed card is a page named after the call and its place in the batch.
                Assert.Contains("Page=W1AW-1", theText);
                Assert.Contains("Page=G3XYZ-2", theText);
                Assert.DoesNotContain("ZS6XX", theText);
                // The card shows the frequency in MHz with four decimals (14074000 gives 14.0740),
                // the band in lower case and the time as hours and minutes followed by z.
                Assert.Contains("Date 2026-11-01 Time 1432z MHz 14.0740 MHz Band 20m Mode SSB RST 59", theText);
                // PSE in the message marks the PSE box on the back with an X.
                Assert.Contains("PSE X TNX  QSL", SaveBack(theForm, theFolder));

                Gui.Click(theForm, "B_UpdateLog");
                Assert.Contains("Error: None", Gui.Status(theForm));
                // UpdateLog marks only the composed contacts, setting sent Y, via D and today's
                // UTC date. Contacts 3 to 6 keep their sent value and a null via and date, which
                // Query prints as empty.
                string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
                Assert.Equal(string.Format("1,Y,D,{0};2,Y,D,{0};3,Y,,;4,Q,,;5,N,,;6,N,,;", today),
                    Db.Query(theLog, "SELECT COL_PRIMARY_KEY, COL_QSL_SENT, COL_QSL_SENT_VIA, substr(CAST(COL_QSLSDATE AS TEXT),1,10) FROM TABLE_HRD_CONTACTS_V01 ORDER BY 1"));
                Thread.CurrentThread.CurrentCulture = theCulture;
                Gui.Stop(theForm);
            });
        }

        private static string SaveBack(QSL_Printer_Form theForm, string theFolder)
        {
            string theBack = Path.Combine(theFolder, "back.vsd");
            Gui.WithFileDialogs(() => Gui.Click(theForm, "B_SaveBack"), theBack);
            return File.ReadAllText(theBack);
        }

        [Fact]
        public void UseLogWithoutATemplateOrWithTheDialogCancelledReportsTheMistake()
        {
            Gui.Run(() =>
            {
                string theLog;
                var theForm = Start(out theLog);
                // Without an opened template, and with preview off, composing is refused.
                Gui.Click(theForm, "B_ComposeFromLog");
                Assert.Contains("VISIO Template Not Opened", Gui.Status(theForm));
                // Preview needs no template, so the click reaches the log dialog. Cancelling that
                // dialog reports the file as not found.
                Gui.Check(theForm, "CK_PreviewSelections");
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), new string[] { null });
                Assert.Contains("FileNotFound", Gui.Status(theForm));
                // A database without the contacts table is accepted by compose, but UpdateLog then
                // finds no table in the DataSet.
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), Db.Create(Path.Combine(Gui.NewFolder(), "other.mdb"), "CREATE TABLE T (A TEXT)"));
                Gui.Click(theForm, "B_UpdateLog");
                Assert.Contains("NO Table in DataSet for Log Database", Gui.Status(theForm));
                Gui.Stop(theForm);
            });
        }
    }
}
