/*
 * Drives the main window through its QSL and envelope workflow with Visio documents: opening
 * templates, composing filled pages, saving, printing, closing and quitting Visio. Every test
 * copies the templates into a new folder and opens them through the buttons, with
 * Gui.WithFileDialogs supplying the file paths. Printing is captured by redirecting Console
 * output. The last test covers composing and printing before any template is open.
 */
using System;
using System.IO;
using DRADAVAN;
using SeldeVel;
using Xunit;
using Visio = Microsoft.Office.Interop.Visio;

namespace QSL_Printer.Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// Works on a copy in the test's own folder; File.Copy throws if the target already exists,
        /// so each call needs a fresh folder.
        /// </summary>
        private static string Template(string theFolder, string theName)
        {
            string theFile = Path.Combine(theFolder, theName);
            File.Copy(Path.Combine(Gui.DataDirectory, theName), theFile);
            return theFile;
        }

        /// <summary>
        /// The window with the QSL and envelope templates opened through their buttons.
        /// </summary>
        private static QSL_Printer_Form Opened(out string theFolder)
        {
            // The configuration is reset first, so the TemplateDirectory values checked later can
            // only come from these opens.
            Gui.FreshConfiguration();
            theFolder = Gui.NewFolder();
            string theCard = Template(theFolder, "Card[QSL].vsd");
            string theLetter = Template(theFolder, "Letter[ENV].vsd");
            var theForm = Gui.Start();
            // The QSL template is opened first and the envelope second, each click getting its
            // copied file as the dialog's answer.
            Gui.WithFileDialogs(() => Gui.Click(theForm, "B_OpenQSL"), theCard);
            Gui.WithFileDialogs(() => Gui.Click(theForm, "B_OpenEnvelope"), theLetter);
            return theForm;
        }

        private static void Compose(QSL_Printer_Form theForm, string theCall, string theDate, string theAddress)
        {
            // The form is cleared first so that fields from an earlier compose do not carry into
            // this page.
            Gui.Click(theForm, "B_ClearForm");
            Gui.Type(theForm, "T_Call", theCall);
            Gui.Type(theForm, "T_Date", theDate);
            Gui.Type(theForm, "T_Band", "20m");
            Gui.Type(theForm, "T_Address", theAddress);
            Gui.Click(theForm, "B_Compose");
        }

        [Fact]
        public void OpenQslSplitsTheTemplateAppliesTheKeywordsAndRemembersTheFolder()
        {
            Gui.Run(() =>
            {
                string theFolder;
                var theForm = Opened(out theFolder);
                var theFront = (Visio.Document)Gui.Field(theForm, "m_QSL_FrontDocument");
                var theBack = (Visio.Document)Gui.Field(theForm, "m_QSL_BackDocument");
                Assert.Equal("QSL Front: Card[QSL].vsd", Gui.Text(theForm, "L_QSL_Front_Filename"));
                Assert.StartsWith("Envelope: ", Gui.Text(theForm, "L_Envelope_Filename"));
                // Opening the card splits it into two documents: a one-page front named Front and
                // a back whose first page is Back.
                Assert.Equal(1, theFront.Pages.Count);
                Assert.Equal("Front", theFront.Pages[1].Name);
                Assert.Equal("Back", theBack.Pages[1].Name);
                // Angle=-90 Horizontal=0.25 from the keywords: moved right, then turned together.
                Assert.Equal(-90, theFront.Pages[1].Shapes[1].Angle);
                // After the move and turn the first shape must sit at PinX 2.25 and PinY 2.0,
                // compared to six decimal places.
                Assert.Equal(2.25, theFront.Pages[1].Shapes[1].PinX, 6);
                Assert.Equal(2.0, theFront.Pages[1].Shapes[1].PinY, 6);
                // Both sections record the folder the templates came from, for use by later open
                // dialogs.
                Assert.Equal(theFolder, Globals.ConfigFile.GetParameter("QSL", "TemplateDirectory"));
                Assert.Equal(theFolder, Globals.ConfigFile.GetParameter("Envelope", "TemplateDirectory"));
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void ComposeAddsAFilledPageToEveryOpenDocumentAndSaveWritesThem()
        {
            Gui.Run(() =>
            {
                string theFolder;
                var theForm = Opened(out theFolder);
                Compose(theForm, "W1AW", "2026-12-01", "225 Main St");
                Compose(theForm, "G3XYZ", "2026-12-02", "12 High Street");
                // Both composes must leave the status reporting no error.
                Assert.Contains("Error: None", Gui.Status(theForm));

                string theFront = Path.Combine(theFolder, "front.vsd");
                string theBack = Path.Combine(theFolder, "back.vsd");
                string theEnvelope = Path.Combine(theFolder, "envelope.vsd");
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_SaveFront"), theFront);
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_SaveBack"), theBack);
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_SaveEnvelope"), theEnvelope);

                string theText = File.ReadAllText(theFront);
                // Composed pages are named after the call plus a running count, so W1AW gets page
                // W1AW-1 and G3XYZ, composed second, gets G3XYZ-2.
                Assert.Contains("Page=W1AW-1", theText);
                Assert.Contains("To Radio W1AW", theText);
                Assert.Contains("Page=G3XYZ-2", theText);
                Assert.Contains("Date 2026-12-02 Time  MHz  Band 20m", theText);
                // The template's own page stays in the document with its <:C:> placeholder
                // unfilled.
                Assert.Contains("To Radio <:C:>", theText);
                Assert.Contains("Page=G3XYZ-2", File.ReadAllText(theBack));
                Assert.Contains("PSE  TNX  QSL", File.ReadAllText(theBack));
                Assert.Contains("}12 High Street", File.ReadAllText(theEnvelope));

                var theReopened = new Visio.Application().Documents.Open(theFront);
                // Three pages means the template page plus one page for each compose, and the
                // rotation survives the save and reopen.
                Assert.Equal(3, theReopened.Pages.Count);
                Assert.Equal(-90, theReopened.Pages[3].Shapes[1].Angle);
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void PrintSendsTheComposedPagesToThePrinterAndCloseAndQuitEndTheDocuments()
        {
            Gui.Run(() =>
            {
                string theFolder;
                var theForm = Opened(out theFolder);
                Compose(theForm, "W1AW", "2026-12-01", "225 Main St");
                TextWriter theConsole = Console.Out;
                StringWriter thePrinter = new StringWriter();
                // Printing writes to the console, so Console.Out is redirected to collect it, and
                // the finally block restores it even if a click throws.
                Console.SetOut(thePrinter);
                try
                {
                    Gui.Click(theForm, "B_PrintFront");
                    Gui.Click(theForm, "B_PrintBack");
                    Gui.Click(theForm, "B_PrintEnvelope");
                }
                finally { Console.SetOut(theConsole); }
                string thePrinted = thePrinter.ToString();
                Assert.Contains("PRINT Card[QSL].vsd page 2: W1AW-1", thePrinted);
                // Carriage returns are removed so the check holds on either line ending; the back
                // page's text must directly follow the front header for W1AW-1.
                Assert.Contains("page 2: W1AW-1 ===\nPSE  TNX  QSL", thePrinted.Replace("\r", ""));
                Assert.Contains("225 Main St", thePrinted);
                // Only the composed pages are printed, never the template page that still holds
                // the placeholder.
                Assert.DoesNotContain("<:C:>", thePrinted);

                var theVisio = (Visio.Application)Gui.Field(theForm, "m_VisioApplication");
                Gui.Click(theForm, "B_CloseFront");
                Assert.Equal("QSL Front:", Gui.Text(theForm, "L_QSL_Front_Filename"));
                // Saving after the front is closed, with the dialog answering null, reports that
                // no QSL was created.
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_SaveFront"), new string[] { null });
                Assert.Contains("No QSL Created", Gui.Status(theForm));
                Gui.Click(theForm, "B_CloseBack");
                Assert.Equal("QSL Back:", Gui.Text(theForm, "L_QSL_Back_Filename"));
                // Each close removes one document from Visio, so one remains after front and back
                // are closed and none remain after the envelope.
                Assert.Equal(1, theVisio.Documents.Count);
                Gui.Click(theForm, "B_CloseEnvelope");
                Assert.Equal("Envelope:", Gui.Text(theForm, "L_Envelope_Filename"));
                Assert.Equal(0, theVisio.Documents.Count);

                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_OpenQSL"), Path.Combine(theFolder, "Card[QSL].vsd"));
                // Quit Visio clears the form's application field, and the reference kept from
                // before shows no documents left open.
                Gui.Click(theForm, "B_QuitVisio");
                Assert.Null(Gui.Field(theForm, "m_VisioApplication"));
                Assert.Equal(0, theVisio.Documents.Count);
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void ComposeOrPrintBeforeATemplateIsOpenReportsTheMistake()
        {
            Gui.Run(() =>
            {
                Gui.FreshConfiguration();
                var theForm = Gui.Start();
                Gui.Type(theForm, "T_Call", "W1AW");
                // Without an open template, Compose reports the missing template and Print reports
                // that no Visio application exists yet.
                Gui.Click(theForm, "B_Compose");
                Assert.Contains("No Template is Available to Compose", Gui.Status(theForm));
                Gui.Click(theForm, "B_PrintFront");
                Assert.Contains("VISIO Application Not Found", Gui.Status(theForm));
                Gui.Stop(theForm);
            });
        }
    }
}
