/*
 * Provides a base Windows Forms window with a status strip holding function, status and error
 * labels, plus helpers that derived forms call to report progress and to decode mouse clicks on
 * buttons. InitializeComponent builds the strip and wires the HelpRequested events of both the
 * form and the strip to ControlHelpRequested. That handler passes the sender's Name and Tag to the
 * global help file and shows the outcome through DisplayHelpError. DisplayFunction is meant to
 * come before an operation and resets the status and error labels to a pending look.
 * DisplayStatusError reports the end of the operation, coloring both labels green or red.
 * ResetControls tears down and rebuilds every control, and Initialize creates the shared Globals
 * object on first use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DRADAVAN
{
    /// <summary>
    /// Meant to be inherited: derived forms get the status strip and call the protected Initialize
    /// and ResetControls as well as the public display and mouse helpers. KeyPreview is switched
    /// on, so the form receives key events before its child controls do.
    /// </summary>
    public class BasicForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ToolStripStatusLabel L_Spacer1;
        /// <summary>
        /// Created with the components container, so disposing that container in Dispose or
        /// ResetControls also disposes the tooltip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipBasicForm;


        /// <summary>
        /// Protected so derived forms can reach the strip and labels, but DisplayFunction and
        /// DisplayStatusError keep the "Function:", "Status:" and "Error:" prefixes and the colors
        /// consistent.
        /// </summary>
        protected System.Windows.Forms.StatusStrip SS_BasicStatus;
        protected System.Windows.Forms.ToolStripStatusLabel L_Function;
        protected System.Windows.Forms.ToolStripStatusLabel L_Status;
        protected System.Windows.Forms.ToolStripStatusLabel L_Error;


        protected override void Dispose(bool disposing)
        {
            // The container releases the tooltip; the child controls are disposed by the base Form
            // in base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by the constructor and again by ResetControls after everything has been cleared,
        /// so each run creates fresh controls and a fresh container. Layout stays suspended while
        /// the strip is filled and is resumed once at the end.
        /// </summary>
        public void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.SS_BasicStatus = new System.Windows.Forms.StatusStrip();
            this.L_Function = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Error = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Spacer1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTipBasicForm = new System.Windows.Forms.ToolTip(this.components);
            SS_BasicStatus.SuspendLayout();
            this.SuspendLayout();


            //** SS_BasicStatus **
            SS_BasicStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.L_Function,
                this.L_Status,
                this.L_Error,
                this.L_Spacer1
            });
            this.SS_BasicStatus.Location = new System.Drawing.Point(0, 261);
            this.SS_BasicStatus.Name = "SS_BasicStatus";
            this.SS_BasicStatus.Size = new System.Drawing.Size(531, 22);
            this.SS_BasicStatus.TabIndex = 0;
            this.SS_BasicStatus.Tag = "STD";
            this.SS_BasicStatus.Text = "Basic Status";
            this.toolTipBasicForm.SetToolTip(this.SS_BasicStatus, "Status Bar: Function, Status, Error");
            this.SS_BasicStatus.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ControlHelpRequested);


            //** L_Function **
            this.L_Function.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.L_Function.Name = "L_Function";
            this.L_Function.Size = new System.Drawing.Size(62, 17);
            this.L_Function.Tag = "STD";
            this.L_Function.Text = "Function=";
            this.L_Function.ToolTipText = "Current Function";


            //** L_Status **
            this.L_Status.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.L_Status.Name = "L_Status";
            this.L_Status.Size = new System.Drawing.Size(47, 17);
            this.L_Status.Tag = "STD";
            this.L_Status.Text = "Status=";
            this.L_Status.ToolTipText = "Status of Current Function";


            //** L_Error **
            this.L_Error.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.L_Error.Name = "L_Error";
            this.L_Error.Size = new System.Drawing.Size(40, 17);
            this.L_Error.Tag = "STD";
            this.L_Error.Text = "Error=";
            this.L_Error.ToolTipText = "Error Condition for Function";


            //** L_Spacer1 **
            this.L_Spacer1.Name = "L_Spacer1";
            this.L_Spacer1.Size = new System.Drawing.Size(0, 17);


            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 283);
            this.Controls.Add(this.SS_BasicStatus);
            this.KeyPreview = true;
            this.Name = "BasicForm";
            this.Tag = "STD";
            this.Text = "Basic Form";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ControlHelpRequested);
            SS_BasicStatus.ResumeLayout(false);
            SS_BasicStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Stays null until Initialize runs or a caller assigns this public field; the Globals
        /// property only reads it.
        /// </summary>
        public Globals m_Globals = null;


        public Globals Globals
        {
            get { return m_Globals; }
        }


        public BasicForm()  // Constructor
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }


        protected void Initialize()
        {
            // Creates the object only when none exists, so repeated calls keep a Globals assigned
            // earlier; the constructor does not make this call.
            if (null == m_Globals) m_Globals = new Globals(0);
        }

        protected void ResetControls()
        {
            // Iterates over a copy, because disposing a control removes it from this.Controls and
            // would change the collection during enumeration.
            foreach (Control theControl in new System.Collections.ArrayList(this.Controls)) theControl.Dispose();
            this.Controls.Clear();
            // The old container is disposed before InitializeComponent replaces the field, which
            // releases the old tooltip.
            if (components != null) components.Dispose();
            // Unsubscribing first stops InitializeComponent from adding a second form-level
            // handler; removal matches on target and method, so a new delegate instance works.
            this.HelpRequested -= new System.Windows.Forms.HelpEventHandler(this.ControlHelpRequested);
            InitializeComponent();
        }



        #endregion

        // *********************************************************************
        // HELP and DIAGNOSTIC SUPPORT  
        // *********************************************************************
        public virtual void ControlHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // The sender must be a Control. Its Text is cut to the first 20 characters for the
            // status line, and a null Tag becomes an empty string.
            Control curControl = (Control)sender;
            string theName = curControl.Name;
            string theText;
            if (curControl.Text.Length > 20) theText = curControl.Text.Substring(0, 20);
            else theText = curControl.Text;
            string theTag;
            if (curControl.Tag == null) theTag = "";
            else theTag = curControl.Tag.ToString();

            DisplayFunction(string.Format("Context Help for [{0},{1}]={2}", theName,  theTag, theText));

            // Name and Tag select the help topic; every control built in InitializeComponent
            // carries the Tag "STD".
            int iret = DRADAVAN.Globals.HelpFile.DisplayHelp(theName, theTag);

            DisplayHelpError(iret);
        }


        public void DisplayHelpError(int theHelpReturnCode)
        {
            // Code 0 falls through to DisplayStatusError(), which shows green Succeeded/None. Any
            // other code places its message in the Status label with no error text, which
            // DisplayStatusError also draws green with Error "None".
            switch(theHelpReturnCode)
            {
                case 0: break;
                case 1: DisplayStatusError("Specified Browser Not Available, Using Default"); return;
                default: DisplayStatusError("Help File Not Available");  return;
            }

            DisplayStatusError();
        }

        public void DisplayFunction(string theFunction, string theStatus = null)
        {  
            // When theStatus is null the Status label reads "Waiting ..."; otherwise it shows the
            // text given. In both cases the Error label is reset to a green "Pending ...".
            L_Function.Text = string.Format("Function: {0}  ", theFunction);

           if(null == theStatus)
           {
                L_Status.Text  = "Status: Waiting ... ";
                L_Status.ForeColor = Color.DarkOrange;
 
                L_Error.Text = "Error: Pending ... ";
                L_Error.ForeColor = Color.Green;
           }
           else
           {
                L_Status.Text = string.Format("Status: {0}", theStatus);
                L_Status.ForeColor = Color.DarkOrange;
 
                L_Error.Text = "Error: Pending ... ";
                L_Error.ForeColor = Color.Green;
           }

            // Forces an immediate repaint, so the labels change on screen even if the caller then
            // runs a long task on the UI thread without returning to the message loop.
            this.Update();
        }

        public void DisplayStatusError(string theStatus = null, string theError = null)
        { 
            string theThisStatus;
            string theThisError;

            // Null and empty are treated the same for both arguments. No status and no error gives
            // "Succeeded"/"None" in green; no status with an error gives "Failed" in red; a status
            // without an error stays green with Error "None"; a status with an error turns both
            // labels red.
            if (null == theError) theThisError = "";
            else if (theError.Length <= 0) theThisError = "";
            else theThisError = theError;

            if (null == theStatus)
            {
                if (theThisError.Length <= 0)
                {
                    theThisError = "None";
                    theThisStatus = "Succeeded";
                    L_Error.Text = string.Format("Error: {0}  ", theThisError);
                    L_Error.ForeColor = Color.Green;
                    L_Status.Text = string.Format("Status: {0}  ", theThisStatus);
                    L_Status.ForeColor = Color.Green;
                }
                else 
                {
                    theThisStatus = "Failed";
                    L_Error.Text = string.Format("Error: {0}  ", theThisError);
                    L_Error.ForeColor = Color.Red;
                    L_Status.Text = string.Format("Status: {0}  ", theThisStatus);
                    L_Status.ForeColor = Color.Red;
                }
            }
            else if (theStatus.Length <= 0)
            {
                if (theThisError.Length <= 0)
                {
                    theThisError = "None";
                    theThisStatus = "Succeeded";
                    L_Error.Text = string.Format("Error: {0}  ", theThisError);
                    L_Error.ForeColor = Color.Green;
                    L_Status.Text = string.Format("Status: {0}  ", theThisStatus);
                    L_Status.ForeColor = Color.Green;
                }
                else 
                {
                    theThisStatus = "Failed";
                    L_Error.Text = string.Format("Error: {0}  ", theThisError);
                    L_Error.ForeColor = Color.Red;
                    L_Status.Text = string.Format("Status: {0}  ", theThisStatus);
                    L_Status.ForeColor = Color.Red;
                }
            }
            else
            {
                theThisStatus = theStatus;
                if (theThisError.Length <= 0)
                {
                    theThisError = "None";
                    L_Error.Text = string.Format("Error: {0}  ", theThisError);
                    L_Error.ForeColor = Color.Green;
                    L_Status.Text = string.Format("Status: {0}  ", theThisStatus);
                    L_Status.ForeColor = Color.Green;
                }
                else
                {
                    L_Error.Text = string.Format("Error: {0}  ", theThisError);
                    L_Error.ForeColor = Color.Red;
                    L_Status.Text = string.Format("Status: {0}  ", theThisStatus);
                    L_Status.ForeColor = Color.Red;
                }
            }
        }

        public int GetButtonPartition(Object theSender, MouseEventArgs theMouseEvent, int thePartitions = 2)
        {
            Button curButton = (Button)(theSender);
            // Each axis is split into equal integer slices and the result is encoded as
            // 100*column+row. With a 100x40 button and 2 partitions the slices are 50 and 20, so a
            // click at (75,10) returns 100. Width and Height must be at least thePartitions, or
            // the slice size is 0.
            int x = theMouseEvent.X / (curButton.Width / thePartitions);
            int y = theMouseEvent.Y / (curButton.Height / thePartitions);
            int xy = (100 * x) + y;

            return xy;
        }

        public int GetButtonHorizontalPartition(Object theSender, MouseEventArgs theMouseEvent, int thePartitions = 2)
        {
            Button curButton = (Button)(theSender);
            // Returns only the column index; on a 100-wide button with 2 partitions, X=75 gives
            // 75/50 = 1.
            int x = theMouseEvent.X / (curButton.Width / thePartitions);
            
            return x;
        }

        public int GetButtonVerticalPartition(Object theSender, MouseEventArgs theMouseEvent, int thePartitions = 2)
        {
            Button curButton = (Button)(theSender);
            // Returns only the row index; on a 40-high button with 2 partitions, Y=30 gives 30/20
            // = 1.
            int y = theMouseEvent.Y / (curButton.Height / thePartitions);
            
            return y;
        }

        public Boolean ClickIsValid(Object sender, MouseEventArgs e)
        {
            Control curButton = (Control)(sender);

            // Accepts X in 0..Width and Y in 0..Height inclusive, so a mouse-up that lands outside
            // the control after it was pressed is rejected. X equal to Width still passes and
            // makes the partition helpers return thePartitions itself. Any Control is accepted
            // here, while the other helpers require a Button.
            if (e.X < 0) return false;
            if (e.Y < 0) return false;
            if (e.X > curButton.Width) return false;
            if (e.Y > curButton.Height) return false;

            return true;
        }

        public string GetMouseClickProperties(Object sender, MouseEventArgs e)
        {
            // Builds a CRLF-separated diagnostic text: button name, text and size, then a blank
            // line, then the mouse event fields, then a trailing blank line.
            string theResult = "";
            Button curButton = (Button)(sender);

            theResult += "\r\n";
            theResult += string.Format("Name={0}\r\n", curButton.Name);
            theResult += string.Format("Text={0}\r\n", curButton.Text);
            theResult += string.Format("Size={0}\r\n", curButton.Size);
            theResult += "\r\n";

            theResult += string.Format("Button={0}\r\n", e.Button);
            theResult += string.Format("Clicks={0}\r\n", e.Clicks);
            theResult += string.Format("Delta={0}\r\n", e.Delta);
            theResult += string.Format("Location={0}\r\n", e.Location);
            theResult += string.Format("X={0}\r\n", e.X);
            theResult += string.Format("Y={0}\r\n", e.Y);
            theResult += "\r\n";

            return theResult;
        }
    }
}
