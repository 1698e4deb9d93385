/*
 * Checks the form's help, configuration menu and diagnostic test commands by driving the live form
 * and watching its status line, its display box and the programs it starts. Each external program
 * is replaced by a shell script, put first on PATH, that records its arguments, so a test can
 * assert exactly what the form launched. Each test runs inside Gui.Run, loads a fresh
 * configuration before Gui.Start and ends with Gui.Stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRADAVAN;
using SeldeVel;
using Xunit;

namespace QSL_Printer.Tests
{
    public class DiagnosticTests
    {
        /// <summary>
        /// A program named theName in a new folder put first on PATH, which writes its arguments
        /// to the returned file.
        /// </summary>
        private static string Recorder(string theName)
        {
            string theFolder = Gui.NewFolder();
            string theRecord = Path.Combine(theFolder, "record.txt");
            string theProgram = Path.Combine(theFolder, theName);
            // The script is written for /bin/sh and made executable with chmod, so these tests
            // need a Unix shell. PATH is changed for this whole process, so any program the form
            // later starts by this name finds the script first.
            File.WriteAllText(theProgram, "#!/bin/sh\necho \"$@\" > '" + theRecord + "'\n");
            Process.Start("chmod", "+x \"" + theProgram + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", theFolder + ":" + Environment.GetEnvironmentVariable("PATH"));
            return theRecord;
        }

        private static string Recorded(string theRecord)
        {
            // The form starts the program without waiting for it, so the file is polled until it
            // has content. echo ends its line with a newline, and the assertions include that
            // newline.
            Assert.True(Gui.WaitFor(() => File.Exists(theRecord) && new FileInfo(theRecord).Length > 0));
            return File.ReadAllText(theRecord);
        }

        /// <summary>
        /// F1 on a control: WinForms raises HelpRequested on it.
        /// </summary>
        private static void PressF1(Control theControl)
        {
            // OnHelpRequested is protected, so reflection raises the same event a real F1 would.
            // DoEvents then lets anything the handler posted to the message loop run before the
            // caller asserts.
            typeof(Control).GetMethod("OnHelpRequested", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(theControl, new object[] { new HelpEventArgs(theControl.Location) });
            Application.DoEvents();
        }

        [Fact]
        public void F1OpensTheHelpPageAtTheControlsAnchorOrReportsAMissingPage()
        {
            Gui.Run(() =>
            {
                string theRecord = Recorder("help-browser");
                // HelpBrowser names the recorder, so the help page the form opens ends up as the
                // recorder's argument.
                Gui.FreshConfiguration(c => c.SetParameter("Files", "HelpBrowser", "help-browser"));
                var theForm = Gui.Start();
                Gui.Type(theForm, "T_Call", "W1AW");
                PressF1(Gui.Control<TextBox>(theForm, "T_Call"));
                Assert.Contains("Context Help for [T_Call,]=W1AW", Gui.Status(theForm));
                Assert.Contains("Error: None", Gui.Status(theForm));
                // The page is opened at an anchor named after the control. The shipped help file
                // must carry that id for the jump to land.
                Assert.EndsWith("/QSL_Printer_Help.html#T_Call\n", Recorded(theRecord));
                Assert.Contains("id=\"T_Call\"", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QSL_Printer_Help.html")));

                // The status strip gets the same kind of report, built from its own name and its
                // text.
                PressF1(Gui.Control<StatusStrip>(theForm, "SS_BasicStatus"));
                Assert.Contains("Context Help for [SS_BasicStatus,STD]=Basic Status", Gui.Status(theForm));

                // With HelpFile pointing at a file that does not exist, F1 reports the missing
                // page instead of starting the browser.
                Globals.ConfigFile.SetParameter("Files", "HelpFile", "missing.html");
                PressF1(Gui.Control<Button>(theForm, "B_Compose"));
                Assert.Contains("Help File Not Available", Gui.Status(theForm));

                // ResetControls rebuilds the controls. The one F1 that follows must reach the
                // override exactly once, so the rebuild must not leave a second handler attached
                // to the event.
                ResetForm theReset = new ResetForm();
                theReset.Reset();
                PressF1(theReset);
                Assert.Equal(1, theReset.m_Requests);
                theReset.Dispose();
                Gui.Stop(theForm);
            });
        }

        /// <summary>
        /// A form that rebuilds its controls and counts the help requests it handles.
        /// </summary>
        private class ResetForm : BasicForm
        {
            public int m_Requests;

            public void Reset() { ResetControls(); }

            public override void ControlHelpRequested(object sender, HelpEventArgs hlpevent) { m_Requests++; }
        }

        [Fact]
        public void EditConfigurationStartsTheEditorOnTheUsersFile()
        {
            Gui.Run(() =>
            {
                // The recorder takes the editor's name, so the argument list the menu item passes
                // can be compared with the configuration file's path.
                string theRecord = Recorder("notepad.exe");
                string theFile = Gui.FreshConfiguration();
                var theForm = Gui.Start();
                Gui.MenuItem(theForm, "MSI_Configure_EditConfigFile").PerformClick();
                Assert.Equal(theFile + "\n", Recorded(theRecord));
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void ResetConfigurationBringsBackTheShippedDefault()
        {
            Gui.Run(() =>
            {
                // 99 differs from the shipped 10, so the reset can be seen both in memory and in
                // the file written to disk.
                string theFile = Gui.FreshConfiguration(c => c.SetParameter("QSL", "BatchSize", "99"));
                var theForm = Gui.Start();
                Assert.Equal("99", Globals.ConfigFile.GetParameter("QSL", "BatchSize"));
                Gui.MenuItem(theForm, "MSI_Configure_ResetConfigFile").PerformClick();
                Assert.Equal("10", Globals.ConfigFile.GetParameter("QSL", "BatchSize"));
                Assert.Contains("Key=\"BatchSize\" Value=\"10\"", File.ReadAllText(theFile));
                Assert.Contains("Reset Configuration File", Gui.Status(theForm));
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void TheTestButtonRunsTheDiagnosticTheDataFieldNames()
        {
            Gui.Run(() =>
            {
                Gui.FreshConfiguration();
                var theForm = Gui.Start();
                // Each call types a number into T_Data, presses B_Test and returns the display
                // text, so the test can read each diagnostic's output in turn.
                Func<string, string> Test = theNumber =>
                {
                    Gui.Type(theForm, "T_Data", theNumber);
                    Gui.Click(theForm, "B_Test");
                    return Gui.Text(theForm, "T_Display");
                };
                // Diagnostic 1 lists the data field name map. Diagnostic 2 fills the macro string
                // from the current fields, which is why T_Call is typed first. Diagnostic 4
                // reports the drawing application and its page size, and 5 and 6 build data set
                // XML and document XML.
                Assert.Contains("COL_CALL -> C\r\n", Test("1"));
                Gui.Type(theForm, "T_Call", "W1AW");
                string theTwo = Test("2");
                Assert.Contains("<C>W1AW</C>", theTwo);
                Assert.Contains("Macro String=His Call is <:C:>, Freq is <:F:>, ADDR is <:ADDR:>\r\n", theTwo);
                Assert.Contains("App Name=Visio stand-in", Test("4"));
                Assert.Contains("Page Width=8.5, Height=11", Test("4"));
                string theFive = Test("5");
                Assert.Contains("<RowName>RowText<Column1>Row2</Column1><Column2>2</Column2></RowName>", theFive);
                Assert.Contains("<TableName>TableText<Table1><Column1>Row1</Column1>", theFive);
                Assert.Contains("<DataSetName>DataSetText<Table1>", theFive);
                Assert.Contains("<DocumentName>DocumentText<Key1>Value2</Key1></DocumentName>", Test("6"));
                // 9, and any text that is not a known number, fall back to the options list.
                Assert.StartsWith("TEST OPTIONS", Test("9"));
                Assert.StartsWith("TEST OPTIONS", Test("x"));

                // Diagnostic 3 describes the opened template, so a copy of the card is opened
                // through the file dialog first.
                string theFolder = Gui.NewFolder();
                File.Copy(Path.Combine(Gui.DataDirectory, "Card[QSL].vsd"), Path.Combine(theFolder, "Card[QSL].vsd"));
                Gui.WithFileDialogs(() => Gui.Click(theForm, "B_OpenQSL"), Path.Combine(theFolder, "Card[QSL].vsd"));
                Assert.Contains("Filename = Card[QSL].vsd, Pages=1", Test("3"));

                // Diagnostic 0 opens one more form, found as the last open form, whose single text
                // box lists special folders.
                int theForms = Application.OpenForms.Count;
                Test("0");
                Form theFolders = Application.OpenForms.Cast<Form>().Last();
                Assert.Equal(theForms + 1, Application.OpenForms.Count);
                Assert.Contains("ApplicationData", theFolders.Controls.OfType<TextBox>().Single().Text);
                theFolders.Close();
                Gui.Stop(theForm);
            });
        }
    }
}
