namespace SeldeVel
{
    partial class QSL_Printer_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QSL_Printer_Form));
            this.B_OpenQSL = new System.Windows.Forms.Button();
            this.T_Date = new System.Windows.Forms.TextBox();
            this.L_Date = new System.Windows.Forms.Label();
            this.L_Time = new System.Windows.Forms.Label();
            this.T_Time = new System.Windows.Forms.TextBox();
            this.L_Call = new System.Windows.Forms.Label();
            this.T_Call = new System.Windows.Forms.TextBox();
            this.L_Mode = new System.Windows.Forms.Label();
            this.T_Mode = new System.Windows.Forms.TextBox();
            this.L_Freq = new System.Windows.Forms.Label();
            this.T_Freq = new System.Windows.Forms.TextBox();
            this.L_Signal = new System.Windows.Forms.Label();
            this.T_Signal = new System.Windows.Forms.TextBox();
            this.L_Comments = new System.Windows.Forms.Label();
            this.T_Remarks = new System.Windows.Forms.TextBox();
            this.B_SaveFront = new System.Windows.Forms.Button();
            this.B_PrintFront = new System.Windows.Forms.Button();
            this.B_QuitVisio = new System.Windows.Forms.Button();
            this.B_Compose = new System.Windows.Forms.Button();
            this.L_QSL_MSG = new System.Windows.Forms.Label();
            this.T_QSL_MSG = new System.Windows.Forms.TextBox();
            this.B_Test = new System.Windows.Forms.Button();
            this.T_Display = new System.Windows.Forms.TextBox();
            this.L_Display = new System.Windows.Forms.Label();
            this.L_Address = new System.Windows.Forms.Label();
            this.T_Address = new System.Windows.Forms.TextBox();
            this.B_OpenEnvelope = new System.Windows.Forms.Button();
            this.B_SaveEnvelope = new System.Windows.Forms.Button();
            this.B_PrintEnvelope = new System.Windows.Forms.Button();
            this.B_CloseEnvelope = new System.Windows.Forms.Button();
            this.L_QSL_Front = new System.Windows.Forms.Label();
            this.L_Envelope = new System.Windows.Forms.Label();
            this.B_Quit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.T_Band = new System.Windows.Forms.TextBox();
            this.B_ClearForm = new System.Windows.Forms.Button();
            this.T_Data = new System.Windows.Forms.TextBox();
            this.L_InputData = new System.Windows.Forms.Label();
            this.B_CloseBack = new System.Windows.Forms.Button();
            this.B_CloseFront = new System.Windows.Forms.Button();
            this.L_QSL_Back = new System.Windows.Forms.Label();
            this.B_SaveBack = new System.Windows.Forms.Button();
            this.B_PrintBack = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.B_ComposeFromLog = new System.Windows.Forms.Button();
            this.B_UpdateLog = new System.Windows.Forms.Button();
            this.L_Envelope_Filename = new System.Windows.Forms.Label();
            this.L_QSL_Back_Filename = new System.Windows.Forms.Label();
            this.L_QSL_Front_Filename = new System.Windows.Forms.Label();
            this.B_BatchSizeDefault = new System.Windows.Forms.Button();
            this.TW_BatchSize = new System.Windows.Forms.NumericUpDown();
            this.CK_USA_Only = new System.Windows.Forms.CheckBox();
            this.CK_QSL_BureauOnly = new System.Windows.Forms.CheckBox();
            this.CK_SortBy_DXCC_CountryCode = new System.Windows.Forms.CheckBox();
            this.CK_RcvdAndNotSent = new System.Windows.Forms.CheckBox();
            this.CK_SortMostRecentFirst = new System.Windows.Forms.CheckBox();
            this.B_BatchSizeUnlimited = new System.Windows.Forms.Button();
            this.CK_USPS_Only = new System.Windows.Forms.CheckBox();
            this.CK_PrintQueued = new System.Windows.Forms.CheckBox();
            this.CK_NON_USA = new System.Windows.Forms.CheckBox();
            this.CK_NON_USPS = new System.Windows.Forms.CheckBox();
            this.CK_NON_QSL_Bureau = new System.Windows.Forms.CheckBox();
            this.CK_Sort_QSL_ManagerCallsign = new System.Windows.Forms.CheckBox();
            this.CK_With_QSL_ManagerCallsign = new System.Windows.Forms.CheckBox();
            this.CK_PreviewSelections = new System.Windows.Forms.CheckBox();
            this.CK_NON_QSL_BureauMembersOnly = new System.Windows.Forms.CheckBox();
            this.CK_QSL_BureauMembersOnly = new System.Windows.Forms.CheckBox();
            this.CK_SortByCountryMasterPrefix = new System.Windows.Forms.CheckBox();
            this.B_ClearSelections = new System.Windows.Forms.Button();
            this.CK_NotSent = new System.Windows.Forms.CheckBox();
            this.CK_WithMailingAddress = new System.Windows.Forms.CheckBox();
            this.CK_NeedDXCC = new System.Windows.Forms.CheckBox();
            this.CK_NeedState = new System.Windows.Forms.CheckBox();
            this.CK_NeedGrid = new System.Windows.Forms.CheckBox();
            this.CK_NeedCounty = new System.Windows.Forms.CheckBox();
            this.CK_NeedZone = new System.Windows.Forms.CheckBox();
            this.CK_NeedBand = new System.Windows.Forms.CheckBox();
            this.CK_NeedMode = new System.Windows.Forms.CheckBox();
            this.DT_FromDateTime = new System.Windows.Forms.DateTimePicker();
            this.DT_ToDateTime = new System.Windows.Forms.DateTimePicker();
            this.B_QRZ = new System.Windows.Forms.Button();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.L_BatchSize = new System.Windows.Forms.Label();
            this.L_Filenames = new System.Windows.Forms.Label();
            this.L_StatusSelections = new System.Windows.Forms.Label();
            this.L_Sorting = new System.Windows.Forms.Label();
            this.L_FromDate = new System.Windows.Forms.Label();
            this.L_ToDate = new System.Windows.Forms.Label();
            this.L_DXCC_CodeSelections = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MSI_Configure = new System.Windows.Forms.ToolStripMenuItem();
            this.MSI_Configure_EditConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MSI_Configure_ResetConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MSI_Configure_QRZ_Login = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.TW_BatchSize)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // B_OpenQSL
            // 
            this.B_OpenQSL.Location = new System.Drawing.Point(5, 55);
            this.B_OpenQSL.Name = "B_OpenQSL";
            this.B_OpenQSL.Size = new System.Drawing.Size(83, 23);
            this.B_OpenQSL.TabIndex = 0;
            this.B_OpenQSL.Text = "Open ";
            this.toolTip1.SetToolTip(this.B_OpenQSL, "Open QSL Template");
            this.B_OpenQSL.UseVisualStyleBackColor = true;
            this.B_OpenQSL.Click += new System.EventHandler(this.B_OpenQSL_Click);
            // 
            // T_Date
            // 
            this.T_Date.Location = new System.Drawing.Point(333, 31);
            this.T_Date.Name = "T_Date";
            this.T_Date.Size = new System.Drawing.Size(119, 20);
            this.T_Date.TabIndex = 25;
            this.toolTip2.SetToolTip(this.T_Date, "Format: DD-MMM-YYYY");
            this.toolTip1.SetToolTip(this.T_Date, "QSO Date");
            // 
            // L_Date
            // 
            this.L_Date.AutoSize = true;
            this.L_Date.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Date.Location = new System.Drawing.Point(268, 35);
            this.L_Date.Name = "L_Date";
            this.L_Date.Size = new System.Drawing.Size(38, 13);
            this.L_Date.TabIndex = 5;
            this.L_Date.Text = "Date:";
            // 
            // L_Time
            // 
            this.L_Time.AutoSize = true;
            this.L_Time.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Time.Location = new System.Drawing.Point(268, 61);
            this.L_Time.Name = "L_Time";
            this.L_Time.Size = new System.Drawing.Size(38, 13);
            this.L_Time.TabIndex = 7;
            this.L_Time.Text = "Time:";
            // 
            // T_Time
            // 
            this.T_Time.Location = new System.Drawing.Point(333, 57);
            this.T_Time.Name = "T_Time";
            this.T_Time.Size = new System.Drawing.Size(119, 20);
            this.T_Time.TabIndex = 26;
            this.toolTip2.SetToolTip(this.T_Time, "Format: HHMMz");
            this.toolTip1.SetToolTip(this.T_Time, "QSO Time");
            // 
            // L_Call
            // 
            this.L_Call.AutoSize = true;
            this.L_Call.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Call.Location = new System.Drawing.Point(268, 86);
            this.L_Call.Name = "L_Call";
            this.L_Call.Size = new System.Drawing.Size(32, 13);
            this.L_Call.TabIndex = 9;
            this.L_Call.Text = "Call:";
            // 
            // T_Call
            // 
            this.T_Call.Location = new System.Drawing.Point(333, 83);
            this.T_Call.Name = "T_Call";
            this.T_Call.Size = new System.Drawing.Size(119, 20);
            this.T_Call.TabIndex = 27;
            this.toolTip2.SetToolTip(this.T_Call, "Format: W1ABC, VK3/W1ABC, W1ABC/VK3");
            this.toolTip1.SetToolTip(this.T_Call, "His Callsign");
            // 
            // L_Mode
            // 
            this.L_Mode.AutoSize = true;
            this.L_Mode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Mode.Location = new System.Drawing.Point(268, 113);
            this.L_Mode.Name = "L_Mode";
            this.L_Mode.Size = new System.Drawing.Size(42, 13);
            this.L_Mode.TabIndex = 11;
            this.L_Mode.Text = "Mode:";
            // 
            // T_Mode
            // 
            this.T_Mode.Location = new System.Drawing.Point(333, 109);
            this.T_Mode.Name = "T_Mode";
            this.T_Mode.Size = new System.Drawing.Size(119, 20);
            this.T_Mode.TabIndex = 28;
            this.toolTip2.SetToolTip(this.T_Mode, "SSB, CW, AM, FM, RTTY, SSTV, PSK31, Pactor, etc");
            this.toolTip1.SetToolTip(this.T_Mode, "QSO Mode");
            // 
            // L_Freq
            // 
            this.L_Freq.AutoSize = true;
            this.L_Freq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Freq.Location = new System.Drawing.Point(268, 139);
            this.L_Freq.Name = "L_Freq";
            this.L_Freq.Size = new System.Drawing.Size(36, 13);
            this.L_Freq.TabIndex = 13;
            this.L_Freq.Text = "Freq:";
            // 
            // T_Freq
            // 
            this.T_Freq.Location = new System.Drawing.Point(333, 135);
            this.T_Freq.Name = "T_Freq";
            this.T_Freq.Size = new System.Drawing.Size(119, 20);
            this.T_Freq.TabIndex = 29;
            this.toolTip2.SetToolTip(this.T_Freq, "Format: MMM.KKK MHz");
            this.toolTip1.SetToolTip(this.T_Freq, "QSO Frequency");
            // 
            // L_Signal
            // 
            this.L_Signal.AutoSize = true;
            this.L_Signal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Signal.Location = new System.Drawing.Point(268, 191);
            this.L_Signal.Name = "L_Signal";
            this.L_Signal.Size = new System.Drawing.Size(46, 13);
            this.L_Signal.TabIndex = 15;
            this.L_Signal.Text = "Signal:";
            // 
            // T_Signal
            // 
            this.T_Signal.Location = new System.Drawing.Point(333, 187);
            this.T_Signal.Name = "T_Signal";
            this.T_Signal.Size = new System.Drawing.Size(119, 20);
            this.T_Signal.TabIndex = 31;
            this.toolTip2.SetToolTip(this.T_Signal, "59, 59+20, 599");
            this.toolTip1.SetToolTip(this.T_Signal, "RST Signal Report Sent");
            // 
            // L_Comments
            // 
            this.L_Comments.AutoSize = true;
            this.L_Comments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Comments.Location = new System.Drawing.Point(268, 238);
            this.L_Comments.Name = "L_Comments";
            this.L_Comments.Size = new System.Drawing.Size(60, 13);
            this.L_Comments.TabIndex = 17;
            this.L_Comments.Text = "Remarks:";
            // 
            // T_Remarks
            // 
            this.T_Remarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.T_Remarks.Location = new System.Drawing.Point(333, 238);
            this.T_Remarks.Multiline = true;
            this.T_Remarks.Name = "T_Remarks";
            this.T_Remarks.Size = new System.Drawing.Size(452, 44);
            this.T_Remarks.TabIndex = 33;
            this.toolTip1.SetToolTip(this.T_Remarks, "Remarks");
            // 
            // B_SaveFront
            // 
            this.B_SaveFront.Location = new System.Drawing.Point(5, 112);
            this.B_SaveFront.Name = "B_SaveFront";
            this.B_SaveFront.Size = new System.Drawing.Size(83, 23);
            this.B_SaveFront.TabIndex = 5;
            this.B_SaveFront.Text = "Save";
            this.toolTip1.SetToolTip(this.B_SaveFront, "Save QSL Front");
            this.B_SaveFront.UseVisualStyleBackColor = true;
            this.B_SaveFront.Click += new System.EventHandler(this.B_SaveFront_Click);
            // 
            // B_PrintFront
            // 
            this.B_PrintFront.Location = new System.Drawing.Point(5, 138);
            this.B_PrintFront.Name = "B_PrintFront";
            this.B_PrintFront.Size = new System.Drawing.Size(83, 23);
            this.B_PrintFront.TabIndex = 8;
            this.B_PrintFront.Text = "Print ";
            this.toolTip1.SetToolTip(this.B_PrintFront, "Print QSL Front");
            this.B_PrintFront.UseVisualStyleBackColor = true;
            this.B_PrintFront.Click += new System.EventHandler(this.B_PrintFront_Click);
            // 
            // B_QuitVisio
            // 
            this.B_QuitVisio.Location = new System.Drawing.Point(92, 195);
            this.B_QuitVisio.Name = "B_QuitVisio";
            this.B_QuitVisio.Size = new System.Drawing.Size(83, 23);
            this.B_QuitVisio.TabIndex = 14;
            this.B_QuitVisio.Text = "Quit Visio";
            this.toolTip1.SetToolTip(this.B_QuitVisio, "Quit VISIO");
            this.toolTip2.SetToolTip(this.B_QuitVisio, "Documents will NOT be saved");
            this.B_QuitVisio.UseVisualStyleBackColor = true;
            this.B_QuitVisio.Click += new System.EventHandler(this.B_QuitVisio_Click);
            // 
            // B_Compose
            // 
            this.B_Compose.Location = new System.Drawing.Point(5, 83);
            this.B_Compose.Name = "B_Compose";
            this.B_Compose.Size = new System.Drawing.Size(83, 23);
            this.B_Compose.TabIndex = 1;
            this.B_Compose.Text = "Compose ";
            this.toolTip1.SetToolTip(this.B_Compose, "Compose QSL and/or Envelope");
            this.B_Compose.UseVisualStyleBackColor = true;
            this.B_Compose.Click += new System.EventHandler(this.B_Compose_Click);
            // 
            // L_QSL_MSG
            // 
            this.L_QSL_MSG.AutoSize = true;
            this.L_QSL_MSG.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_QSL_MSG.Location = new System.Drawing.Point(268, 217);
            this.L_QSL_MSG.Name = "L_QSL_MSG";
            this.L_QSL_MSG.Size = new System.Drawing.Size(66, 13);
            this.L_QSL_MSG.TabIndex = 23;
            this.L_QSL_MSG.Text = "QSL MSG:";
            // 
            // T_QSL_MSG
            // 
            this.T_QSL_MSG.Location = new System.Drawing.Point(333, 213);
            this.T_QSL_MSG.Name = "T_QSL_MSG";
            this.T_QSL_MSG.Size = new System.Drawing.Size(119, 20);
            this.T_QSL_MSG.TabIndex = 32;
            this.toolTip1.SetToolTip(this.T_QSL_MSG, "PSE, TNX");
            // 
            // B_Test
            // 
            this.B_Test.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.B_Test.Location = new System.Drawing.Point(620, 2);
            this.B_Test.Name = "B_Test";
            this.B_Test.Size = new System.Drawing.Size(75, 23);
            this.B_Test.TabIndex = 23;
            this.B_Test.Text = "Test";
            this.toolTip1.SetToolTip(this.B_Test, "Test Routine");
            this.toolTip2.SetToolTip(this.B_Test, "Use Input Data Field to Select Test");
            this.B_Test.UseVisualStyleBackColor = true;
            this.B_Test.Click += new System.EventHandler(this.B_Test_Click);
            // 
            // T_Display
            // 
            this.T_Display.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.T_Display.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.T_Display.Location = new System.Drawing.Point(458, 31);
            this.T_Display.Multiline = true;
            this.T_Display.Name = "T_Display";
            this.T_Display.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T_Display.Size = new System.Drawing.Size(327, 146);
            this.T_Display.TabIndex = 35;
            this.toolTip1.SetToolTip(this.T_Display, "General Display");
            // 
            // L_Display
            // 
            this.L_Display.AutoSize = true;
            this.L_Display.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Display.Location = new System.Drawing.Point(458, 15);
            this.L_Display.Name = "L_Display";
            this.L_Display.Size = new System.Drawing.Size(52, 13);
            this.L_Display.TabIndex = 26;
            this.L_Display.Text = "Display:";
            // 
            // L_Address
            // 
            this.L_Address.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.L_Address.AutoSize = true;
            this.L_Address.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Address.Location = new System.Drawing.Point(330, 293);
            this.L_Address.Name = "L_Address";
            this.L_Address.Size = new System.Drawing.Size(100, 13);
            this.L_Address.TabIndex = 27;
            this.L_Address.Text = "Mailing Address:";
            // 
            // T_Address
            // 
            this.T_Address.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.T_Address.Location = new System.Drawing.Point(333, 309);
            this.T_Address.Multiline = true;
            this.T_Address.Name = "T_Address";
            this.T_Address.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T_Address.Size = new System.Drawing.Size(452, 333);
            this.T_Address.TabIndex = 34;
            this.toolTip2.SetToolTip(this.T_Address, "Format:\r\nFirst MI Last / CALL\r\nNR Street, Appt Nr\r\nCity, State,  ZIP\r\nCountry");
            this.toolTip1.SetToolTip(this.T_Address, "Address");
            // 
            // B_OpenEnvelope
            // 
            this.B_OpenEnvelope.Location = new System.Drawing.Point(180, 55);
            this.B_OpenEnvelope.Name = "B_OpenEnvelope";
            this.B_OpenEnvelope.Size = new System.Drawing.Size(83, 23);
            this.B_OpenEnvelope.TabIndex = 2;
            this.B_OpenEnvelope.Text = "Open";
            this.toolTip1.SetToolTip(this.B_OpenEnvelope, "Open Envelope Template");
            this.B_OpenEnvelope.UseVisualStyleBackColor = true;
            this.B_OpenEnvelope.Click += new System.EventHandler(this.B_OpenEnvelope_Click);
            // 
            // B_SaveEnvelope
            // 
            this.B_SaveEnvelope.Location = new System.Drawing.Point(180, 112);
            this.B_SaveEnvelope.Name = "B_SaveEnvelope";
            this.B_SaveEnvelope.Size = new System.Drawing.Size(83, 23);
            this.B_SaveEnvelope.TabIndex = 7;
            this.B_SaveEnvelope.Text = "Save";
            this.toolTip1.SetToolTip(this.B_SaveEnvelope, "Save Envelope");
            this.B_SaveEnvelope.UseVisualStyleBackColor = true;
            this.B_SaveEnvelope.Click += new System.EventHandler(this.B_SaveEnvelope_Click);
            // 
            // B_PrintEnvelope
            // 
            this.B_PrintEnvelope.Location = new System.Drawing.Point(180, 138);
            this.B_PrintEnvelope.Name = "B_PrintEnvelope";
            this.B_PrintEnvelope.Size = new System.Drawing.Size(83, 23);
            this.B_PrintEnvelope.TabIndex = 10;
            this.B_PrintEnvelope.Text = "Print";
            this.toolTip1.SetToolTip(this.B_PrintEnvelope, "Print Envelope");
            this.B_PrintEnvelope.UseVisualStyleBackColor = true;
            this.B_PrintEnvelope.Click += new System.EventHandler(this.B_PrintEnvelope_Click);
            // 
            // B_CloseEnvelope
            // 
            this.B_CloseEnvelope.Location = new System.Drawing.Point(180, 167);
            this.B_CloseEnvelope.Name = "B_CloseEnvelope";
            this.B_CloseEnvelope.Size = new System.Drawing.Size(83, 23);
            this.B_CloseEnvelope.TabIndex = 13;
            this.B_CloseEnvelope.Text = "Close ";
            this.toolTip1.SetToolTip(this.B_CloseEnvelope, "Close Envelope");
            this.toolTip2.SetToolTip(this.B_CloseEnvelope, "Document will NOT be saved");
            this.B_CloseEnvelope.UseVisualStyleBackColor = true;
            this.B_CloseEnvelope.Click += new System.EventHandler(this.B_CloseEnvelope_Click);
            // 
            // L_QSL_Front
            // 
            this.L_QSL_Front.AutoSize = true;
            this.L_QSL_Front.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_QSL_Front.Location = new System.Drawing.Point(5, 33);
            this.L_QSL_Front.Name = "L_QSL_Front";
            this.L_QSL_Front.Size = new System.Drawing.Size(68, 13);
            this.L_QSL_Front.TabIndex = 34;
            this.L_QSL_Front.Text = "QSL Front:";
            // 
            // L_Envelope
            // 
            this.L_Envelope.AutoSize = true;
            this.L_Envelope.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Envelope.Location = new System.Drawing.Point(181, 33);
            this.L_Envelope.Name = "L_Envelope";
            this.L_Envelope.Size = new System.Drawing.Size(64, 13);
            this.L_Envelope.TabIndex = 35;
            this.L_Envelope.Text = "Envelope:";
            // 
            // B_Quit
            // 
            this.B_Quit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.B_Quit.BackColor = System.Drawing.Color.Red;
            this.B_Quit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_Quit.Location = new System.Drawing.Point(701, 2);
            this.B_Quit.Name = "B_Quit";
            this.B_Quit.Size = new System.Drawing.Size(75, 23);
            this.B_Quit.TabIndex = 24;
            this.B_Quit.Text = "QUIT";
            this.toolTip1.SetToolTip(this.B_Quit, "Quit Application");
            this.toolTip2.SetToolTip(this.B_Quit, "UDP will be shut down, documents and application NOT closed");
            this.B_Quit.UseVisualStyleBackColor = false;
            this.B_Quit.Click += new System.EventHandler(this.B_Quit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(268, 165);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "Band:";
            // 
            // T_Band
            // 
            this.T_Band.Location = new System.Drawing.Point(333, 161);
            this.T_Band.Name = "T_Band";
            this.T_Band.Size = new System.Drawing.Size(119, 20);
            this.T_Band.TabIndex = 30;
            this.toolTip2.SetToolTip(this.T_Band, "Format: 80m, 70cm, 2mm");
            this.toolTip1.SetToolTip(this.T_Band, "Frequency Band");
            // 
            // B_ClearForm
            // 
            this.B_ClearForm.Location = new System.Drawing.Point(333, 2);
            this.B_ClearForm.Name = "B_ClearForm";
            this.B_ClearForm.Size = new System.Drawing.Size(75, 23);
            this.B_ClearForm.TabIndex = 22;
            this.B_ClearForm.Text = "Clear Form";
            this.toolTip1.SetToolTip(this.B_ClearForm, "Clear Input Data Form");
            this.B_ClearForm.UseVisualStyleBackColor = true;
            this.B_ClearForm.Click += new System.EventHandler(this.B_ClearForm_Click);
            // 
            // T_Data
            // 
            this.T_Data.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.T_Data.Location = new System.Drawing.Point(458, 190);
            this.T_Data.Multiline = true;
            this.T_Data.Name = "T_Data";
            this.T_Data.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.T_Data.Size = new System.Drawing.Size(327, 43);
            this.T_Data.TabIndex = 36;
            this.toolTip1.SetToolTip(this.T_Data, "Input Data");
            // 
            // L_InputData
            // 
            this.L_InputData.AutoSize = true;
            this.L_InputData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_InputData.Location = new System.Drawing.Point(458, 177);
            this.L_InputData.Name = "L_InputData";
            this.L_InputData.Size = new System.Drawing.Size(71, 13);
            this.L_InputData.TabIndex = 40;
            this.L_InputData.Text = "Input Data:";
            // 
            // B_CloseBack
            // 
            this.B_CloseBack.Location = new System.Drawing.Point(92, 167);
            this.B_CloseBack.Name = "B_CloseBack";
            this.B_CloseBack.Size = new System.Drawing.Size(83, 23);
            this.B_CloseBack.TabIndex = 12;
            this.B_CloseBack.Text = "Close";
            this.toolTip1.SetToolTip(this.B_CloseBack, "Close QSL Back");
            this.toolTip2.SetToolTip(this.B_CloseBack, "Document will NOT be saved");
            this.B_CloseBack.UseVisualStyleBackColor = true;
            this.B_CloseBack.Click += new System.EventHandler(this.B_CloseBack_Click);
            // 
            // B_CloseFront
            // 
            this.B_CloseFront.Location = new System.Drawing.Point(5, 167);
            this.B_CloseFront.Name = "B_CloseFront";
            this.B_CloseFront.Size = new System.Drawing.Size(83, 23);
            this.B_CloseFront.TabIndex = 11;
            this.B_CloseFront.Text = "Close";
            this.toolTip1.SetToolTip(this.B_CloseFront, "Close QSL Front");
            this.toolTip2.SetToolTip(this.B_CloseFront, "Document will NOT be saved");
            this.B_CloseFront.UseVisualStyleBackColor = true;
            this.B_CloseFront.Click += new System.EventHandler(this.B_CloseFront_Click);
            // 
            // L_QSL_Back
            // 
            this.L_QSL_Back.AutoSize = true;
            this.L_QSL_Back.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_QSL_Back.Location = new System.Drawing.Point(94, 33);
            this.L_QSL_Back.Name = "L_QSL_Back";
            this.L_QSL_Back.Size = new System.Drawing.Size(68, 13);
            this.L_QSL_Back.TabIndex = 43;
            this.L_QSL_Back.Text = "QSL Back:";
            // 
            // B_SaveBack
            // 
            this.B_SaveBack.Location = new System.Drawing.Point(92, 112);
            this.B_SaveBack.Name = "B_SaveBack";
            this.B_SaveBack.Size = new System.Drawing.Size(83, 23);
            this.B_SaveBack.TabIndex = 6;
            this.B_SaveBack.Text = "Save";
            this.toolTip1.SetToolTip(this.B_SaveBack, "Save QSL Back");
            this.B_SaveBack.UseVisualStyleBackColor = true;
            this.B_SaveBack.Click += new System.EventHandler(this.B_SaveBack_Click);
            // 
            // B_PrintBack
            // 
            this.B_PrintBack.Location = new System.Drawing.Point(92, 138);
            this.B_PrintBack.Name = "B_PrintBack";
            this.B_PrintBack.Size = new System.Drawing.Size(83, 23);
            this.B_PrintBack.TabIndex = 9;
            this.B_PrintBack.Text = "Print ";
            this.toolTip1.SetToolTip(this.B_PrintBack, "Print QSL Back");
            this.B_PrintBack.UseVisualStyleBackColor = true;
            this.B_PrintBack.Click += new System.EventHandler(this.B_PrintBack_Click);
            // 
            // B_ComposeFromLog
            // 
            this.B_ComposeFromLog.Location = new System.Drawing.Point(92, 83);
            this.B_ComposeFromLog.Name = "B_ComposeFromLog";
            this.B_ComposeFromLog.Size = new System.Drawing.Size(83, 23);
            this.B_ComposeFromLog.TabIndex = 3;
            this.B_ComposeFromLog.Text = "Compose Log";
            this.toolTip1.SetToolTip(this.B_ComposeFromLog, "Compose Documents from Log Entries");
            this.toolTip2.SetToolTip(this.B_ComposeFromLog, "Multiple Pages May Be Created");
            this.B_ComposeFromLog.UseVisualStyleBackColor = true;
            this.B_ComposeFromLog.Click += new System.EventHandler(this.B_UseLog_Click);
            // 
            // B_UpdateLog
            // 
            this.B_UpdateLog.Location = new System.Drawing.Point(180, 83);
            this.B_UpdateLog.Name = "B_UpdateLog";
            this.B_UpdateLog.Size = new System.Drawing.Size(83, 23);
            this.B_UpdateLog.TabIndex = 4;
            this.B_UpdateLog.Text = "Update Log";
            this.toolTip1.SetToolTip(this.B_UpdateLog, "Update Log QSO QSL Status");
            this.toolTip2.SetToolTip(this.B_UpdateLog, "QSL_SENT = \"Y\", QSLSDATE = current date");
            this.B_UpdateLog.UseVisualStyleBackColor = true;
            this.B_UpdateLog.Click += new System.EventHandler(this.B_UpdateLog_Click);
            // 
            // L_Envelope_Filename
            // 
            this.L_Envelope_Filename.AutoSize = true;
            this.L_Envelope_Filename.Location = new System.Drawing.Point(5, 628);
            this.L_Envelope_Filename.Name = "L_Envelope_Filename";
            this.L_Envelope_Filename.Size = new System.Drawing.Size(55, 13);
            this.L_Envelope_Filename.TabIndex = 46;
            this.L_Envelope_Filename.Text = "Envelope:";
            this.toolTip1.SetToolTip(this.L_Envelope_Filename, "Envelope Filename");
            // 
            // L_QSL_Back_Filename
            // 
            this.L_QSL_Back_Filename.AutoSize = true;
            this.L_QSL_Back_Filename.Location = new System.Drawing.Point(5, 612);
            this.L_QSL_Back_Filename.Name = "L_QSL_Back_Filename";
            this.L_QSL_Back_Filename.Size = new System.Drawing.Size(59, 13);
            this.L_QSL_Back_Filename.TabIndex = 47;
            this.L_QSL_Back_Filename.Text = "QSL Back:";
            this.toolTip1.SetToolTip(this.L_QSL_Back_Filename, "QSL Back Filename");
            // 
            // L_QSL_Front_Filename
            // 
            this.L_QSL_Front_Filename.AutoSize = true;
            this.L_QSL_Front_Filename.Location = new System.Drawing.Point(5, 596);
            this.L_QSL_Front_Filename.Name = "L_QSL_Front_Filename";
            this.L_QSL_Front_Filename.Size = new System.Drawing.Size(58, 13);
            this.L_QSL_Front_Filename.TabIndex = 48;
            this.L_QSL_Front_Filename.Text = "QSL Front:";
            this.toolTip1.SetToolTip(this.L_QSL_Front_Filename, "QSL Front Filename");
            // 
            // B_BatchSizeDefault
            // 
            this.B_BatchSizeDefault.Location = new System.Drawing.Point(92, 228);
            this.B_BatchSizeDefault.Name = "B_BatchSizeDefault";
            this.B_BatchSizeDefault.Size = new System.Drawing.Size(83, 23);
            this.B_BatchSizeDefault.TabIndex = 16;
            this.B_BatchSizeDefault.Text = "0";
            this.toolTip1.SetToolTip(this.B_BatchSizeDefault, "Set Batch Size to Default");
            this.toolTip2.SetToolTip(this.B_BatchSizeDefault, "Default Batch Size Shows on Button Face");
            this.B_BatchSizeDefault.UseVisualStyleBackColor = true;
            this.B_BatchSizeDefault.Click += new System.EventHandler(this.B_BatchSize_Click);
            // 
            // TW_BatchSize
            // 
            this.TW_BatchSize.Location = new System.Drawing.Point(5, 231);
            this.TW_BatchSize.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.TW_BatchSize.Name = "TW_BatchSize";
            this.TW_BatchSize.Size = new System.Drawing.Size(83, 20);
            this.TW_BatchSize.TabIndex = 15;
            this.toolTip2.SetToolTip(this.TW_BatchSize, "Enter Value\r\nUse Up or Down Arrows to Adjust Value\r\nZERO is UNLIMITED");
            this.toolTip1.SetToolTip(this.TW_BatchSize, "Set Batch Size");
            // 
            // CK_USA_Only
            // 
            this.CK_USA_Only.AutoSize = true;
            this.CK_USA_Only.Location = new System.Drawing.Point(8, 423);
            this.CK_USA_Only.Name = "CK_USA_Only";
            this.CK_USA_Only.Size = new System.Drawing.Size(72, 17);
            this.CK_USA_Only.TabIndex = 17;
            this.CK_USA_Only.Text = "USA Only";
            this.toolTip1.SetToolTip(this.CK_USA_Only, "Select USA Only");
            this.CK_USA_Only.UseVisualStyleBackColor = true;
            // 
            // CK_QSL_BureauOnly
            // 
            this.CK_QSL_BureauOnly.AutoSize = true;
            this.CK_QSL_BureauOnly.Location = new System.Drawing.Point(8, 455);
            this.CK_QSL_BureauOnly.Name = "CK_QSL_BureauOnly";
            this.CK_QSL_BureauOnly.Size = new System.Drawing.Size(84, 17);
            this.CK_QSL_BureauOnly.TabIndex = 18;
            this.CK_QSL_BureauOnly.Text = "QSL Bureau";
            this.toolTip1.SetToolTip(this.CK_QSL_BureauOnly, "Select Countries where ARRL QSL Bureau Works");
            this.CK_QSL_BureauOnly.UseVisualStyleBackColor = true;
            // 
            // CK_SortBy_DXCC_CountryCode
            // 
            this.CK_SortBy_DXCC_CountryCode.AutoSize = true;
            this.CK_SortBy_DXCC_CountryCode.Location = new System.Drawing.Point(8, 508);
            this.CK_SortBy_DXCC_CountryCode.Name = "CK_SortBy_DXCC_CountryCode";
            this.CK_SortBy_DXCC_CountryCode.Size = new System.Drawing.Size(159, 17);
            this.CK_SortBy_DXCC_CountryCode.TabIndex = 20;
            this.CK_SortBy_DXCC_CountryCode.Text = "Sort By DXCC Country Code";
            this.toolTip1.SetToolTip(this.CK_SortBy_DXCC_CountryCode, "Sort by Country Code");
            this.toolTip2.SetToolTip(this.CK_SortBy_DXCC_CountryCode, "1st Sort Priority");
            this.CK_SortBy_DXCC_CountryCode.UseVisualStyleBackColor = true;
            // 
            // CK_RcvdAndNotSent
            // 
            this.CK_RcvdAndNotSent.AutoSize = true;
            this.CK_RcvdAndNotSent.Location = new System.Drawing.Point(8, 355);
            this.CK_RcvdAndNotSent.Name = "CK_RcvdAndNotSent";
            this.CK_RcvdAndNotSent.Size = new System.Drawing.Size(135, 17);
            this.CK_RcvdAndNotSent.TabIndex = 19;
            this.CK_RcvdAndNotSent.Text = "RCVD and NOT SENT";
            this.toolTip1.SetToolTip(this.CK_RcvdAndNotSent, "Select QSOs where QSL Received but QSL NOT Sent\r\n");
            this.toolTip2.SetToolTip(this.CK_RcvdAndNotSent, "QSL_RCVD=\"Y\" and QSL_SENT=\"N\"");
            this.CK_RcvdAndNotSent.UseVisualStyleBackColor = true;
            // 
            // CK_SortMostRecentFirst
            // 
            this.CK_SortMostRecentFirst.AutoSize = true;
            this.CK_SortMostRecentFirst.Location = new System.Drawing.Point(8, 556);
            this.CK_SortMostRecentFirst.Name = "CK_SortMostRecentFirst";
            this.CK_SortMostRecentFirst.Size = new System.Drawing.Size(131, 17);
            this.CK_SortMostRecentFirst.TabIndex = 21;
            this.CK_SortMostRecentFirst.Text = "Sort Most Recent First";
            this.toolTip1.SetToolTip(this.CK_SortMostRecentFirst, "Sort Most Recent First");
            this.toolTip2.SetToolTip(this.CK_SortMostRecentFirst, "4th Sort Priority");
            this.CK_SortMostRecentFirst.UseVisualStyleBackColor = true;
            // 
            // B_BatchSizeUnlimited
            // 
            this.B_BatchSizeUnlimited.Location = new System.Drawing.Point(180, 228);
            this.B_BatchSizeUnlimited.Name = "B_BatchSizeUnlimited";
            this.B_BatchSizeUnlimited.Size = new System.Drawing.Size(83, 23);
            this.B_BatchSizeUnlimited.TabIndex = 59;
            this.B_BatchSizeUnlimited.Text = "Unlimited";
            this.toolTip1.SetToolTip(this.B_BatchSizeUnlimited, "Set Batch Size to UNLIMITED");
            this.toolTip2.SetToolTip(this.B_BatchSizeUnlimited, "UNLIMITED is ZERO");
            this.B_BatchSizeUnlimited.UseVisualStyleBackColor = true;
            this.B_BatchSizeUnlimited.Click += new System.EventHandler(this.B_BatchSizeUnlimited_Click);
            // 
            // CK_USPS_Only
            // 
            this.CK_USPS_Only.AutoSize = true;
            this.CK_USPS_Only.Location = new System.Drawing.Point(8, 439);
            this.CK_USPS_Only.Name = "CK_USPS_Only";
            this.CK_USPS_Only.Size = new System.Drawing.Size(79, 17);
            this.CK_USPS_Only.TabIndex = 60;
            this.CK_USPS_Only.Text = "USPS Only";
            this.toolTip1.SetToolTip(this.CK_USPS_Only, "Select USA Only");
            this.toolTip2.SetToolTip(this.CK_USPS_Only, "CONUS, Territories where USPS Operates");
            this.CK_USPS_Only.UseVisualStyleBackColor = true;
            // 
            // CK_PrintQueued
            // 
            this.CK_PrintQueued.AutoSize = true;
            this.CK_PrintQueued.Location = new System.Drawing.Point(8, 325);
            this.CK_PrintQueued.Name = "CK_PrintQueued";
            this.CK_PrintQueued.Size = new System.Drawing.Size(88, 17);
            this.CK_PrintQueued.TabIndex = 61;
            this.CK_PrintQueued.Text = "Print Queued";
            this.toolTip1.SetToolTip(this.CK_PrintQueued, "Select Queued QSOs");
            this.toolTip2.SetToolTip(this.CK_PrintQueued, "QSL_SENT = \"Q\"");
            this.CK_PrintQueued.UseVisualStyleBackColor = true;
            // 
            // CK_NON_USA
            // 
            this.CK_NON_USA.AutoSize = true;
            this.CK_NON_USA.Location = new System.Drawing.Point(104, 423);
            this.CK_NON_USA.Name = "CK_NON_USA";
            this.CK_NON_USA.Size = new System.Drawing.Size(75, 17);
            this.CK_NON_USA.TabIndex = 63;
            this.CK_NON_USA.Text = "NON USA";
            this.toolTip1.SetToolTip(this.CK_NON_USA, "Select NON USA Only");
            this.CK_NON_USA.UseVisualStyleBackColor = true;
            // 
            // CK_NON_USPS
            // 
            this.CK_NON_USPS.AutoSize = true;
            this.CK_NON_USPS.Location = new System.Drawing.Point(104, 439);
            this.CK_NON_USPS.Name = "CK_NON_USPS";
            this.CK_NON_USPS.Size = new System.Drawing.Size(82, 17);
            this.CK_NON_USPS.TabIndex = 64;
            this.CK_NON_USPS.Text = "NON USPS";
            this.toolTip1.SetToolTip(this.CK_NON_USPS, "Select USA Only");
            this.toolTip2.SetToolTip(this.CK_NON_USPS, "CONUS, Territories where USPS does NOT Operate");
            this.CK_NON_USPS.UseVisualStyleBackColor = true;
            // 
            // CK_NON_QSL_Bureau
            // 
            this.CK_NON_QSL_Bureau.AutoSize = true;
            this.CK_NON_QSL_Bureau.Location = new System.Drawing.Point(104, 455);
            this.CK_NON_QSL_Bureau.Name = "CK_NON_QSL_Bureau";
            this.CK_NON_QSL_Bureau.Size = new System.Drawing.Size(111, 17);
            this.CK_NON_QSL_Bureau.TabIndex = 65;
            this.CK_NON_QSL_Bureau.Text = "NON QSL Bureau";
            this.toolTip1.SetToolTip(this.CK_NON_QSL_Bureau, "Select Countries where ARRL QSL Bureau Does NOT Work");
            this.CK_NON_QSL_Bureau.UseVisualStyleBackColor = true;
            // 
            // CK_Sort_QSL_ManagerCallsign
            // 
            this.CK_Sort_QSL_ManagerCallsign.AutoSize = true;
            this.CK_Sort_QSL_ManagerCallsign.Location = new System.Drawing.Point(8, 540);
            this.CK_Sort_QSL_ManagerCallsign.Name = "CK_Sort_QSL_ManagerCallsign";
            this.CK_Sort_QSL_ManagerCallsign.Size = new System.Drawing.Size(167, 17);
            this.CK_Sort_QSL_ManagerCallsign.TabIndex = 66;
            this.CK_Sort_QSL_ManagerCallsign.Text = "Sort by QSL Manager Callsign";
            this.toolTip1.SetToolTip(this.CK_Sort_QSL_ManagerCallsign, "Sort by QSL Manager Callsign");
            this.toolTip2.SetToolTip(this.CK_Sort_QSL_ManagerCallsign, "3rd Sort Priority");
            this.CK_Sort_QSL_ManagerCallsign.UseVisualStyleBackColor = true;
            // 
            // CK_With_QSL_ManagerCallsign
            // 
            this.CK_With_QSL_ManagerCallsign.AutoSize = true;
            this.CK_With_QSL_ManagerCallsign.Location = new System.Drawing.Point(8, 370);
            this.CK_With_QSL_ManagerCallsign.Name = "CK_With_QSL_ManagerCallsign";
            this.CK_With_QSL_ManagerCallsign.Size = new System.Drawing.Size(132, 17);
            this.CK_With_QSL_ManagerCallsign.TabIndex = 67;
            this.CK_With_QSL_ManagerCallsign.Text = "With QSL Mgr Callsign";
            this.toolTip1.SetToolTip(this.CK_With_QSL_ManagerCallsign, "Select QSOs where QSL Manager Callsign Present");
            this.CK_With_QSL_ManagerCallsign.UseVisualStyleBackColor = true;
            // 
            // CK_PreviewSelections
            // 
            this.CK_PreviewSelections.AutoSize = true;
            this.CK_PreviewSelections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CK_PreviewSelections.Location = new System.Drawing.Point(196, 309);
            this.CK_PreviewSelections.Name = "CK_PreviewSelections";
            this.CK_PreviewSelections.Size = new System.Drawing.Size(134, 17);
            this.CK_PreviewSelections.TabIndex = 68;
            this.CK_PreviewSelections.Text = "Preview Selections";
            this.toolTip1.SetToolTip(this.CK_PreviewSelections, "Preview Selection List Without Composing");
            this.CK_PreviewSelections.UseVisualStyleBackColor = true;
            // 
            // CK_NON_QSL_BureauMembersOnly
            // 
            this.CK_NON_QSL_BureauMembersOnly.AutoSize = true;
            this.CK_NON_QSL_BureauMembersOnly.Location = new System.Drawing.Point(104, 471);
            this.CK_NON_QSL_BureauMembersOnly.Name = "CK_NON_QSL_BureauMembersOnly";
            this.CK_NON_QSL_BureauMembersOnly.Size = new System.Drawing.Size(120, 17);
            this.CK_NON_QSL_BureauMembersOnly.TabIndex = 70;
            this.CK_NON_QSL_BureauMembersOnly.Text = "NON Members Only";
            this.toolTip1.SetToolTip(this.CK_NON_QSL_BureauMembersOnly, "Select Countries where QSL Bureau Delivers to Non Members");
            this.CK_NON_QSL_BureauMembersOnly.UseVisualStyleBackColor = true;
            // 
            // CK_QSL_BureauMembersOnly
            // 
            this.CK_QSL_BureauMembersOnly.AutoSize = true;
            this.CK_QSL_BureauMembersOnly.Location = new System.Drawing.Point(8, 471);
            this.CK_QSL_BureauMembersOnly.Name = "CK_QSL_BureauMembersOnly";
            this.CK_QSL_BureauMembersOnly.Size = new System.Drawing.Size(93, 17);
            this.CK_QSL_BureauMembersOnly.TabIndex = 69;
            this.CK_QSL_BureauMembersOnly.Text = "Members Only";
            this.toolTip1.SetToolTip(this.CK_QSL_BureauMembersOnly, "Select Countries whose QSL Bureaus only deliver to Members");
            this.CK_QSL_BureauMembersOnly.UseVisualStyleBackColor = true;
            // 
            // CK_SortByCountryMasterPrefix
            // 
            this.CK_SortByCountryMasterPrefix.AutoSize = true;
            this.CK_SortByCountryMasterPrefix.Location = new System.Drawing.Point(8, 524);
            this.CK_SortByCountryMasterPrefix.Name = "CK_SortByCountryMasterPrefix";
            this.CK_SortByCountryMasterPrefix.Size = new System.Drawing.Size(163, 17);
            this.CK_SortByCountryMasterPrefix.TabIndex = 71;
            this.CK_SortByCountryMasterPrefix.Text = "Sort By Country Master Prefix";
            this.toolTip1.SetToolTip(this.CK_SortByCountryMasterPrefix, "Sort by Master Prefix");
            this.toolTip2.SetToolTip(this.CK_SortByCountryMasterPrefix, "2nd Sort Priority");
            this.CK_SortByCountryMasterPrefix.UseVisualStyleBackColor = true;
            // 
            // B_ClearSelections
            // 
            this.B_ClearSelections.Location = new System.Drawing.Point(244, 258);
            this.B_ClearSelections.Name = "B_ClearSelections";
            this.B_ClearSelections.Size = new System.Drawing.Size(66, 45);
            this.B_ClearSelections.TabIndex = 72;
            this.B_ClearSelections.Text = "Clear Selections";
            this.toolTip1.SetToolTip(this.B_ClearSelections, "Clear Selections");
            this.toolTip2.SetToolTip(this.B_ClearSelections, "Set All Selections and Sorting to Default");
            this.B_ClearSelections.UseVisualStyleBackColor = true;
            this.B_ClearSelections.Click += new System.EventHandler(this.B_ClearSelections_Click);
            // 
            // CK_NotSent
            // 
            this.CK_NotSent.AutoSize = true;
            this.CK_NotSent.Location = new System.Drawing.Point(8, 340);
            this.CK_NotSent.Name = "CK_NotSent";
            this.CK_NotSent.Size = new System.Drawing.Size(81, 17);
            this.CK_NotSent.TabIndex = 78;
            this.CK_NotSent.Text = "NOT SENT";
            this.toolTip1.SetToolTip(this.CK_NotSent, "Select QSOs where QSL NOT Sent");
            this.toolTip2.SetToolTip(this.CK_NotSent, "QSL_SENT = \"N\"");
            this.CK_NotSent.UseVisualStyleBackColor = true;
            // 
            // CK_WithMailingAddress
            // 
            this.CK_WithMailingAddress.AutoSize = true;
            this.CK_WithMailingAddress.Location = new System.Drawing.Point(8, 385);
            this.CK_WithMailingAddress.Name = "CK_WithMailingAddress";
            this.CK_WithMailingAddress.Size = new System.Drawing.Size(125, 17);
            this.CK_WithMailingAddress.TabIndex = 79;
            this.CK_WithMailingAddress.Text = "With Mailing Address";
            this.toolTip1.SetToolTip(this.CK_WithMailingAddress, "Select QSOs where Mailing Address is Present\r\n");
            this.CK_WithMailingAddress.UseVisualStyleBackColor = true;
            // 
            // CK_NeedDXCC
            // 
            this.CK_NeedDXCC.AutoSize = true;
            this.CK_NeedDXCC.Location = new System.Drawing.Point(227, 423);
            this.CK_NeedDXCC.Name = "CK_NeedDXCC";
            this.CK_NeedDXCC.Size = new System.Drawing.Size(55, 17);
            this.CK_NeedDXCC.TabIndex = 81;
            this.CK_NeedDXCC.Text = "DXCC";
            this.toolTip1.SetToolTip(this.CK_NeedDXCC, "Select QSOs Needed for DXCC");
            this.CK_NeedDXCC.UseVisualStyleBackColor = true;
            // 
            // CK_NeedState
            // 
            this.CK_NeedState.AutoSize = true;
            this.CK_NeedState.Location = new System.Drawing.Point(227, 439);
            this.CK_NeedState.Name = "CK_NeedState";
            this.CK_NeedState.Size = new System.Drawing.Size(51, 17);
            this.CK_NeedState.TabIndex = 82;
            this.CK_NeedState.Text = "State";
            this.toolTip1.SetToolTip(this.CK_NeedState, "Select QSOs Needed for WAS");
            this.CK_NeedState.UseVisualStyleBackColor = true;
            // 
            // CK_NeedGrid
            // 
            this.CK_NeedGrid.AutoSize = true;
            this.CK_NeedGrid.Location = new System.Drawing.Point(227, 455);
            this.CK_NeedGrid.Name = "CK_NeedGrid";
            this.CK_NeedGrid.Size = new System.Drawing.Size(45, 17);
            this.CK_NeedGrid.TabIndex = 83;
            this.CK_NeedGrid.Text = "Grid";
            this.toolTip1.SetToolTip(this.CK_NeedGrid, "Select QSOs Needed for VUCC");
            this.CK_NeedGrid.UseVisualStyleBackColor = true;
            // 
            // CK_NeedCounty
            // 
            this.CK_NeedCounty.AutoSize = true;
            this.CK_NeedCounty.Location = new System.Drawing.Point(227, 471);
            this.CK_NeedCounty.Name = "CK_NeedCounty";
            this.CK_NeedCounty.Size = new System.Drawing.Size(59, 17);
            this.CK_NeedCounty.TabIndex = 84;
            this.CK_NeedCounty.Text = "County";
            this.toolTip1.SetToolTip(this.CK_NeedCounty, "Select QSOs Needed for County Hunters");
            this.CK_NeedCounty.UseVisualStyleBackColor = true;
            // 
            // CK_NeedZone
            // 
            this.CK_NeedZone.AutoSize = true;
            this.CK_NeedZone.Location = new System.Drawing.Point(227, 487);
            this.CK_NeedZone.Name = "CK_NeedZone";
            this.CK_NeedZone.Size = new System.Drawing.Size(51, 17);
            this.CK_NeedZone.TabIndex = 86;
            this.CK_NeedZone.Text = "Zone";
            this.toolTip1.SetToolTip(this.CK_NeedZone, "Select QSOs Needed for WAZ");
            this.CK_NeedZone.UseVisualStyleBackColor = true;
            // 
            // CK_NeedBand
            // 
            this.CK_NeedBand.AutoSize = true;
            this.CK_NeedBand.Location = new System.Drawing.Point(281, 423);
            this.CK_NeedBand.Name = "CK_NeedBand";
            this.CK_NeedBand.Size = new System.Drawing.Size(51, 17);
            this.CK_NeedBand.TabIndex = 87;
            this.CK_NeedBand.Text = "Band";
            this.toolTip1.SetToolTip(this.CK_NeedBand, "Select QSOs Needed on Band");
            this.CK_NeedBand.UseVisualStyleBackColor = true;
            // 
            // CK_NeedMode
            // 
            this.CK_NeedMode.AutoSize = true;
            this.CK_NeedMode.Location = new System.Drawing.Point(281, 439);
            this.CK_NeedMode.Name = "CK_NeedMode";
            this.CK_NeedMode.Size = new System.Drawing.Size(53, 17);
            this.CK_NeedMode.TabIndex = 88;
            this.CK_NeedMode.Text = "Mode";
            this.toolTip1.SetToolTip(this.CK_NeedMode, "Select QSOs Needed for Mode");
            this.CK_NeedMode.UseVisualStyleBackColor = true;
            // 
            // DT_FromDateTime
            // 
            this.DT_FromDateTime.Location = new System.Drawing.Point(50, 258);
            this.DT_FromDateTime.Name = "DT_FromDateTime";
            this.DT_FromDateTime.Size = new System.Drawing.Size(188, 20);
            this.DT_FromDateTime.TabIndex = 74;
            this.toolTip2.SetToolTip(this.DT_FromDateTime, "Select QSO Date >= From Date");
            this.toolTip1.SetToolTip(this.DT_FromDateTime, "From Date");
            // 
            // DT_ToDateTime
            // 
            this.DT_ToDateTime.Location = new System.Drawing.Point(50, 281);
            this.DT_ToDateTime.Name = "DT_ToDateTime";
            this.DT_ToDateTime.Size = new System.Drawing.Size(188, 20);
            this.DT_ToDateTime.TabIndex = 75;
            this.toolTip2.SetToolTip(this.DT_ToDateTime, "Select QSO Date <= To Date");
            this.toolTip1.SetToolTip(this.DT_ToDateTime, "To Date");
            // 
            // B_QRZ
            // 
            this.B_QRZ.Location = new System.Drawing.Point(458, 285);
            this.B_QRZ.Name = "B_QRZ";
            this.B_QRZ.Size = new System.Drawing.Size(83, 23);
            this.B_QRZ.TabIndex = 89;
            this.B_QRZ.Text = "QRZ.com";
            this.toolTip1.SetToolTip(this.B_QRZ, "Apply QRZ.com callsign lookup to Mailing Address");
            this.toolTip2.SetToolTip(this.B_QRZ, "UNLIMITED is ZERO");
            this.B_QRZ.UseVisualStyleBackColor = true;
            this.B_QRZ.Click += new System.EventHandler(this.B_QRZ_Click);
            // 
            // toolTip2
            // 
            this.toolTip2.AutomaticDelay = 5000;
            this.toolTip2.IsBalloon = true;
            // 
            // L_BatchSize
            // 
            this.L_BatchSize.AutoSize = true;
            this.L_BatchSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_BatchSize.Location = new System.Drawing.Point(5, 215);
            this.L_BatchSize.Name = "L_BatchSize";
            this.L_BatchSize.Size = new System.Drawing.Size(72, 13);
            this.L_BatchSize.TabIndex = 50;
            this.L_BatchSize.Text = "Batch Size:";
            // 
            // L_Filenames
            // 
            this.L_Filenames.AutoSize = true;
            this.L_Filenames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Filenames.Location = new System.Drawing.Point(5, 580);
            this.L_Filenames.Name = "L_Filenames";
            this.L_Filenames.Size = new System.Drawing.Size(67, 13);
            this.L_Filenames.TabIndex = 58;
            this.L_Filenames.Text = "Filenames:";
            // 
            // L_StatusSelections
            // 
            this.L_StatusSelections.AutoSize = true;
            this.L_StatusSelections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_StatusSelections.Location = new System.Drawing.Point(5, 309);
            this.L_StatusSelections.Name = "L_StatusSelections";
            this.L_StatusSelections.Size = new System.Drawing.Size(110, 13);
            this.L_StatusSelections.TabIndex = 62;
            this.L_StatusSelections.Text = "Status Selections:";
            // 
            // L_Sorting
            // 
            this.L_Sorting.AutoSize = true;
            this.L_Sorting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_Sorting.Location = new System.Drawing.Point(5, 492);
            this.L_Sorting.Name = "L_Sorting";
            this.L_Sorting.Size = new System.Drawing.Size(51, 13);
            this.L_Sorting.TabIndex = 73;
            this.L_Sorting.Text = "Sorting:";
            // 
            // L_FromDate
            // 
            this.L_FromDate.AutoSize = true;
            this.L_FromDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_FromDate.Location = new System.Drawing.Point(4, 262);
            this.L_FromDate.Name = "L_FromDate";
            this.L_FromDate.Size = new System.Drawing.Size(38, 13);
            this.L_FromDate.TabIndex = 76;
            this.L_FromDate.Text = "From:";
            // 
            // L_ToDate
            // 
            this.L_ToDate.AutoSize = true;
            this.L_ToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ToDate.Location = new System.Drawing.Point(5, 285);
            this.L_ToDate.Name = "L_ToDate";
            this.L_ToDate.Size = new System.Drawing.Size(26, 13);
            this.L_ToDate.TabIndex = 77;
            this.L_ToDate.Text = "To:";
            // 
            // L_DXCC_CodeSelections
            // 
            this.L_DXCC_CodeSelections.AutoSize = true;
            this.L_DXCC_CodeSelections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_DXCC_CodeSelections.Location = new System.Drawing.Point(5, 407);
            this.L_DXCC_CodeSelections.Name = "L_DXCC_CodeSelections";
            this.L_DXCC_CodeSelections.Size = new System.Drawing.Size(140, 13);
            this.L_DXCC_CodeSelections.TabIndex = 80;
            this.L_DXCC_CodeSelections.Text = "DXCC Code Selections:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(224, 407);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 85;
            this.label2.Text = "Need Selections:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MSI_Configure});
            this.menuStrip1.Location = new System.Drawing.Point(180, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(80, 24);
            this.menuStrip1.TabIndex = 90;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MSI_Configure
            // 
            this.MSI_Configure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MSI_Configure_EditConfigFile,
            this.MSI_Configure_ResetConfigFile,
            this.MSI_Configure_QRZ_Login});
            this.MSI_Configure.Name = "MSI_Configure";
            this.MSI_Configure.Size = new System.Drawing.Size(72, 20);
            this.MSI_Configure.Text = "Configure";
            // 
            // MSI_Configure_EditConfigFile
            // 
            this.MSI_Configure_EditConfigFile.Name = "MSI_Configure_EditConfigFile";
            this.MSI_Configure_EditConfigFile.Size = new System.Drawing.Size(162, 22);
            this.MSI_Configure_EditConfigFile.Text = "Edit Config File";
            this.MSI_Configure_EditConfigFile.Click += new System.EventHandler(this.MSI_Configure_EditConfigFile_Click);
            // 
            // MSI_Configure_ResetConfigFile
            // 
            this.MSI_Configure_ResetConfigFile.Name = "MSI_Configure_ResetConfigFile";
            this.MSI_Configure_ResetConfigFile.Size = new System.Drawing.Size(162, 22);
            this.MSI_Configure_ResetConfigFile.Text = "Reset Config File";
            this.MSI_Configure_ResetConfigFile.Click += new System.EventHandler(this.MSI_Configure_ResetConfigFile_Click);
            // 
            // MSI_Configure_QRZ_Login
            // 
            this.MSI_Configure_QRZ_Login.Name = "MSI_Configure_QRZ_Login";
            this.MSI_Configure_QRZ_Login.Size = new System.Drawing.Size(162, 22);
            this.MSI_Configure_QRZ_Login.Text = "QRZ Login";
            this.MSI_Configure_QRZ_Login.Click += new System.EventHandler(this.MSI_Configure_QRZ_Login_Click);
            // 
            // QSL_Printer_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 669);
            this.Controls.Add(this.B_QRZ);
            this.Controls.Add(this.CK_NeedMode);
            this.Controls.Add(this.CK_NeedBand);
            this.Controls.Add(this.CK_NeedZone);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CK_NeedCounty);
            this.Controls.Add(this.CK_NeedGrid);
            this.Controls.Add(this.CK_NeedState);
            this.Controls.Add(this.CK_NeedDXCC);
            this.Controls.Add(this.L_DXCC_CodeSelections);
            this.Controls.Add(this.CK_WithMailingAddress);
            this.Controls.Add(this.CK_NotSent);
            this.Controls.Add(this.L_ToDate);
            this.Controls.Add(this.L_FromDate);
            this.Controls.Add(this.DT_ToDateTime);
            this.Controls.Add(this.DT_FromDateTime);
            this.Controls.Add(this.L_Sorting);
            this.Controls.Add(this.B_ClearSelections);
            this.Controls.Add(this.CK_SortByCountryMasterPrefix);
            this.Controls.Add(this.CK_NON_QSL_BureauMembersOnly);
            this.Controls.Add(this.CK_QSL_BureauMembersOnly);
            this.Controls.Add(this.CK_PreviewSelections);
            this.Controls.Add(this.CK_With_QSL_ManagerCallsign);
            this.Controls.Add(this.CK_Sort_QSL_ManagerCallsign);
            this.Controls.Add(this.CK_NON_QSL_Bureau);
            this.Controls.Add(this.CK_NON_USPS);
            this.Controls.Add(this.CK_NON_USA);
            this.Controls.Add(this.L_StatusSelections);
            this.Controls.Add(this.CK_PrintQueued);
            this.Controls.Add(this.CK_USPS_Only);
            this.Controls.Add(this.B_BatchSizeUnlimited);
            this.Controls.Add(this.L_Filenames);
            this.Controls.Add(this.CK_SortMostRecentFirst);
            this.Controls.Add(this.CK_RcvdAndNotSent);
            this.Controls.Add(this.CK_SortBy_DXCC_CountryCode);
            this.Controls.Add(this.CK_QSL_BureauOnly);
            this.Controls.Add(this.CK_USA_Only);
            this.Controls.Add(this.TW_BatchSize);
            this.Controls.Add(this.B_BatchSizeDefault);
            this.Controls.Add(this.L_BatchSize);
            this.Controls.Add(this.B_UpdateLog);
            this.Controls.Add(this.B_ComposeFromLog);
            this.Controls.Add(this.L_QSL_Front_Filename);
            this.Controls.Add(this.L_QSL_Back_Filename);
            this.Controls.Add(this.L_Envelope_Filename);
            this.Controls.Add(this.B_PrintBack);
            this.Controls.Add(this.B_SaveBack);
            this.Controls.Add(this.L_QSL_Back);
            this.Controls.Add(this.B_CloseFront);
            this.Controls.Add(this.B_CloseBack);
            this.Controls.Add(this.L_InputData);
            this.Controls.Add(this.T_Data);
            this.Controls.Add(this.B_ClearForm);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.T_Band);
            this.Controls.Add(this.B_Quit);
            this.Controls.Add(this.L_Envelope);
            this.Controls.Add(this.L_QSL_Front);
            this.Controls.Add(this.B_CloseEnvelope);
            this.Controls.Add(this.B_PrintEnvelope);
            this.Controls.Add(this.B_SaveEnvelope);
            this.Controls.Add(this.B_OpenEnvelope);
            this.Controls.Add(this.T_Address);
            this.Controls.Add(this.L_Address);
            this.Controls.Add(this.L_Display);
            this.Controls.Add(this.T_Display);
            this.Controls.Add(this.B_Test);
            this.Controls.Add(this.L_QSL_MSG);
            this.Controls.Add(this.T_QSL_MSG);
            this.Controls.Add(this.B_Compose);
            this.Controls.Add(this.B_QuitVisio);
            this.Controls.Add(this.B_PrintFront);
            this.Controls.Add(this.B_SaveFront);
            this.Controls.Add(this.L_Comments);
            this.Controls.Add(this.T_Remarks);
            this.Controls.Add(this.L_Signal);
            this.Controls.Add(this.T_Signal);
            this.Controls.Add(this.L_Freq);
            this.Controls.Add(this.T_Freq);
            this.Controls.Add(this.L_Mode);
            this.Controls.Add(this.T_Mode);
            this.Controls.Add(this.L_Call);
            this.Controls.Add(this.T_Call);
            this.Controls.Add(this.L_Time);
            this.Controls.Add(this.T_Time);
            this.Controls.Add(this.L_Date);
            this.Controls.Add(this.T_Date);
            this.Controls.Add(this.B_OpenQSL);
            this.Controls.Add(this.menuStrip1);
            this.HelpButton = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QSL_Printer_Form";
            this.Text = "QSL Printer";
            this.Load += new System.EventHandler(this.QSL_Printer_Form_Load);
            this.Controls.SetChildIndex(this.menuStrip1, 0);
            this.Controls.SetChildIndex(this.B_OpenQSL, 0);
            this.Controls.SetChildIndex(this.T_Date, 0);
            this.Controls.SetChildIndex(this.L_Date, 0);
            this.Controls.SetChildIndex(this.T_Time, 0);
            this.Controls.SetChildIndex(this.L_Time, 0);
            this.Controls.SetChildIndex(this.T_Call, 0);
            this.Controls.SetChildIndex(this.L_Call, 0);
            this.Controls.SetChildIndex(this.T_Mode, 0);
            this.Controls.SetChildIndex(this.L_Mode, 0);
            this.Controls.SetChildIndex(this.T_Freq, 0);
            this.Controls.SetChildIndex(this.L_Freq, 0);
            this.Controls.SetChildIndex(this.T_Signal, 0);
            this.Controls.SetChildIndex(this.L_Signal, 0);
            this.Controls.SetChildIndex(this.T_Remarks, 0);
            this.Controls.SetChildIndex(this.L_Comments, 0);
            this.Controls.SetChildIndex(this.B_SaveFront, 0);
            this.Controls.SetChildIndex(this.B_PrintFront, 0);
            this.Controls.SetChildIndex(this.B_QuitVisio, 0);
            this.Controls.SetChildIndex(this.B_Compose, 0);
            this.Controls.SetChildIndex(this.T_QSL_MSG, 0);
            this.Controls.SetChildIndex(this.L_QSL_MSG, 0);
            this.Controls.SetChildIndex(this.B_Test, 0);
            this.Controls.SetChildIndex(this.T_Display, 0);
            this.Controls.SetChildIndex(this.L_Display, 0);
            this.Controls.SetChildIndex(this.L_Address, 0);
            this.Controls.SetChildIndex(this.T_Address, 0);
            this.Controls.SetChildIndex(this.B_OpenEnvelope, 0);
            this.Controls.SetChildIndex(this.B_SaveEnvelope, 0);
            this.Controls.SetChildIndex(this.B_PrintEnvelope, 0);
            this.Controls.SetChildIndex(this.B_CloseEnvelope, 0);
            this.Controls.SetChildIndex(this.L_QSL_Front, 0);
            this.Controls.SetChildIndex(this.L_Envelope, 0);
            this.Controls.SetChildIndex(this.B_Quit, 0);
            this.Controls.SetChildIndex(this.T_Band, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.B_ClearForm, 0);
            this.Controls.SetChildIndex(this.T_Data, 0);
            this.Controls.SetChildIndex(this.L_InputData, 0);
            this.Controls.SetChildIndex(this.B_CloseBack, 0);
            this.Controls.SetChildIndex(this.B_CloseFront, 0);
            this.Controls.SetChildIndex(this.L_QSL_Back, 0);
            this.Controls.SetChildIndex(this.B_SaveBack, 0);
            this.Controls.SetChildIndex(this.B_PrintBack, 0);
            this.Controls.SetChildIndex(this.L_Envelope_Filename, 0);
            this.Controls.SetChildIndex(this.L_QSL_Back_Filename, 0);
            this.Controls.SetChildIndex(this.L_QSL_Front_Filename, 0);
            this.Controls.SetChildIndex(this.B_ComposeFromLog, 0);
            this.Controls.SetChildIndex(this.B_UpdateLog, 0);
            this.Controls.SetChildIndex(this.L_BatchSize, 0);
            this.Controls.SetChildIndex(this.B_BatchSizeDefault, 0);
            this.Controls.SetChildIndex(this.TW_BatchSize, 0);
            this.Controls.SetChildIndex(this.CK_USA_Only, 0);
            this.Controls.SetChildIndex(this.CK_QSL_BureauOnly, 0);
            this.Controls.SetChildIndex(this.CK_SortBy_DXCC_CountryCode, 0);
            this.Controls.SetChildIndex(this.CK_RcvdAndNotSent, 0);
            this.Controls.SetChildIndex(this.CK_SortMostRecentFirst, 0);
            this.Controls.SetChildIndex(this.L_Filenames, 0);
            this.Controls.SetChildIndex(this.B_BatchSizeUnlimited, 0);
            this.Controls.SetChildIndex(this.CK_USPS_Only, 0);
            this.Controls.SetChildIndex(this.CK_PrintQueued, 0);
            this.Controls.SetChildIndex(this.L_StatusSelections, 0);
            this.Controls.SetChildIndex(this.CK_NON_USA, 0);
            this.Controls.SetChildIndex(this.CK_NON_USPS, 0);
            this.Controls.SetChildIndex(this.CK_NON_QSL_Bureau, 0);
            this.Controls.SetChildIndex(this.CK_Sort_QSL_ManagerCallsign, 0);
            this.Controls.SetChildIndex(this.CK_With_QSL_ManagerCallsign, 0);
            this.Controls.SetChildIndex(this.CK_PreviewSelections, 0);
            this.Controls.SetChildIndex(this.CK_QSL_BureauMembersOnly, 0);
            this.Controls.SetChildIndex(this.CK_NON_QSL_BureauMembersOnly, 0);
            this.Controls.SetChildIndex(this.CK_SortByCountryMasterPrefix, 0);
            this.Controls.SetChildIndex(this.B_ClearSelections, 0);
            this.Controls.SetChildIndex(this.L_Sorting, 0);
            this.Controls.SetChildIndex(this.DT_FromDateTime, 0);
            this.Controls.SetChildIndex(this.DT_ToDateTime, 0);
            this.Controls.SetChildIndex(this.L_FromDate, 0);
            this.Controls.SetChildIndex(this.L_ToDate, 0);
            this.Controls.SetChildIndex(this.CK_NotSent, 0);
            this.Controls.SetChildIndex(this.CK_WithMailingAddress, 0);
            this.Controls.SetChildIndex(this.L_DXCC_CodeSelections, 0);
            this.Controls.SetChildIndex(this.CK_NeedDXCC, 0);
            this.Controls.SetChildIndex(this.CK_NeedState, 0);
            this.Controls.SetChildIndex(this.CK_NeedGrid, 0);
            this.Controls.SetChildIndex(this.CK_NeedCounty, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.CK_NeedZone, 0);
            this.Controls.SetChildIndex(this.CK_NeedBand, 0);
            this.Controls.SetChildIndex(this.CK_NeedMode, 0);
            this.Controls.SetChildIndex(this.B_QRZ, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TW_BatchSize)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button B_OpenQSL;
        private System.Windows.Forms.TextBox T_Date;
        private System.Windows.Forms.Label L_Date;
        private System.Windows.Forms.Label L_Time;
        private System.Windows.Forms.TextBox T_Time;
        private System.Windows.Forms.Label L_Call;
        private System.Windows.Forms.TextBox T_Call;
        private System.Windows.Forms.Label L_Mode;
        private System.Windows.Forms.TextBox T_Mode;
        private System.Windows.Forms.Label L_Freq;
        private System.Windows.Forms.TextBox T_Freq;
        private System.Windows.Forms.Label L_Signal;
        private System.Windows.Forms.TextBox T_Signal;
        private System.Windows.Forms.Label L_Comments;
        private System.Windows.Forms.TextBox T_Remarks;
        private System.Windows.Forms.Button B_SaveFront;
        private System.Windows.Forms.Button B_PrintFront;
        private System.Windows.Forms.Button B_QuitVisio;
        private System.Windows.Forms.Button B_Compose;
        private System.Windows.Forms.Label L_QSL_MSG;
        private System.Windows.Forms.TextBox T_QSL_MSG;
        private System.Windows.Forms.Button B_Test;
        private System.Windows.Forms.TextBox T_Display;
        private System.Windows.Forms.Label L_Display;
        private System.Windows.Forms.Label L_Address;
        private System.Windows.Forms.TextBox T_Address;
        private System.Windows.Forms.Button B_OpenEnvelope;
        private System.Windows.Forms.Button B_SaveEnvelope;
        private System.Windows.Forms.Button B_PrintEnvelope;
        private System.Windows.Forms.Button B_CloseEnvelope;
        private System.Windows.Forms.Label L_QSL_Front;
        private System.Windows.Forms.Label L_Envelope;
        private System.Windows.Forms.Button B_Quit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox T_Band;
        private System.Windows.Forms.Button B_ClearForm;
        private System.Windows.Forms.TextBox T_Data;
        private System.Windows.Forms.Label L_InputData;
        private System.Windows.Forms.Button B_CloseBack;
        private System.Windows.Forms.Button B_CloseFront;
        private System.Windows.Forms.Label L_QSL_Back;
        private System.Windows.Forms.Button B_SaveBack;
        private System.Windows.Forms.Button B_PrintBack;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label L_Envelope_Filename;
        private System.Windows.Forms.Label L_QSL_Back_Filename;
        private System.Windows.Forms.Label L_QSL_Front_Filename;
        private System.Windows.Forms.Button B_ComposeFromLog;
        private System.Windows.Forms.Button B_UpdateLog;
        private System.Windows.Forms.Label L_BatchSize;
        private System.Windows.Forms.Button B_BatchSizeDefault;
        private System.Windows.Forms.NumericUpDown TW_BatchSize;
        private System.Windows.Forms.CheckBox CK_USA_Only;
        private System.Windows.Forms.CheckBox CK_QSL_BureauOnly;
        private System.Windows.Forms.CheckBox CK_SortBy_DXCC_CountryCode;
        private System.Windows.Forms.CheckBox CK_RcvdAndNotSent;
        private System.Windows.Forms.CheckBox CK_SortMostRecentFirst;
        private System.Windows.Forms.Label L_Filenames;
        private System.Windows.Forms.Button B_BatchSizeUnlimited;
        private System.Windows.Forms.CheckBox CK_USPS_Only;
        private System.Windows.Forms.CheckBox CK_PrintQueued;
        private System.Windows.Forms.Label L_StatusSelections;
        private System.Windows.Forms.CheckBox CK_NON_USA;
        private System.Windows.Forms.CheckBox CK_NON_USPS;
        private System.Windows.Forms.CheckBox CK_NON_QSL_Bureau;
        private System.Windows.Forms.CheckBox CK_Sort_QSL_ManagerCallsign;
        private System.Windows.Forms.CheckBox CK_With_QSL_ManagerCallsign;
        private System.Windows.Forms.CheckBox CK_PreviewSelections;
        private System.Windows.Forms.CheckBox CK_NON_QSL_BureauMembersOnly;
        private System.Windows.Forms.CheckBox CK_QSL_BureauMembersOnly;
        private System.Windows.Forms.CheckBox CK_SortByCountryMasterPrefix;
        private System.Windows.Forms.Button B_ClearSelections;
        private System.Windows.Forms.Label L_Sorting;
        private System.Windows.Forms.DateTimePicker DT_FromDateTime;
        private System.Windows.Forms.DateTimePicker DT_ToDateTime;
        private System.Windows.Forms.Label L_FromDate;
        private System.Windows.Forms.Label L_ToDate;
        private System.Windows.Forms.CheckBox CK_NotSent;
        private System.Windows.Forms.CheckBox CK_WithMailingAddress;
        private System.Windows.Forms.Label L_DXCC_CodeSelections;
        private System.Windows.Forms.CheckBox CK_NeedDXCC;
        private System.Windows.Forms.CheckBox CK_NeedState;
        private System.Windows.Forms.CheckBox CK_NeedGrid;
        private System.Windows.Forms.CheckBox CK_NeedCounty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox CK_NeedZone;
        private System.Windows.Forms.CheckBox CK_NeedBand;
        private System.Windows.Forms.CheckBox CK_NeedMode;
        private System.Windows.Forms.Button B_QRZ;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MSI_Configure;
        private System.Windows.Forms.ToolStripMenuItem MSI_Configure_EditConfigFile;
        private System.Windows.Forms.ToolStripMenuItem MSI_Configure_ResetConfigFile;
        private System.Windows.Forms.ToolStripMenuItem MSI_Configure_QRZ_Login;



    }
}
