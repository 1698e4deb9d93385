/*
 * Starts the main window with an empty configuration folder and checks what startup produces: the
 * written config file, the menus, the batch size button, and a UDP receiver on the default port
 * with a running thread. It then clicks through the batch size buttons, Clear Form, Clear
 * Selections and Quit and checks the effect of each. Everything runs inside Gui.Run, and private
 * fields are read by name through Gui.Field.
 */
using System;
using System.Windows.Forms;
using DRADAVAN;
using Xunit;

namespace QSL_Printer.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheWindowStartsWithItsMenusStatusBarAndConfiguredBatchSize()
        {
            Gui.Run(() =>
            {
                // A fresh folder: the program seeds it with the shipped default (port 52001).
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Gui.NewFolder());
                var theForm = Gui.Start();
                Assert.True(System.IO.File.Exists(Globals.ConfigFileDirectory + Globals.c_ConfigFilename));
                Assert.Equal("Tools", Gui.MenuItem(theForm, "MI_MainMenu_Tools").Text);
                Assert.Equal("Configure", Gui.MenuItem(theForm, "MSI_Configure").Text);
                Assert.Equal("10", Gui.Text(theForm, "B_BatchSizeDefault"));
                Assert.Equal(52001, ((UDP_RCVR)Gui.Field(theForm, "m_UDP_RCVR")).Port);
                // The receiver's private m_Thread being alive shows that the listener was started
                // when the window opened, not on first use.
                Assert.True(((System.Threading.Thread)Gui.Field(Gui.Field(theForm, "m_UDP_RCVR"), "m_Thread")).IsAlive);
                Assert.Contains("Function", Gui.Status(theForm));

                Gui.Click(theForm, "B_BatchSizeDefault");
                // The default button sets the spinner to 10, and the unlimited button sets it to
                // 0.
                Assert.Equal(10m, Gui.Control<NumericUpDown>(theForm, "TW_BatchSize").Value);
                Gui.Click(theForm, "B_BatchSizeUnlimited");
                Assert.Equal(0m, Gui.Control<NumericUpDown>(theForm, "TW_BatchSize").Value);

                Gui.Type(theForm, "T_Call", "W1AW");
                Gui.Type(theForm, "T_Display", "kept");
                // Clear Form empties T_Call but leaves T_Display untouched, as the next two
                // asserts show.
                Gui.Click(theForm, "B_ClearForm");
                Assert.Equal("", Gui.Text(theForm, "T_Call"));
                Assert.Equal("kept", Gui.Text(theForm, "T_Display"));

                Gui.Check(theForm, "CK_USA_Only", "CK_PreviewSelections");
                Gui.Control<DateTimePicker>(theForm, "DT_FromDateTime").Value = new DateTime(2020, 1, 1);
                // Clear Selections unchecks the filter boxes and puts the from-date back to its
                // reset value, and the status line names the function.
                Gui.Click(theForm, "B_ClearSelections");
                Assert.False(Gui.Control<CheckBox>(theForm, "CK_USA_Only").Checked);
                Assert.Equal(new DateTime(1900, 1, 1), Gui.Control<DateTimePicker>(theForm, "DT_FromDateTime").Value);
                Assert.Contains("Function: Clear Selections", Gui.Status(theForm));
                // The program's config directory must lie under XDG_CONFIG_HOME, so it takes its
                // folder from that variable.
                Assert.StartsWith(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), Globals.ConfigFileDirectory);

                Gui.Click(theForm, "B_Quit");
                Assert.False(theForm.Visible);
                // After Quit the receiver's thread field is null, so quitting both stops the
                // receiver and releases its thread.
                Assert.Null(Gui.Field(Gui.Field(theForm, "m_UDP_RCVR"), "m_Thread"));
            });
        }
    }
}
