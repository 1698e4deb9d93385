using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;
using SeldeVel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QSL_Printer.Tests
{
    /// <summary>
    /// Drives the QSL Printer window as a user does: a fresh configuration folder, the form made as
    /// Program makes it, clicks on its buttons and answers to its file dialogs.
    /// </summary>
    public static class Gui
    {
        public static string DataDirectory
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"); }
        }

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> s_Work =
            new System.Collections.Concurrent.BlockingCollection<Action>();
        private static Thread s_Thread;

        /// <summary>
        /// Runs theBody on the one STA thread that plays the program's UI thread for every test
        /// (WinForms under Mono posts to controls of the first UI thread).
        /// </summary>
        public static void Run(Action theBody)
        {
            lock (s_Work)
            {
                if (s_Thread == null)
                {
                    s_Thread = new Thread(() => { foreach (Action theWork in s_Work.GetConsumingEnumerable()) theWork(); });
                    s_Thread.IsBackground = true;
                    s_Thread.SetApartmentState(ApartmentState.STA);
                    s_Thread.Start();
                }
            }
            Exception theError = null;
            ManualResetEventSlim theDone = new ManualResetEventSlim();
            s_Work.Add(() => { try { theBody(); } catch (Exception e) { theError = e; } finally { theDone.Set(); } });
            theDone.Wait();
            if (theError != null) throw new Exception(theError.Message, theError);
        }

        /// <summary>
        /// A new, empty temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string theFolder = Path.Combine(Path.GetTempPath(), "qsl-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(theFolder);
            return theFolder;
        }

        /// <summary>
        /// Points the program at a fresh configuration folder, seeded with the shipped default
        /// and a free UDP port, and returns the user's configuration file.
        /// </summary>
        public static string FreshConfiguration(Action<XmlConfigFile> theChanges = null)
        {
            string theHome = NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", theHome);
            string theFolder = Path.Combine(theHome, Globals.c_ProgramName);
            Directory.CreateDirectory(theFolder);
            string theFile = Path.Combine(theFolder, Globals.c_ConfigFilename);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Globals.c_ConfigFilename), theFile);
            XmlConfigFile theConfig = new XmlConfigFile(theFile);
            theConfig.Load();
            theConfig.SetParameter("Network", "PRIRENIA.UDP.RX.PORT", FreeUdpPort().ToString());
            if (theChanges != null) theChanges(theConfig);
            theConfig.Save();
            return theFile;
        }

        public static int FreeUdpPort()
        {
            using (UdpClient theClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)theClient.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// The form made as Program makes it, shown.
        /// </summary>
        public static QSL_Printer_Form Start()
        {
            QSL_Printer_Form theForm = new QSL_Printer_Form();
            theForm.Show();
            Application.DoEvents();
            return theForm;
        }

        /// <summary>
        /// Stops the form's UDP receiver and closes it.
        /// </summary>
        public static void Stop(QSL_Printer_Form theForm)
        {
            ((UDP_RCVR)Field(theForm, "m_UDP_RCVR")).Stop();
            theForm.Close();
            theForm.Dispose();
            Application.DoEvents();
        }

        public static object Field(object theObject, string theName)
        {
            for (Type theType = theObject.GetType(); theType != null; theType = theType.BaseType)
            {
                FieldInfo theField = theType.GetField(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (theField != null) return theField.GetValue(theObject);
            }
            throw new ArgumentException("No field " + theName);
        }

        public static T Control<T>(Form theForm, string theName) where T : Control
        {
            return (T)theForm.Controls.Find(theName, true).Single();
        }

        public static void Click(Form theForm, string theButton)
        {
            Control<Button>(theForm, theButton).PerformClick();
            Application.DoEvents();
        }

        public static void Check(Form theForm, params string[] theBoxes)
        {
            foreach (string theBox in theBoxes) Control<CheckBox>(theForm, theBox).Checked = true;
        }

        public static void Type(Form theForm, string theBox, string theText)
        {
            Control<TextBox>(theForm, theBox).Text = theText;
        }

        public static string Text(Form theForm, string theControl)
        {
            return theForm.Controls.Find(theControl, true).Single().Text;
        }

        /// <summary>
        /// The status bar: Function, Status and Error.
        /// </summary>
        public static string Status(Form theForm)
        {
            StatusStrip theStrip = Control<StatusStrip>(theForm, "SS_BasicStatus");
            return string.Join(" ", theStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
        }

        public static ToolStripMenuItem MenuItem(Form theForm, string theName)
        {
            foreach (MenuStrip theStrip in theForm.Controls.OfType<MenuStrip>())
            {
                ToolStripMenuItem theFound = MenuItem(theStrip.Items, theName);
                if (theFound != null) return theFound;
            }
            throw new ArgumentException("No menu item " + theName);
        }

        private static ToolStripMenuItem MenuItem(ToolStripItemCollection theItems, string theName)
        {
            foreach (ToolStripMenuItem theItem in theItems.OfType<ToolStripMenuItem>())
            {
                if (theItem.Name == theName) return theItem;
                ToolStripMenuItem theFound = MenuItem(theItem.DropDownItems, theName);
                if (theFound != null) return theFound;
            }
            return null;
        }

        /// <summary>
        /// Answers the next file dialogs in turn, each with its file name (null: Cancel), then
        /// runs theAction, which opens them.
        /// </summary>
        public static void WithFileDialogs(Action theAction, params string[] theFilenames)
        {
            Queue<string> theAnswers = new Queue<string>(theFilenames);
            System.Windows.Forms.Timer theTimer = new System.Windows.Forms.Timer();
            theTimer.Interval = 100;
            theTimer.Tick += delegate
            {
                Form theDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (theDialog == null || theAnswers.Count <= 0) return;
                AnswerFileDialog(theDialog, theAnswers.Dequeue());
            };
            theTimer.Start();
            try { theAction(); }
            finally { theTimer.Stop(); theTimer.Dispose(); }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs theAction, which opens a modal form of type T; theAnswer fills it in and closes it.
        /// </summary>
        public static void WithDialog<T>(Action theAction, Action<T> theAnswer) where T : Form
        {
            System.Windows.Forms.Timer theTimer = new System.Windows.Forms.Timer();
            theTimer.Interval = 100;
            theTimer.Tick += delegate
            {
                T theDialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (theDialog == null) return;
                theTimer.Stop();
                theAnswer(theDialog);
            };
            theTimer.Start();
            try { theAction(); }
            finally { theTimer.Stop(); theTimer.Dispose(); }
            Application.DoEvents();
        }

        /// <summary>
        /// Pumps the form's messages until theCondition holds, for at most ten seconds.
        /// </summary>
        public static bool WaitFor(Func<bool> theCondition)
        {
            DateTime theEnd = DateTime.Now.AddSeconds(10);
            while (!theCondition())
            {
                if (DateTime.Now > theEnd) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        private static void AnswerFileDialog(Form theDialog, string theFilename)
        {
            if (theFilename == null)
            {
                theDialog.Controls.OfType<Button>().Single(b => b.Text.Contains("Cancel")).PerformClick();
                return;
            }
            Control theName = theDialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            theName.Text = theFilename;
            theDialog.Controls.OfType<Button>().First(b => b.Text.Contains("Open") || b.Text.Contains("Save")).PerformClick();
        }
    }
}
