/*
 * Fills QSL card and envelope drawings in Visio from contact data that arrives as a UDP XML
 * message, is typed into the form, or is selected from the Access log database. Contact data is
 * held in an XmlDocument symbol table: configuration sections rename and reformat its elements
 * (TranslateMacroNames, then TranslateMacroValues) and map them to and from form fields.
 * ComposeVisioDocument copies a template's first page to a new page and EvaluateMacros replaces
 * markers such as <:C:> in each shape with symbol values. LoadMacroPatterns must run before any
 * substitution, because the marker regex starts empty. ComposeFromLog records which log rows it
 * composed, so UpdateLog_QSLs_Sent marks exactly those rows as sent; the other handlers open,
 * save, print and close the drawings and fetch a mailing address from QRZ.com.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

using Visio = Microsoft.Office.Interop.Visio;
using Word = Microsoft.Office.Interop.Word;

using DRADAVAN;

namespace SeldeVel
{
public partial class QSL_Printer_Form : BasicApp
{
/// <summary>
/// Default regex for a macro name. LoadMacroPatterns falls back to it when the MacroName setting is
/// empty, and EvaluateMacros also uses it to pull the name out of a matched marker.
/// </summary>
private const string c_DefaultNamePattern = "[A-Za-z0-9]+";
/// <summary>
/// Default text before and after a macro name. With all three defaults the marker pattern is
/// &lt;:[A-Za-z0-9]+:&gt;, so a shape text of &lt;:C:&gt; is one macro named C. Head and tail are
/// joined into the regex as they stand, so configured values containing regex metacharacters act as
/// regex syntax.
/// </summary>
private const string c_DefaultMacroHead = "<:";
private const string c_DefaultMacroTail = ":>";
//
// UDP Receiver Control
//
private DRADAVAN.UDP_RCVR    m_UDP_RCVR;
/// <summary>
/// Signature of UDP_Message_Received. Initialize subscribes Handle_UDP_Message before the receiver
/// starts, so the event has a handler by the time Receive_UDP_Data raises it.
/// </summary>
private delegate void CustomEventHandler(object sender);
private event CustomEventHandler UDP_Message_Received;
/// <summary>
/// Current symbol table shared by the UDP path, the Compose button and the form. Receive_UDP_Data
/// reloads it, B_ClearForm_Click replaces it with an empty document, and B_Compose_Click swaps an
/// empty document for a new QSL_Request document before copying form data in.
/// </summary>
XmlDocument m_UDP_Message;
//
// Visio Control
//
private Visio.Application   m_VisioApplication                      = null;
/// <summary>
/// Word instance, created on first use by Open_WORD_Template and kept for later documents.
/// </summary>
private Word.Application    m_WordApplication                       = null;
/// <summary>
/// Front and back come from the same template file, loaded twice by B_OpenQSL_Click. Each document
/// is closed and nulled by its own Close button, and all three document fields are nulled when
/// Visio is quit.
/// </summary>
private Visio.Document      m_QSL_FrontDocument                     = null;
private Visio.Document      m_QSL_BackDocument                      = null;
private Visio.Document      m_EnvelopeDocumentVisio                 = null;
private Word.Document       m_WordDocument                          = null;
/// <summary>
/// Paths as picked by the user. The Save buttons build their suggested file name from them, and an
/// empty path makes the Save button report that nothing was created.
/// </summary>
private string              m_QSL_TemplateFilename                  = "";
private string              m_EnvelopeTemplateFilename              = "";
//
// LOG Control
//
private string              m_LogDatabaseFilename                   = "";
/// <summary>
/// Result of the last log query; UpdateLog_QSLs_Sent reads its first table back.
/// </summary>
private DataSet             m_LogDatabaseDataSet                    = null;
/// <summary>
/// Rows of that table that were composed into drawings during the last non-preview run. Cleared at
/// the start of every ComposeFromLog call.
/// </summary>
private List<DataRow>       m_LogDatabaseComposedRows               = new List<DataRow>();
//
// Macro Control
//
private string              m_MacroMarkerPattern                    = "";
/// <summary>
/// Both stay empty until LoadMacroPatterns runs. With an empty marker pattern, EvaluateMacros finds
/// a zero-length match on its first pass and returns the text unchanged.
/// </summary>
private string              m_MacroNamepattern                      = "";
//
// QRZ Control
//
private XmlDocument m_QRZ_LogonResponse                             = null;
/// <summary>
/// Filled through ref arguments by XML.QRZ_CallsignQuery; GetMailingAddressFromQRZ checks each one
/// for null before reading it.
/// </summary>
private XmlDocument m_QRZ_CallsignQueryResponse                     = null;
private XmlDocument m_QRZ_DXCC_QueryResponse                       = null;
private XmlDocument m_QRZ_BioQueryResponse                          = null;
//
// Initialization
//
public QSL_Printer_Form()
    {
    //Needed for Windows Form Designer
    InitializeComponent();
    //Software initialization
    Initialize();
    return;
    }

/// <summary>
/// Subscribes the message handler and creates the empty shared message before the receiver starts,
/// so an early packet finds both ready. Setup_UDP_RCVR must run before Start, so that address, port
/// and callback are set when listening begins.
/// </summary>
private void Initialize()
    {
    //Map to global object
    if (m_Globals == null) m_Globals = new Globals(0);
    //Inherited Functions
    base.Initialize();
    //Setup Event Handlers
    UDP_Message_Received += new CustomEventHandler(Handle_UDP_Message);
    //
    m_UDP_Message = new XmlDocument();
    //
    // Setup UDP Receiver
    //
    m_UDP_RCVR = new DRADAVAN.UDP_RCVR();
    //
    Setup_UDP_RCVR();
    m_UDP_RCVR.Start();
    return;
    }

/// <summary>
/// Runs when the form first loads: extends the Tools menu, hooks context help, shows the configured
/// default batch size on its button face and resets every selection. Turning off cross-thread
/// checks lets Handle_UDP_Message write to controls from the thread the receiver calls back on.
/// </summary>
private void QSL_Printer_Form_Load(object sender, EventArgs e)
    {
    //Allow Multi-threading as it's definitely being used
    Control.CheckForIllegalCrossThreadCalls = false;
    //Setup the Main Menu for her
    AugmentMainMenu();
    //Setup Context Help
    ActivateContextHelp();
    //Set Default Batch Size
    B_BatchSizeDefault.Text = Globals.ConfigFile.GetParameter("QSL", "BatchSize");
    ClearSelections();
    return;
    }

/// <summary>
/// Only direct children of the form are scanned, so controls inside containers are not hooked.
/// Labels are not in the prefix list, which is why the three filename labels are hooked by hand
/// below. No prefix is the start of another, so no control gets the handler twice.
/// </summary>
private void ActivateContextHelp()
    {
    string[] ControlPrefix = { "CK_", "T_", "DT_", "TW_", "B_" };
    string ControlName;
    //
    foreach (Control ThisControl in Controls)
        {
        ControlName = ThisControl.Name;
        foreach (string ThisPrefix in ControlPrefix)
            {
            if (ControlName.StartsWith(ThisPrefix))
                {
                ThisControl.HelpRequested += new HelpEventHandler(ControlHelpRequested);
                }
            }
        }
    //These were not included above
    L_QSL_Back_Filename.HelpRequested += new HelpEventHandler(ControlHelpRequested);
    L_QSL_Front_Filename.HelpRequested += new HelpEventHandler(ControlHelpRequested);
    L_Envelope_Filename.HelpRequested += new HelpEventHandler(ControlHelpRequested);
    return;
    }

/// <summary>
/// Passes the request unchanged to BasicApp's implementation.
/// </summary>
public override void ControlHelpRequested(object sender, HelpEventArgs hlpevent)
    {
    //Launch Context Help
    base.ControlHelpRequested(sender, hlpevent);
    //
    return;
    }

/// <summary>
/// Appends three items to the inherited Tools menu. Each click handler hands the work to
/// LocationManager and then shows its status and error text.
/// </summary>
private void AugmentMainMenu()
    {
    ToolStripMenuItem MI_Download_ARRL_DXCC_CountryList = new ToolStripMenuItem("Download ARRL DXCC Country List");
    MI_Download_ARRL_DXCC_CountryList.Name = "MI_MainMenu_Tools_Download_ARRL_DXCC_CountryList";
    MI_Download_ARRL_DXCC_CountryList.Click += new EventHandler(MI_MainMenu_Tools_Download_ARRL_DXCC_CountryList_Click);
    ToolStripMenuItem MI_Download_ARRL_QSL_Bureau_Outgoing = new ToolStripMenuItem("Download ARRL Outgoing QSL Bureau List");
    MI_Download_ARRL_QSL_Bureau_Outgoing.Name = "MI_MainMenu_Tools_Download_ARRL_QSL_Bureau_Outgoing";
    MI_Download_ARRL_QSL_Bureau_Outgoing.Click += new EventHandler(MI_MainMenu_Tools_Download_ARRL_QSL_Bureau_Outgoing_Click);
    ToolStripMenuItem MI_Generate_XML_CountryCodeFile = new ToolStripMenuItem("Generate XML Country Code List");
    MI_Generate_XML_CountryCodeFile.Name = "MI_MainMenu_Tools_Generate_XML_CountryCodeFile";
    MI_Generate_XML_CountryCodeFile.Click += new EventHandler(MI_MainMenu_Tools_Generate_XML_CountryCodeFile_Click);
    ToolStripMenuItem[] MenuStripItems = new ToolStripMenuItem[]
        {
        MI_Download_ARRL_DXCC_CountryList,
        MI_Download_ARRL_QSL_Bureau_Outgoing,
        MI_Generate_XML_CountryCodeFile,
        }; 
    MI_MainMenu_Tools.DropDownItems.AddRange(MenuStripItems);
    return;
    }

/// <summary>
/// Reads the marker parts from the MacroPatterns section, replacing each empty setting with its
/// default, and stores the combined marker regex and the name regex. ComposeDocuments and
/// B_ComposeEnvelope_Click call it before every substitution run, so configuration edits take
/// effect on the next compose.
/// </summary>
private void LoadMacroPatterns()
    {
    string Section = "MacroPatterns";
    string MacroHead = Globals.ConfigFile.GetParameter(Section, "MacroHead");
    if (MacroHead.Length <= 0) MacroHead = c_DefaultMacroHead;
    string MacroTail = Globals.ConfigFile.GetParameter(Section, "MacroTail");
    if (MacroTail.Length <= 0) MacroTail = c_DefaultMacroTail;
    m_MacroNamepattern = Globals.ConfigFile.GetParameter(Section, "MacroName");
    if (m_MacroNamepattern.Length <= 0) m_MacroNamepattern = c_DefaultNamePattern;
    m_MacroMarkerPattern = MacroHead + m_MacroNamepattern + MacroTail;
    return;
    }

/// <summary>
/// The port text goes through Convert.ToInt32, so a non-numeric setting throws here, during form
/// construction.
/// </summary>
private void Setup_UDP_RCVR()
    {
    m_UDP_RCVR.IPADDR               = Globals.ConfigFile.GetParameter("Network", "PRIRENIA.UDP.RX.IPADDR");
    m_UDP_RCVR.Port                 = Convert.ToInt32(Globals.ConfigFile.GetParameter("Network", "PRIRENIA.UDP.RX.PORT"));
    m_UDP_RCVR.ReceiveRoutine       = new ReceiveRoutine(Receive_UDP_Data);
    return;
    }

/// <summary>
/// Callback the receiver invokes with each message's XML text. LoadXml replaces the shared
/// document's content, and malformed XML makes it throw before the event is raised. The event runs
/// synchronously, so the form is already updated when this returns 0.
/// </summary>
private int Receive_UDP_Data(string theMessageXML)
    {
    //Load New Message
    m_UDP_Message.LoadXml(theMessageXML);
    //Call for Event Handler
    UDP_Message_Received(this);
    return 0;
    }

/// <summary>
/// Renames run first and value translations second, so translations can read elements that the
/// renames have just created. The translated document then fills the form and is shown as XML.
/// </summary>
private void Handle_UDP_Message(object Sender)
    {
    //Map Triple Macro Substitutions
    TranslateMacroNames(ref m_UDP_Message);
    TranslateMacroValues(ref m_UDP_Message);
    //Fill in Form Fields
    PopulateFormFields(ref m_UDP_Message);
    //Display
    String DisplayMessage = m_UDP_Message.OuterXml;
    T_Display.Text = DisplayMessage;
    return;
    }

/// <summary>
/// Builds a filter of the template pattern plus any file, e.g. VISIO QSL|*[QSL].vsd|ANY File|*.*
/// for a card. The dialog starts in the directory last used for that document type, or in the
/// configuration directory. A chosen file's directory is stored back under the same section, and a
/// cancel returns an empty string.
/// </summary>
private string Select_VISIO_Template(RadioDocumentType theRadioDocumentType)
    {
    string RetVal = "";
    string InitialDirectory = "";
    string TemplateFilter = "";
    string Filter = "";
    string VisioTitle = "";
    string Section = "";
    
    String AllFiles = "|ANY File|*.*";
    //
    switch (theRadioDocumentType)
        {
        case RadioDocumentType.QSL:
            TemplateFilter = "VISIO QSL|*[QSL].vsd";
            Section = "QSL";
            VisioTitle = "Open File: QSL Card Template";
            break;
        case RadioDocumentType.Envelope:
            TemplateFilter = "VISIO ENV|*[ENV].vsd";
            Section = "Envelope";
            VisioTitle = "Open File: Envelope Template";
            break;
        }
    
    Filter = "";
    Filter += TemplateFilter;
    Filter += AllFiles;
    InitialDirectory = Globals.ConfigFile.GetParameter(Section, "TemplateDirectory");
    if (InitialDirectory.Length <= 0) InitialDirectory = Globals.ConfigFileDirectory;
    RetVal = OpenFileSelect(VisioTitle, Filter, InitialDirectory);
    if (RetVal.Length > 0) Globals.ConfigFile.SetParameter(Section, "TemplateDirectory", Path.GetDirectoryName(RetVal));
    //
    return RetVal;
    }

/// <summary>
/// Returns the chosen path, or an empty string on cancel; callers test Length, not null. Only
/// existing files and folders are accepted, and RestoreDirectory puts the process's current
/// directory back after the dialog closes.
/// </summary>
private static string OpenFileSelect(string theTitle = "", string theFilter = "",string theInitialDirectory = "")
    {
    string RetVal;
    OpenFileDialog MyOpenFileDialog = new OpenFileDialog();
    //
    MyOpenFileDialog.CheckFileExists = true;
    MyOpenFileDialog.CheckPathExists = true;
    MyOpenFileDialog.RestoreDirectory = true;
    if (theInitialDirectory.Length > 0) MyOpenFileDialog.InitialDirectory = theInitialDirectory;
    MyOpenFileDialog.Title = theTitle;
    MyOpenFileDialog.Filter = theFilter;
    if (MyOpenFileDialog.ShowDialog() == DialogResult.OK)
        {
        //Return the Selected Filename
        RetVal = MyOpenFileDialog.FileName;
        }
    else
        {
        RetVal = string.Empty;
        }
    return RetVal;
    }

/// <summary>
/// Wraps Open_VISIO_Template with status reporting. Both out texts are null on success, and an
/// empty file name gives a status with a null error. A drawing with no pages is still returned,
/// with an error set, so callers must check the document and the error separately.
/// </summary>
private Visio.Document Open_VISIO_Document(ref string theStatus, ref string theError, string theFilname)
    {
    Visio.Document RetVal = null;
    //
    if (theFilname.Length <= 0)
        {
        theStatus = "NO VISIO Template Selected";
        theError = null;
        }
    else
        {
        RetVal = Open_VISIO_Template(theFilname);
        if (RetVal == null)
            {
            theStatus = "VISIO Template NOT Loaded";
            theError = string.Format("Unable to Load VISIO File {0}", Path.GetFileName(theFilname));
            }
        else if (RetVal.Pages.Count <= 0)
            {
            theStatus = "VISIO Template NOT Processed";
            theError = string.Format("VISIO Template {0} Has No Pages", Path.GetFileName(theFilname));
            }
        else
            {
            theStatus = null;
            theError = null;
            }
        }
    return RetVal;
    }

/// <summary>
/// Same contract as Open_VISIO_Document, with the paragraph count as the emptiness test.
/// </summary>
private Word.Document Open_WORD_Document(ref string theStatus, ref string theError, string theFilname)
    {
    Word.Document RetVal = null;
    //
    if (theFilname.Length <= 0)
        {
        theStatus = "NO WORD Template Selected";
        theError = null;
        }
    else
        {
        RetVal = Open_WORD_Template(theFilname);
        if (RetVal == null)
            {
            theStatus = "WORD Template NOT Loaded";
            theError = string.Format("Unable to Load WORD File {0}", Path.GetFileName(theFilname));
            }
        else if (RetVal.Paragraphs.Count <= 0)
            {
            theStatus = "WORD Template NOT Processed";
            theError = string.Format("WORD Template {0} Has No Paragraphs", Path.GetFileName(theFilname));
            }
        else
            {
            theStatus = null;
            theError = null;
            }
        }
    return RetVal;
    }

/// <summary>
/// Creates the shared Visio instance on first use and makes it visible. While Visio already holds a
/// document, the file is brought in with Documents.Add, which starts a new drawing from it;
/// otherwise Documents.Open is used. This is how B_OpenQSL_Click gets two separate documents from
/// one file.
/// </summary>
private Visio.Document Open_VISIO_Template(string theFilename)
    {
    Visio.Document RetVal;
    //
    if (theFilename.Length > 0)
        {
        if (m_VisioApplication == null) m_VisioApplication = new Visio.Application();
        m_VisioApplication.Visible = true;
        if (m_VisioApplication.Documents.Count > 0)
            RetVal = m_VisioApplication.Documents.Add(theFilename);
        else
            RetVal = m_VisioApplication.Documents.Open(theFilename);
        }
    else
        {
        RetVal = null;
        }
    return RetVal;
    }

/// <summary>
/// Creates a new Word document based on the given file, passing Type.Missing for the optional COM
/// arguments. An empty name returns null without starting Word.
/// </summary>
private Word.Document Open_WORD_Template(string theFilename)
    {
    Word.Document RetVal = null;
    //
    if (theFilename.Length > 0)
        {
        if (m_WordApplication == null) m_WordApplication = new Word.Application();
        m_WordApplication.Visible = true;
        object Filename = theFilename;
        object TemplateType = Type.Missing;
        object Visible = Type.Missing;
        object OpenIt = Type.Missing;
        RetVal = m_WordApplication.Documents.Add(ref Filename, ref TemplateType, ref Visible, ref OpenIt);
        }
    return RetVal;
    }

/// <summary>
/// Same contract as OpenFileSelect, but the chosen file need not exist yet, so only its folder is
/// checked.
/// </summary>
private static string SaveFileSelect(string theTitle = "", string theFilter = "", string theInitialDirectory = "")
    {
    string RetVal;
    SaveFileDialog MySaveFileDialog = new SaveFileDialog();
    //
    MySaveFileDialog.CheckPathExists = true;
    MySaveFileDialog.RestoreDirectory = true;
    if (theInitialDirectory.Length > 0) MySaveFileDialog.InitialDirectory = theInitialDirectory;
    MySaveFileDialog.Title = theTitle;
    MySaveFileDialog.Filter = theFilter;
    if (MySaveFileDialog.ShowDialog() == DialogResult.OK)
        {
        //Return the Selected Filename
        RetVal = MySaveFileDialog.FileName;
        }
    else
        {
        RetVal = string.Empty;
        }
    return RetVal;
    }

/// <summary>
/// Each call appends one composed page: a blank page is added at the end, every shape of page 1 is
/// copied onto it and its macros are replaced, while page 1 stays the untouched template. The page
/// is named from symbol C plus its number after the template: with only the template present the
/// count goes from 1 to 2 and the name is &lt;C value&gt;-1, and the next call gives &lt;C
/// value&gt;-2. Printing from page 2 onward therefore outputs only composed pages.
/// </summary>
private void ComposeVisioDocument(Visio.Document theVisioDocument, XmlDocument theSymbolTable)
    {
    if (theVisioDocument != null)
        {
        var MyPages = theVisioDocument.Pages;
        if (MyPages.Count > 0)
            {
            MyPages.Add();
            var MyPage1 = MyPages[1];
            var MyLastPage = MyPages[MyPages.Count];
            string NewName = string.Format("{0}-{1}", XML.XML_GetDescendantValue(ref theSymbolTable, "C"), MyPages.Count - 1);
            MyLastPage.Name = NewName;
            foreach (Visio.Shape ThisShape in MyPage1.Shapes)
                {
                // The no-translate code pastes each shape at the position it was copied from, so
                // the new page keeps page 1's layout.
                ThisShape.Copy(Visio.VisCutCopyPasteCodes.visCopyPasteNoTranslate);
                MyLastPage.Paste(Visio.VisCutCopyPasteCodes.visCopyPasteNoTranslate);
                }
            // Moves the first template shape one step forward in page 1's stacking order.
            MyPage1.Shapes[1].BringForward();
            SubstituteMacrosInVisioPage(ref MyLastPage, theSymbolTable);
            }
        }
    return;
    }

/// <summary>
/// Visio shape collections are 1-based, hence the loop from 1 to Count. The count is read once
/// before the loop, and every shape gets its text rewritten even when it held no macro.
/// </summary>
private void SubstituteMacrosInVisioPage(ref Visio.Page thePage, XmlDocument theSymbolTable)
    {
    int MyShapeCount = thePage.Shapes.Count;
    if (MyShapeCount > 0)
        {
        for (int ShapeNr = 1; ShapeNr <= MyShapeCount; ShapeNr++)
            {
            Visio.Shape ThisShape = thePage.Shapes[ShapeNr];
            string NewText = EvaluateMacros(ThisShape.Text, theSymbolTable);
            ThisShape.Text = NewText;
            }
        }
    return;
    }

/// <summary>
/// Repeatedly finds the first marker, pulls the name out of it with the name regex and splices in
/// that symbol's value, restarting the search from the start of the text, until no marker remains.
/// With default patterns, His Call is &lt;:C:&gt; matches &lt;:C:&gt;, the name match yields C, and
/// with C = W1ABC the text becomes His Call is W1ABC. The marker search ignores case but the name
/// search does not. Because each pass restarts at the beginning, a value that itself contains a
/// marker is expanded on a later pass.
/// </summary>
private string EvaluateMacros(string theString, XmlDocument theSymbolTable)
    {
    bool Done;
    string RetVal = theString;
    //

    Done = false;
    while (!Done)
        {
        Match MacroMatch = Regex.Match(RetVal, m_MacroMarkerPattern, RegexOptions.IgnoreCase);
        // A failed Match has Length 0, so having no marker left ends the loop.
        if (MacroMatch.Length <= 0)
            {
            Done = true;
            }
        else
            {
            int MacroStart = MacroMatch.Index;
            int MacroLength = MacroMatch.Length;
            string MacroString = RetVal.Substring(MacroStart, MacroLength);
            Match MacroNameMatch = Regex.Match(MacroString, m_MacroNamepattern);
            int MacroNameStart = MacroNameMatch.Index;
            int MacroNameLength = MacroNameMatch.Length;
            if (MacroNameLength <= 0)
                {
                //
                // No Macro Name so Remove Macro String Altogether
                //
                RetVal = RetVal.Substring(0, MacroStart) + RetVal.Substring(MacroStart + MacroLength);
                }
            else
                {
                //
                // Macro Name given so find it in Symbol Table
                //
                string MacroName = MacroString.Substring(MacroNameStart, MacroNameLength);
                // If the lookup returns null, the concatenation treats it as empty text and the
                // marker disappears from the result.
                string MacroValue = XML.XML_GetDescendantValue(ref theSymbolTable, MacroName);
                RetVal = RetVal.Substring(0, MacroStart) + MacroValue + RetVal.Substring(MacroStart + MacroLength);
                }
            }
        }
    return RetVal;
    }

/// <summary>
/// For each key in MapDatabaseToMacro, copies the text of the element named by the key into the
/// element named by its setting; a key COL_CALL with value C makes C hold the call. A missing
/// source element copies as empty text. A null key ends the loop and skips any keys after it.
/// </summary>
private void TranslateMacroNames(ref XmlDocument theXmlSymbolTable)
    {
    string Section = "MapDatabaseToMacro";
    var Keys = Globals.ConfigFile.GetKeys(Section);
    foreach (string ThisKey in Keys)
        {
        if (ThisKey == null) break;
        var XlatAction = Globals.ConfigFile.GetParameter(Section, ThisKey);
        var OrgXlatVariableValue = XML.NullToEmpty(XML.XML_GetDescendantValue(ref theXmlSymbolTable, ThisKey));
        XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatAction, OrgXlatVariableValue);
        }
    return;
    }

/// <summary>
/// Each setting in TranslateDatabaseToMacro is a comma list: the first item picks a converter and
/// the rest name target elements, in the order given by the trailing comments below. For example, a
/// value DateTime,D,T applied to a source of &lt;date&gt; 14:32:00 writes the date part to D and
/// 1432z to T. A list with fewer items than its converter reads makes the array index throw.
/// </summary>
private void TranslateMacroValues(ref XmlDocument theXmlSymbolTable)
    {
    string Section = "TranslateDatabaseToMacro";
    var Keys = Globals.ConfigFile.GetKeys(Section);
    foreach (string ThisKey in Keys)
        {
        if (ThisKey == null) break;
        var XlatAction = Globals.ConfigFile.GetParameter(Section, ThisKey);
        var OrgXlatVariableValue = XML.NullToEmpty(XML.XML_GetDescendantValue(ref theXmlSymbolTable, ThisKey));
        string[] XlatActionArgs = XlatAction.Split(',');
        string NewString1 = "";
        string NewString2 = "";
        string NewString3 = "";
        string NewString4 = "";
        // Converter names must match exactly; any other first item leaves the symbol table
        // unchanged for this key.
        switch (XlatActionArgs[0])
            {
            case "DateTime":
                Translate_DateTime(OrgXlatVariableValue, ref NewString1, ref NewString2);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[1], NewString1);    // Date
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[2], NewString2);    // Time
                break;
            case "HzToMhz":
                Translate_HzToMHz(OrgXlatVariableValue, ref NewString1, ref NewString2);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[1], NewString1);    // MHz
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[2], NewString2);    // MHz_Short
                break;
            case "BandToLower":
                NewString1 = Translate_BandToLower(OrgXlatVariableValue);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[1], NewString1);    // Band
                break;
            case "DateToDayMonthYear":
                Translate_DateToDayMonthYear(OrgXlatVariableValue, ref NewString1, ref NewString2, ref NewString3, ref NewString4);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[1], NewString1);    // Day
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[2], NewString2);    // Month_Name
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[3], NewString3);    // Month_Number
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[4], NewString4);    // Year_YYYY
                break;
            case "TimeToHoursMinutes":
                Translate_TimeToHoursMinutes(OrgXlatVariableValue, ref NewString1, ref NewString2);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[1], NewString1);    // Hour
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[2], NewString2);    // Minute
                break;
            // Here items 1 and 3 are callsign patterns compared with the source value, and items 2
            // and 4 name the elements that receive X or empty text for each.
            case "Translate_StationCallsign":
                Translate_StationCallsign(OrgXlatVariableValue, XlatActionArgs[1], ref NewString2, XlatActionArgs[3], ref NewString4);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[2], NewString2);    // CallsignPresent1
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[4], NewString4);    // CallsignPresent2
                break;
            case "QSL_MSG_To_PSE_TNX":
                Translate_QSL_MSG_To_PSE_TNX(OrgXlatVariableValue, ref NewString1, ref NewString2);
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[1], NewString1);    // PSE
                XML.XML_UpdateDescendantValue(ref theXmlSymbolTable, XlatActionArgs[2], NewString2);    // TNX
                break;
            }
        }
    return;
    }

/// <summary>
/// Paragraph collections are 1-based, and the count is read once before the loop. Only paragraphs
/// whose text changed are written back. LoadMacroPatterns must already have run for any marker to
/// be found.
/// </summary>
private void SubstituteMacrosInWordDocument(Word.Document theWordDocument, XmlDocument theXmlSymbolTable)
    {
    if (theWordDocument != null)
        {
        var MyParagraphCount = theWordDocument.Paragraphs.Count;
        for (int ParaNr = 1; ParaNr <= MyParagraphCount; ParaNr++)
            {
            string OrgParagraph = theWordDocument.Paragraphs[ParaNr].Range.Text;
            string NewParagraph = EvaluateMacros(OrgParagraph, theXmlSymbolTable);
            if (OrgParagraph != NewParagraph) theWordDocument.Paragraphs[ParaNr].Range.Text = NewParagraph;
            }
        }
    return;
    }

/// <summary>
/// Sets each top-level control that has a MapFormToMacro entry to the text of the named symbol, or
/// to empty text when the symbol is missing. Controls without an entry keep their text.
/// UpdateSymbolTableWithFormData uses the same mapping in the other direction.
/// </summary>
private void PopulateFormFields(ref XmlDocument theXmlSymbolTable)
    {
    string Section = "MapFormToMacro";
    foreach (Control ThisControl in this.Controls)
        {
        string ControlName = ThisControl.Name;
        string VariableName = Globals.ConfigFile.GetParameter(Section, ControlName);
        if (VariableName.Length > 0)
            {
            //
            // This Control is a designated Form Field so Populate it
            //
            ThisControl.Text = XML.NullToEmpty(XML.XML_GetDescendantValue(ref theXmlSymbolTable, VariableName));
            }
        }
    return;
    }

/// <summary>
/// Splits at the first space: everything before it is the date, and the time keeps hours and
/// minutes with a z suffix. From &lt;date&gt; 14:32:05 it takes 14 from the two characters after
/// the space and 32 from the two that start four characters after it, giving 1432z. This assumes a
/// two-digit hour and a one-character separator. Empty input clears both outputs.
/// </summary>
private void Translate_DateTime(string theTimeOn, ref string theDate, ref string theTime)
    {
    if (theTimeOn.Length > 0)
        {
        int SpaceLocation = theTimeOn.IndexOf(' ');
        theDate = theTimeOn.Substring(0, SpaceLocation);
        theTime = theTimeOn.Substring(SpaceLocation + 1, 2) + theTimeOn.Substring(SpaceLocation + 4, 2) + "z";
        }
    else
        {
        theDate = "";
        theTime = "";
        }
    return;
    }

/// <summary>
/// Divides hertz by one million and formats with digit grouping and a fixed number of decimals:
/// 14074000 gives 14.0740 MHz and 14.074, and 10368000000 gives 10,368.0000 MHz. Parsing and
/// formatting use the current culture, so separators follow the machine's settings. Any conversion
/// failure yields two empty strings.
/// </summary>
private void Translate_HzToMHz(string theHz, ref string theMHz, ref string theMhzShort)
    {
    try
        {
        double DHz = Convert.ToDouble(theHz);
        double DMHz = DHz / 1e6;
        theMHz = DMHz.ToString("##,##0.0000") + " MHz";
        theMhzShort = DMHz.ToString("##,##0.000");
        }
    catch
        {
        theMHz = "";
        theMhzShort = "";
        }
    return;
    }

/// <summary>
/// Lower-cases with the current culture, e.g. 20M becomes 20m.
/// </summary>
private string Translate_BandToLower(string theBand)
    {
    string RetVal = "";
    RetVal = theBand.ToLower();
    return RetVal;
    }

/// <summary>
/// Cuts fixed positions out of DD-MMM-YYYY. The month number comes from where the name sits in a
/// space-separated list of three-letter names: Mar is at index 8, and 8 / 4 + 1 gives 3, formatted
/// as 03. The search is case sensitive, so an unlisted or differently cased name gives 00. Input
/// shorter than 11 characters leaves all four outputs as the caller passed them.
/// </summary>
private void Translate_DateToDayMonthYear(string theDate, ref string theDay, ref string theMonthName, ref string theMonthNumber, ref string theYear)
    {
    //Date Format = DD-MMM-YYYY
    if (theDate.Length >= 11)
        {
        theDay = theDate.Substring(0, 2);
        theMonthName = theDate.Substring(3, 3);
        theYear = theDate.Substring(7, 4);
        int Index = "Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec".IndexOf(theMonthName);
        if (Index < 0)
            Index = 0;
        else
            Index = (Index / 4) + 1;
        theMonthNumber = Index.ToString("00");
        }
    return;
    }

/// <summary>
/// Takes the first four characters: 1432z gives 14 and 32. Shorter input leaves both outputs as
/// passed in.
/// </summary>
private void Translate_TimeToHoursMinutes(string theTime, ref string theHour, ref string theMinute)
    {
    //Time Format = HHMMz
    if (theTime.Length >= 4)
        {
        theHour = theTime.Substring(0, 2);
        theMinute = theTime.Substring(2, 2);
        }
    return;
    }

/// <summary>
/// Each output becomes X when the message contains either of its words anywhere, ignoring case, and
/// empty otherwise. PSE TNX sets both flags, and THANKS sets only the second. The words hold no
/// regex metacharacters, so these act as plain substring tests.
/// </summary>
private void Translate_QSL_MSG_To_PSE_TNX(string theQSL_MSG, ref string thePSE, ref string theTNX)
    {
    //Init Outputs
    thePSE = "";
    //Find PSE Request
    if (Regex.IsMatch(theQSL_MSG, "PSE", RegexOptions.IgnoreCase)) thePSE = "X";
    if (Regex.IsMatch(theQSL_MSG, "PLEASE", RegexOptions.IgnoreCase)) thePSE = "X";
    //
    //Init Outputs
    theTNX = "";
    //Find TNX Request
    if (Regex.IsMatch(theQSL_MSG, "TNX", RegexOptions.IgnoreCase)) theTNX = "X";
    if (Regex.IsMatch(theQSL_MSG, "THANK", RegexOptions.IgnoreCase)) theTNX = "X";
    //
    return;
    }

/// <summary>
/// The configured callsigns are used as regex patterns and may match anywhere in the station
/// callsign, ignoring case, so a pattern W1ABC also flags W1ABC/P. A slash has no regex meaning,
/// but any metacharacters in a configured callsign are interpreted as regex.
/// </summary>
private void Translate_StationCallsign(string theStationCallsign, string theCallsign1, ref string theCallsignPresent1, string theCallsign2, ref string theCallsignPresent2)
    {
    //Init Outputs
    theCallsignPresent1 = "";
    //
    //Compare to Call1
    if (Regex.IsMatch(theStationCallsign, theCallsign1, RegexOptions.IgnoreCase)) theCallsignPresent1 = "X";
    //
    //Init Outputs
    theCallsignPresent2 = "";
    //
    //Compare to Call2
    if (Regex.IsMatch(theStationCallsign, theCallsign2, RegexOptions.IgnoreCase)) theCallsignPresent2 = "X";
    //
    return;
    }

/// <summary>
/// Writes the text of every mapped top-level control into the symbol table through the
/// MapFormToMacro section, using XML.XML_UpdateDescendantValue for each element. The emptiness test
/// and replacement at the top act on the shared m_UDP_Message, not on the document passed in.
/// </summary>
private void UpdateSymbolTableWithFormData(ref XmlDocument theSymbolTable)
    {
    String TestUdpMessage = m_UDP_Message.OuterXml;
    if (TestUdpMessage.Length <= 0) m_UDP_Message = XML.XML_CreateDocument("QSL_Request");
    //
    foreach (Control ThisControl in this.Controls)
        {
        string ControlName = ThisControl.Name;
        string SymbolName = Globals.ConfigFile.GetParameter("MapFormToMacro", ControlName);
        if (SymbolName.Length > 0)
            {
            //
            // This Form Variable is a Map to a Macro
            //
            XML.XML_UpdateDescendantValue(ref theSymbolTable, SymbolName, ThisControl.Text);
            }
        }
    return;
    }

/// <summary>
/// Reads a default angle and offsets from the QSL section, then lets the drawing's Keywords
/// override each one. Keywords containing Angle=90 Horizontal=-0.25 rotate by 90 degrees and shift
/// 0.25 inch left, while Vertical keeps its configured value. All shapes on the page are selected,
/// moved in inches, then rotated in degrees.
/// </summary>
private void ApplyRotationAndOffset(ref Visio.Page thePage)
    {
    string StringResult;
    //
    double Angle = GetDoubleParameter("QSL", "Angle");
    double Horizontal = GetDoubleParameter("QSL", "Horizontal");
    double Vertical = GetDoubleParameter("QSL", "Vertical");
    //
    // The Document Keywords have a Key Word String
    // Look for a keyword "Angle=" followed by some floating point number
    //
    string KeyWordString = thePage.Document.Keywords;
    // A keyword overrides its configured value only when it is present with a number the pattern
    // accepts.
    StringResult = ExtractParameterFromString(KeyWordString, "Angle", "(-)?\\d+(\\.\\d+)?");
    if (StringResult.Length > 0) Angle = Convert.ToDouble(StringResult);
    StringResult = ExtractParameterFromString(KeyWordString, "Horizontal", "(-)?\\d+(\\.\\d+)?");
    if (StringResult.Length > 0) Horizontal = Convert.ToDouble(StringResult);
    StringResult = ExtractParameterFromString(KeyWordString, "Vertical", "(-)?\\d+(\\.\\d+)?");
    if (StringResult.Length > 0) Vertical = Convert.ToDouble(StringResult);
    //
    Visio.Selection SheetShapes = thePage.CreateSelection(Visio.VisSelectionTypes.visSelTypeAll, Visio.VisSelectMode.visSelModeSkipSuper, Missing.Value);
    //
    SheetShapes.Move(Horizontal, Vertical, Visio.VisUnitCodes.visInches);
    // The rotation runs after the move, so it acts on the already shifted shapes.
    SheetShapes.Rotate(Angle, Visio.VisUnitCodes.visDegrees);
    //
    return;
    }

/// <summary>
/// Finds Name=number anywhere in the text, ignoring case, then applies the value pattern again to
/// that match to strip off the name. In Angle=-12.5 Vertical=1, the combined pattern for Angle
/// matches Angle=-12.5 and the second match returns -12.5. A missing parameter, or a value such as
/// .5 that the pattern rejects, gives an empty string. The name is not anchored, so it also matches
/// at the end of a longer word.
/// </summary>
private string ExtractParameterFromString(string theString, string theParameterName, string theValuePattern)
    {
    string RetVal = "";
    
    //Build Up Combined Pattern = Key Word + Number Format
    //
    string CombinedPattern = theParameterName + "=" + theValuePattern; 
    Match ParameterMatch = Regex.Match(theString, CombinedPattern, RegexOptions.IgnoreCase);
    if (ParameterMatch.Length > 0)
        {
        //Extract the Value from the Match
        ParameterMatch = Regex.Match(ParameterMatch.Value, theValuePattern, RegexOptions.IgnoreCase);
        if (ParameterMatch.Length > 0)
            RetVal = ParameterMatch.Value;
        }
    return RetVal;
    }

/// <summary>
/// Returns 0.0 whenever the setting cannot be converted, so a missing setting means no rotation or
/// offset.
/// </summary>
private double GetDoubleParameter(string theSection, string theName)
    {
    double RetVal = 0.0;
    try
        {
        RetVal = Convert.ToDouble(Globals.ConfigFile.GetParameter(theSection, theName));
        }
    catch
        {
        RetVal = 0.0;
        }
    return RetVal;
    }

/// <summary>
/// Asks for the log file, builds a SELECT from the check boxes and date pickers, then walks the
/// result. Rows that fail the DXCC filters are dropped; each kept row is listed and, unless
/// previewing, composed into every open Visio document. Kept rows count toward the batch limit, and
/// composed rows are recorded for UpdateLog_QSLs_Sent. theStatus is never set; only theError
/// reports problems.
/// </summary>
private void ComposeFromLog(ref string theStatus, ref string theError)
    {
    DatabaseError MyDatabaseError;
    string SQL_Command = "";
    string SQL_ResultsDisplay = "";
    string DisplayBuffer = "";
    string DXCC;
    //
    // Make Sure Visio is High and Ready
    //                  
    if ((CK_PreviewSelections.Checked == false) && m_VisioApplication == null)
        {
        // Composing needs an open template; previewing alone does not need Visio.
        theError = "VISIO Template Not Opened";
        }
    else
        {
        //Get List of USA DXCC Country Codes
        string USA_DXCC_CodeList = Globals.ConfigFile.GetParameter("QSL", "USA_DXCC_Codes");
        // Each code list is one configured string that is searched with IndexOf for the row's
        // padded DXCC code.
        string USPS_DXCC_CodeList = Globals.ConfigFile.GetParameter("QSL", "USPS_DXCC_Codes");
        string NON_QSL_Bureau_DXCC_CodeList = Globals.ConfigFile.GetParameter("QSL", "NON_QSL_Bureau_DXCC_Codes");
        string QSL_Bureau_DXCC_CodeList = Globals.ConfigFile.GetParameter("QSL", "QSL_Bureau_DXCC_Codes");
        string QSL_BureauMembersOnly_DXCC_CodeList = Globals.ConfigFile.GetParameter("QSL", "QSL_BureauMembersOnly_DXCC_Codes");
        //
        // Load Database Filename
        //
        string InitialDirectory = Globals.ConfigFile.GetParameter("LogDatabase", "InitialDirectory");
        if (InitialDirectory.Length <= 0) InitialDirectory = Globals.ConfigFileDirectory;
        // The chosen file's directory is remembered for the next dialog.
        m_LogDatabaseFilename = Database.Select_Filename(InitialDirectory);
        if (m_LogDatabaseFilename.Length > 0) Globals.ConfigFile.SetParameter("LogDatabase", "InitialDirectory", Path.GetDirectoryName(m_LogDatabaseFilename));
        //
        // Access Database, Get the QSL Needed
        //
        m_LogDatabaseDataSet = new DataSet("Pending_QSLs");
        // Cleared before the query, so rows from an earlier run cannot be marked by a later Update
        // Log.
        m_LogDatabaseComposedRows.Clear();
        //
        // Build SQL Query Command
        //
        SQL_Command = "SELECT * FROM TABLE_HRD_CONTACTS_V01 "; 
        //
        // Queued
        //
        if (CK_PrintQueued.Checked)
            {
            // WHERE goes before the first active condition and AND before each later one. With
            // Print Queued and Received-not-sent checked, no dates, and sorting by DXCC and most
            // recent, the query is SELECT * FROM TABLE_HRD_CONTACTS_V01 WHERE COL_QSL_SENT='Q' AND
            // (COL_QSL_RCVD='Y' AND NOT COL_QSL_SENT='Y') ORDER BY COL_DXCC , COL_TIME_ON DESC.
            // Checked status options are joined with AND, so each one narrows the selection.
            SQL_Command += "WHERE ";
            SQL_Command += "COL_QSL_SENT='Q' ";
            }
        //
        // Received and NOT Sent
        //
        if (CK_RcvdAndNotSent.Checked)
            {
            if (!CK_PrintQueued.Checked) SQL_Command += "WHERE ";
            if (CK_PrintQueued.Checked) SQL_Command += "AND ";
            SQL_Command += "(COL_QSL_RCVD='Y' AND NOT COL_QSL_SENT='Y') ";
            }
        //
        // Period
        //
        if (DT_FromDateTime.Value > new DateTime(1900, 1, 1))
            {
            if (!CK_PrintQueued.Checked && !CK_RcvdAndNotSent.Checked) SQL_Command += "WHERE ";
            if (CK_PrintQueued.Checked || CK_RcvdAndNotSent.Checked) SQL_Command += "AND ";
            // The dates use Access #...# literals in the culture-independent yyyy-MM-dd form, and
            // only the date part is compared.
            SQL_Command += string.Format("COL_TIME_ON >= #{0}# ", DT_FromDateTime.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            }
        // Each date bound is active only when it differs from the sentinel that ClearSelections
        // sets, so a cleared form adds no period condition. The WHERE or AND choice here has to
        // account for all three earlier conditions.
        if (DT_ToDateTime.Value < new DateTime(2100, 1, 1))
            {
            if (!CK_PrintQueued.Checked && !CK_RcvdAndNotSent.Checked && DT_FromDateTime.Value <= new DateTime(1900, 1, 1)) SQL_Command += "WHERE ";
            if (CK_PrintQueued.Checked || CK_RcvdAndNotSent.Checked || DT_FromDateTime.Value > new DateTime(1900, 1, 1)) SQL_Command += "AND ";
            SQL_Command += string.Format("COL_TIME_ON <= #{0}# ", DT_ToDateTime.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
            }
        //
        // Sort Display
        //
        if (CK_SortBy_DXCC_CountryCode.Checked)
            {
            SQL_Command += "ORDER BY ";
            SQL_Command += "COL_DXCC ";
            }
        if (CK_SortByCountryMasterPrefix.Checked)
            {
            // Sort keys are joined with commas in a fixed order (DXCC, master prefix, manager,
            // time), whatever order the boxes were checked in. All sorts are ascending except the
            // time, which puts the most recent first.
            if (!CK_SortBy_DXCC_CountryCode.Checked) SQL_Command += "ORDER BY ";
            if (CK_SortBy_DXCC_CountryCode.Checked) SQL_Command += ", ";
            SQL_Command += "COL_USER_DEFINED_6 ";
            }
        if (CK_Sort_QSL_ManagerCallsign.Checked)
            {
            if (!CK_SortBy_DXCC_CountryCode.Checked && !CK_SortByCountryMasterPrefix.Checked) SQL_Command += "ORDER BY ";
            if (CK_SortBy_DXCC_CountryCode.Checked || CK_SortByCountryMasterPrefix.Checked) SQL_Command += ", ";
            SQL_Command += "COL_USER_DEFINED_7 ";
            }
        if (CK_SortMostRecentFirst.Checked)
            {
            if (!CK_SortBy_DXCC_CountryCode.Checked && !CK_SortByCountryMasterPrefix.Checked && !CK_Sort_QSL_ManagerCallsign.Checked) SQL_Command += "ORDER BY ";
            if (CK_SortBy_DXCC_CountryCode.Checked || CK_SortByCountryMasterPrefix.Checked || CK_Sort_QSL_ManagerCallsign.Checked) SQL_Command += ", ";
            SQL_Command += "COL_TIME_ON DESC ";
            }
        //
        // Do the SQL Query
        //
        MyDatabaseError = Adapter.Load_DataSet_From_Database_Using_Query(ref SQL_ResultsDisplay, ref m_LogDatabaseDataSet, m_LogDatabaseFilename, SQL_Command);
        // Quit if Adapter Failed -- Log Database Format Not as Expected
        // Expected = TABLE_HRD_CONTACTS_V01, Version 5 Log Database
        if (MyDatabaseError != DatabaseError.OK)
            {
            // The DatabaseError name becomes the error text. SQL_ResultsDisplay already holds
            // whatever the adapter wrote into it, and T_Display shows that text at the end when no
            // row is composed.
            theError = MyDatabaseError.ToString();
            return;
            }
        // Quit if zero tables -- Not expected either
        if (m_LogDatabaseDataSet.Tables.Count <= 0)
            {
            theError = "Log Database Has No Tables";
            return;
            }
        //
        // Update Batch Size
        //
        if (TW_BatchSize.Value > 0)  Globals.ConfigFile.SetParameter("QSL", "BatchSize", TW_BatchSize.Value.ToString());
        //
        // Access Data Table for DataRow
        //
        DataTable MyDataTable = m_LogDatabaseDataSet.Tables[0];
        // Visio stays hidden while pages are built and is shown again after the loop.
        if (!CK_PreviewSelections.Checked)
            {
            // Turn off Visio Display  (works in general case, some work required for small display window)
            m_VisioApplication.Visible = false;
            }
        DisplayBuffer = "";
        // Zero means unlimited, and the limit test below is then skipped. A positive value was
        // saved above as the configured default, which the default button shows on the next start.
        int BatchSize = Convert.ToInt32(TW_BatchSize.Value);
        int BatchCounter = 0;
        int PreviewRows = 0;
        for (int RowNr = 0; RowNr < MyDataTable.Rows.Count; RowNr++)
            {
            // Each row's COL_DXCC is padded to three digits before the list lookups, e.g. 1
            // becomes 001, so the configured lists must use that form; an empty value becomes 000.
            DataRow MyDataRow = MyDataTable.Rows[RowNr];
            //
            // Extract DXCC
            //
            DXCC = MyDataRow["COL_DXCC"].ToString().PadLeft(3,'0');
            //
            // USA or USPS or QSL Bureau Selection
            //
            if(CK_USA_Only.Checked && (USA_DXCC_CodeList.IndexOf(DXCC) < 0)) continue;
            // A row must pass every checked filter, so checking a filter together with its NON
            // counterpart drops every row.
            if(CK_NON_USA.Checked && (USA_DXCC_CodeList.IndexOf(DXCC) >= 0)) continue;
            if(CK_USPS_Only.Checked && (USPS_DXCC_CodeList.IndexOf(DXCC) < 0)) continue;
            if(CK_NON_USPS.Checked && (USPS_DXCC_CodeList.IndexOf(DXCC) >= 0)) continue;
            if(CK_QSL_BureauOnly.Checked && (QSL_Bureau_DXCC_CodeList.IndexOf(DXCC) < 0)) continue;
            if(CK_NON_QSL_Bureau.Checked && (QSL_Bureau_DXCC_CodeList.IndexOf(DXCC) >= 0)) continue;
            if(CK_QSL_BureauMembersOnly.Checked && (QSL_BureauMembersOnly_DXCC_CodeList.IndexOf(DXCC) < 0)) continue;
            if(CK_NON_QSL_BureauMembersOnly.Checked && (QSL_BureauMembersOnly_DXCC_CodeList.IndexOf(DXCC) >= 0)) continue;
            if(CK_With_QSL_ManagerCallsign.Checked && (MyDataRow["COL_USER_DEFINED_7"].ToString().Length <= 0)) continue;
            // PreviewRows and BatchCounter both count rows that passed every filter, so the
            // summary line reports the same number that the batch limit counts.
            PreviewRows++;
            //
            // Add Item to Selection List
            //
            DisplayBuffer += string.Format("{0,-9} {1,-22} DXCC={2,-4} QRcvd={3,-3} QSent={4,-3}\r\n", 
                                           MyDataRow["COL_CALL"],
                                           MyDataRow["COL_TIME_ON"],
                                           DXCC,
                                           MyDataRow["COL_QSL_RCVD"],
                                           MyDataRow["COL_QSL_SENT"]);
            // Counted before composing, so with a batch size of 5 the loop breaks right after the
            // fifth kept row has been handled.
            BatchCounter++;
            //
            // Process Item
            //
            if (!CK_PreviewSelections.Checked)
                {
                // Each row takes the same path as a UDP message: row to XML under QSL_Request,
                // renames, value translations and form fill, then ComposeDocuments adds a page to
                // each open Visio document. SQL_ResultsDisplay is overwritten at each step, so
                // after the loop it holds the last row's translated XML.
                SQL_ResultsDisplay = Database.Display_DataRow(ref MyDataRow);
                //
                // Convert DataRow into XMLData
                //
                XmlDocument MyXML = XML.XML_CreateDocument("", "");
                XmlElement MyElement = Database.Create_XML(ref MyXML, ref MyDataRow, "QSL_Request", "Today");
                MyXML.AppendChild(MyElement);
                SQL_ResultsDisplay = MyXML.OuterXml;
                //
                // Translate XML Data to Data Macros
                //
                TranslateMacroNames(ref MyXML);
                TranslateMacroValues(ref MyXML);
                //
                // Populate Data Macros into XML Data
                //
                PopulateFormFields(ref MyXML);
                SQL_ResultsDisplay = MyXML.OuterXml;
                //
                //Create Pages
                //
                ComposeDocuments(ref MyXML);
                // Recorded only after composing, so preview runs and rows past the batch limit are
                // never marked by Update Log.
                m_LogDatabaseComposedRows.Add(MyDataRow);
                }
            //
            // Check if Batch Limit Reached
            //
            if (BatchSize > 0)
                if (BatchCounter >= BatchSize)
                     break;
            }
        // The summary counts kept rows, at most the batch size when one is set.
        DisplayBuffer += string.Format("Selected {0} Items\r\n", PreviewRows);
        //
        // Turn on Visio Display  (works in general case, some work required for small display window)
        //
        if (!CK_PreviewSelections.Checked) m_VisioApplication.Visible = true;
        //
        // Populate Display
        //
        T_Display.Text = SQL_ResultsDisplay;
        // T_Display ends with the last translated XML, or the adapter's text when nothing was
        // composed; the row list and count follow only in preview mode.
        T_Display.Text += "\r\n";
        if (CK_PreviewSelections.Checked) T_Display.Text += DisplayBuffer;
        }
    return;
    }

/// <summary>
/// Marks the rows of the last loaded log selection that were composed as sent by mail with today's
/// UTC date, keyed on COL_PRIMARY_KEY. Rows skipped by the DXCC filters or the batch limit, and every
/// row of a preview, stay unmarked. The first failed UPDATE stops the loop and closes the connection,
/// and earlier rows stay updated.
/// </summary>
private void UpdateLog_QSLs_Sent(ref string theStatus, ref string theError)
    {
    DatabaseError MyDatabaseError;
    string SQL_Command = "";
    string Display = "";
    //
    // For Now use DataSet Data and Issue UPDATE Command
    //
    if (m_LogDatabaseDataSet == null)
        {
        theError = "NO DataSet for Log Database";
        return;
        }
    // The filename and DataSet come from the last ComposeFromLog. All three checks must pass
    // before a connection is opened.
    if (m_LogDatabaseFilename.Length <= 0)
        {
        theError = "NO Filename for Log Database";
        return;
        }
    if (m_LogDatabaseDataSet.Tables.Count <= 0)
        {
        theError = "NO Table in DataSet for Log Database";
        return;
        }
    //
    //
    DataTable MyDataTable = m_LogDatabaseDataSet.Tables[0];
    // One connection serves every UPDATE and is closed on the failure path as well as the normal
    // path.
    OleDbConnection MyOleDbConnection = new OleDbConnection();
    //
    MyDatabaseError = Database.Open_Connection_OLEDB(MyOleDbConnection, m_LogDatabaseFilename);
    if (MyDatabaseError != DatabaseError.OK)
        {
        theError = MyDatabaseError.ToString();
        }
    else
        {
        //
        // Issue SQL UPDATE Command for Each DataRow
        //
        DateTime RightNowZ = DateTime.UtcNow;
        // Only the date is written, in the culture-independent yyyy-MM-dd form, taken from the
        // current UTC time, so near midnight it can differ from the local date.
        String DateZ = RightNowZ.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        //
        for (int RowNr = 0; RowNr < MyDataTable.Rows.Count; RowNr++)
            {
            var MyDataRow = MyDataTable.Rows[RowNr];
            // List membership is tested against the row objects that ComposeFromLog added. An
            // empty list updates nothing and still reports success.
            if (!m_LogDatabaseComposedRows.Contains(MyDataRow)) continue;
            // Sets the sent flag to Y, the sent-via code to D and the sent date, ending e.g. WHERE
            // COL_PRIMARY_KEY=123; the key is inserted without quotes, so it is expected to be
            // numeric.
            SQL_Command =     "UPDATE TABLE_HRD_CONTACTS_V01 ";
            SQL_Command +=    string.Format("SET ");
            SQL_Command +=    string.Format("COL_QSL_SENT='Y'");
            SQL_Command +=    string.Format(", COL_QSL_SENT_VIA='D'");
            SQL_Command +=    string.Format(", COL_QSLSDATE=#{0}#", DateZ);
            SQL_Command +=    string.Format(" WHERE COL_PRIMARY_KEY={0};", MyDataRow["COL_PRIMARY_KEY"].ToString());
            MyDatabaseError = Schema.SQL_Command(MyOleDbConnection, SQL_Command);
            if (MyDatabaseError != DatabaseError.OK)
                {
                theError = MyDatabaseError.ToString();
                Database.Close_Connection_OLEDB(MyOleDbConnection);
                return;
                }
            }
        //
        // Close Connection
        //
        MyDatabaseError = Database.Close_Connection_OLEDB(MyOleDbConnection);
        // On a clean close T_Display is cleared, because Display is never filled.
        if (MyDatabaseError != DatabaseError.OK)
            {
            theError = MyDatabaseError.ToString();
            }
        else
            {
            //Fill in the Display
            T_Display.Text = Display;
            }
        }
    return;
    }

/// <summary>
/// Looks up the callsign's prefix list in the configured DXCC file and queries QRZ.com with the
/// last entry of that list. When every response document is present and the callsign is known, it
/// builds a text address: First Last / CALL, then Addr1, then Addr2, State Zip, then the country,
/// each on its own line. The first line is dropped when QRZ.com returns no name. Any error gives an
/// empty string with the reason in theError, and theStatus is left unchanged.
/// </summary>
private string GetMailingAddressFromQRZ(ref string theStatus, ref string theError, string theCallsign)
    {
    string RetVal = "";
    //
    // Need Bio and Callsign Document for Mailing Address and Country
    // Determine Call Prefix for Callsign DXCC Query
    //
    AppErrorCode MyErrCode = AppErrorCode.APP_OK;
    //
    string DXCC_DatabaseFilename = Globals.ConfigFile.GetParameter("Files", "DXCC_Database");
    // The file name is appended directly to the configuration directory, so the result is a valid
    // path only if that directory string ends in a separator.
    string DxccPrefixFileFqfn = Globals.ConfigFileDirectory + DXCC_DatabaseFilename;

    ArrayList PrefixList;
    PrefixList = LocationManager.GetCallsignPrefixList(DxccPrefixFileFqfn, theCallsign);
    //
    string QueryCallsign = "";
    string CallsignSuffix = "";
    // With an empty prefix list the query callsign stays empty.
    if (PrefixList.Count > 0)
        QueryCallsign = (string)PrefixList[PrefixList.Count - 1];
    if (PrefixList.Count > 0)
        CallsignSuffix = (string)PrefixList[0];
    //
    //Query QRZ.com Bio and DXCC
    //
    MyErrCode = XML.QRZ_CallsignQuery(ref m_QRZ_LogonResponse, ref m_QRZ_CallsignQueryResponse, ref m_QRZ_DXCC_QueryResponse, ref m_QRZ_BioQueryResponse, QueryCallsign, "", "");
    //
    if (MyErrCode != AppErrorCode.APP_OK)
        {
        theError = DRADAVAN.APP.AppErrorCode_Message(MyErrCode);
        }
    else
        {
        //
        // Check Response Documents Present and Valid
        //
        if (m_QRZ_LogonResponse == null) theError = string.Format("{0} Logon Response\r\n", AppErrorCode.APP_Error_NoDocument);
        else if (m_QRZ_CallsignQueryResponse == null) theError = string.Format("{0} Callsign Query Response\r\n", AppErrorCode.APP_Error_NoDocument);
        else if (m_QRZ_DXCC_QueryResponse == null) theError = string.Format("{0} DXCC Query Response\r\n", AppErrorCode.APP_Error_NoDocument);
        else if (m_QRZ_BioQueryResponse == null) theError = string.Format("{0} Bio Query Response\r\n", AppErrorCode.APP_Error_NoDocument);
        //
        // Is Callsign Known to QRZ.com?
        //
        else
            {
            QRZ_Info Contact = new QRZ_Info();
            //
            Contact.GetSessionInfo(m_QRZ_LogonResponse);
            Contact.GetCallsignInfo(m_QRZ_CallsignQueryResponse);
            Contact.Get_DXCC_Info(m_QRZ_DXCC_QueryResponse);
            //
            string SessionError = Contact.m_Error;
            // An unknown callsign is detected only by this text in the session error; any other
            // session error still leads to an address being built.
            if(SessionError.Contains("Not found:"))
                {
                theError = AppErrorCode.APP_Error_CallsignNotFound_QRZ.ToString();
                }
            else
                {
                //
                // QRZ.com DOES Know About Callsign
                //
                theError = "";
                string EntityName;
                // Name and street parts go through Conv.CamelCase; state, ZIP and country are used
                // as returned.
                string Fname = Conv.CamelCase(Contact.m_Fname);
                string Name = Conv.CamelCase(Contact.m_Name);
                string ContactPrint = Fname + " " + Name;
                //
                if(Fname.Length > 0 || Name.Length > 0)
                    EntityName = ContactPrint + " / " + QueryCallsign + "\r\n";
                else
                    EntityName = "";
                string Addr1 = Conv.CamelCase(Contact.m_Addr1);
                string Addr2 = Conv.CamelCase(Contact.m_Addr2);
                string State = Contact.m_State;
                string Zip = Contact.m_ZIP;
                string Country = Contact.m_Country;

                RetVal = EntityName + Addr1 + "\r\n" + Addr2 + ", " + State + " " + Zip + "\r\n" + Country;
                }
            }
        }
    //
    return RetVal;
    }

/// <summary>
/// Shows the stored credentials for the given prefix in a dialog and, on OK, saves the new pair
/// under Credentials as &lt;prefix&gt;.USERID and &lt;prefix&gt;.PASSWORD, e.g. QRZ.USERID. Empty
/// values and the dialog's placeholder values are refused, and one reason per problem is collected
/// in the error text. The dialog title is the fixed QRZ.com text whatever theTitle is.
/// </summary>
private void ConfigureLogonCredentials(string theTitle, string theParameterPrefix)
    {
    DisplayFunction(string.Format("Configure {0} UserID and Password", theTitle));
    //
    string Display = null;
    string Error = null;
    //
    LoginCredentialsDialog MyLogin = new LoginCredentialsDialog();
    MyLogin.Text = "QRZ.com XML Login Credentials";
    //
    string UserID = Globals.ConfigFile.GetParameter("Credentials", theParameterPrefix + ".USERID");
    MyLogin.UserID = UserID;
    string Password = Globals.ConfigFile.GetParameter("Credentials", theParameterPrefix + ".PASSWORD");
    MyLogin.Password = Password;
    //
    DialogResult if_OK = MyLogin.ShowDialog();
    //
    if (if_OK == DialogResult.OK)
        {
        //Get UserID
        UserID = MyLogin.UserID;
        Password =  MyLogin.Password;
        //Ignore Default UserID and Password
        if (UserID.Length > 0 && Password.Length > 0 && UserID != "myUserID" && Password != "myPassword")
            {                   
            //Save to Configuration File
            Globals.ConfigFile.SetParameter("Credentials", string.Format("{0}.USERID", theParameterPrefix) , UserID);
            Globals.ConfigFile.SetParameter("Credentials", string.Format("{0}.PASSWORD", theParameterPrefix), Password);
            //
            Display = string.Format("{0} UserID and Password Configured", theTitle);
            }
        else
            {
            Display = string.Format("{0} UserID and Password NOT Configured", theTitle);
            // Error starts empty so each failed check can append its own reason.
            Error = "";
            if (!(UserID.Length > 0)) Error += "No UserID Given. ";
            if (UserID == "myUserID") Error += "Default UserID Not Changed. ";
            if (!(Password.Length > 0)) Error += "No Password Given. ";
            if(Password == "myPassword") Error += "Default Password Not Changed. ";
            }
        }
    else
        {
        Display = string.Format("{0} UserID and Password NOT Configured", theTitle);
        }
    //
    DisplayStatusError(Display, Error);
    return;
    }
//

private void MI_MainMenu_Tools_Download_ARRL_DXCC_CountryList_Click(object sender, EventArgs e)
    {
    DisplayFunction(string.Format("Download ARRL DXCC Country List"));
    //
    string Display = "";
    string Error = "";
    // LocationManager fills Display and Error by ref, and DisplayStatusError shows both.
    LocationManager.Download_ARRL_DXCC_CountryList(ref Display, ref Error);
    //
    DisplayStatusError(Display, Error);
    return;
    }

private void MI_MainMenu_Tools_Download_ARRL_QSL_Bureau_Outgoing_Click(object sender, EventArgs e)
    {
    DisplayFunction(string.Format("Download ARRL Outgoing QSL Bureau List"));
    //
    string Display = "";
    string Error = "";
    LocationManager.Download_ARRL_QSL_Bureau_Outgoing(ref Display, ref Error);
    //
    DisplayStatusError(Display, Error);
    return;
    }

private void MI_MainMenu_Tools_Generate_XML_CountryCodeFile_Click(object sender, EventArgs e)
    {
    DisplayFunction(string.Format("Generate Country Code to Master Prefix Translation Table"));
    //
    string Display = "";
    string Error = "";
    LocationManager.Generate_XML_CountryCodeFile(ref Display, ref Error);
    //
    DisplayStatusError(Display, Error);
    return;
    }

#region CONTROL_HANDLERS
/// <summary>
/// Clears every top-level T_ text box except the display. It also replaces the shared message with
/// an empty document, so the next Compose starts a new QSL_Request instead of reusing old elements.
/// </summary>
private void B_ClearForm_Click(object sender, EventArgs e)
    {
    //
    // Clear Form Fields
    //
    foreach (Control ThisControl in this.Controls)
        {
        if (ThisControl.Name.StartsWith("T_"))
            if (ThisControl.Name != "T_Display")
                ThisControl.Text = "";
        }
    m_UDP_Message = new XmlDocument();
    return;
    }

/// <summary>
/// Opens the chosen template and applies the configured and keyword rotation and offset to its
/// first page. When the file has a second page, it is loaded again as the back document; the front
/// then deletes its page 2 and the back deletes its page 1. The back document receives the front's
/// document properties, Keywords included.
/// </summary>
private void B_OpenQSL_Click(object sender, EventArgs e)
    {
    DisplayFunction("Open QSL Template");
    //
    string Status = null;
    string Error = null;
    //
    // User Select Filename
    //
    m_QSL_TemplateFilename = Select_VISIO_Template(RadioDocumentType.QSL);
    m_QSL_FrontDocument = Open_VISIO_Document(ref Status, ref Error, m_QSL_TemplateFilename);
    //
    //Apply Rotation and Offset to First Page
    //
    if (m_QSL_FrontDocument != null)
        {
        // Label QSL Front
        L_QSL_Front_Filename.Text = string.Format("QSL Front: {0}", m_QSL_FrontDocument.Name);
        Visio.Page MyPage = m_QSL_FrontDocument.Pages[1];
        ApplyRotationAndOffset(ref MyPage);
        //
        //Open Second Page if Present
        if (m_QSL_FrontDocument.Pages.Count > 1)
            {
            m_QSL_BackDocument = Open_VISIO_Document(ref Status, ref Error, m_QSL_TemplateFilename);
            // Label QSL Back
            L_QSL_Back_Filename.Text = string.Format("QSL Back: {0}", m_QSL_BackDocument.Name);
            MyPage = m_QSL_FrontDocument.Pages[2];
            ApplyRotationAndOffset(ref MyPage);
            //
            //Remove Second Page from Each Document and Copy Properties
            m_QSL_FrontDocument.Pages[2].Delete(0);
            m_QSL_BackDocument.Pages[1].Delete(0);
            //
            m_QSL_BackDocument.Category =    m_QSL_FrontDocument.Category  ;
            m_QSL_BackDocument.Company =     m_QSL_FrontDocument.Company   ;
            m_QSL_BackDocument.Description = m_QSL_FrontDocument.Description;
            m_QSL_BackDocument.Keywords =    m_QSL_FrontDocument.Keywords   ;
            m_QSL_BackDocument.Manager =     m_QSL_FrontDocument.Manager    ;
            m_QSL_BackDocument.Subject =     m_QSL_FrontDocument.Subject    ;
            m_QSL_BackDocument.Title =       m_QSL_FrontDocument.Title      ;
            m_QSL_BackDocument.Category =    m_QSL_FrontDocument.Category   ;
            }
        }    
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// The envelope field is replaced only when a document was actually opened, so a cancelled
/// selection keeps the previous envelope.
/// </summary>
private void B_OpenEnvelope_Click(object sender, EventArgs e)
    {
    DisplayFunction("Open Envelope Template");
    //
    string Status = null;
    string Error = null;
    //
    // User Select Filename
    //
    m_EnvelopeTemplateFilename = Select_VISIO_Template(RadioDocumentType.Envelope);
    Visio.Document MyDocument = Open_VISIO_Document(ref Status, ref Error, m_EnvelopeTemplateFilename);
    //
    // Fill In Filename
    //
    if (MyDocument != null)
        {
        m_EnvelopeDocumentVisio = MyDocument;
        L_Envelope_Filename.Text = string.Format("Envelope: {0}", m_EnvelopeDocumentVisio.Name);
        }    
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Composes from the form: the shared message gets a QSL_Request root if it is empty, the mapped
/// form fields are copied into it, and one page is added to each open Visio document.
/// </summary>
private void B_Compose_Click(object sender, EventArgs e)
    {
    //
    // Update UDP Message with Any New Data
    //
    String TestUdpMessage = m_UDP_Message.OuterXml;
    if (TestUdpMessage.Length <= 0) m_UDP_Message = XML.XML_CreateDocument("QSL_Request");
    UpdateSymbolTableWithFormData(ref m_UDP_Message);
    //
    ComposeDocuments(ref m_UDP_Message);
    return;
    }

/// <summary>
/// Checks that Visio is running and that the symbol table has content, loads the macro patterns,
/// then activates each Visio window in turn and composes the document it shows. All documents use
/// the same symbol table, so front, back and envelope each gain one page per call. Errors go only
/// to the status display; nothing is thrown back to the caller.
/// </summary>
private void ComposeDocuments(ref XmlDocument theXmlDocument)
    {
    DisplayFunction("Compose QSL Front, Back and Envelope");
    //
    string Display = null;
    string Error = null;
    //
    if (m_VisioApplication == null)
        {
        Error = "No Template is Available to Compose";
        }
    else if (theXmlDocument == null)
        {
        Error = "No Data Provided to Populate QSL or Envelope - UDP Message is NULL";
        }
    else
        {
        String Display_theXmlDocument = theXmlDocument.OuterXml;
        T_Display.Text = Display_theXmlDocument;
        //
        String     XmlDataDocumentContents = theXmlDocument.OuterXml;
        if (XmlDataDocumentContents == null)
            {
            Error = "No Data Provided to Populate QSL or Envelope - Form Date / Database Outer XML is NULL";
            }
        else if (XmlDataDocumentContents.Length <= 0)
            {
            Error = "No Data Provided to Populate QSL or Envelope - Form Date / Database Outer XML is EMPTY";
            }
        else
            {
            //
            //Load Macro Patterns
            //
            LoadMacroPatterns();
            //
            // Loop through ALL Visio Windows - Do each Document within each Window - Might be More than
            // One Document in a Window!
            //
            for (short DocIndex = 1; DocIndex <= m_VisioApplication.Windows.Count; DocIndex++)
                {
                // Windows are 1-based. The window is activated before its document is composed.
                Visio.Window MyWindow = m_VisioApplication.Windows[DocIndex];
                MyWindow.Activate();
                //
                ComposeVisioDocument(MyWindow.Document, theXmlDocument);
                }
            }
        }
    DisplayStatusError(Display, Error);
    return;
    }

/// <summary>
/// Composes only the envelope document, from the form data merged into the shared message.
/// </summary>
private void B_ComposeEnvelope_Click(object sender, EventArgs e)
    {
    DisplayFunction("Compose Envelope");
    //
    string Status = null;
    string Error = null;
    //
    //
    // Update UDP Message with Any New Data
    //
    UpdateSymbolTableWithFormData(ref m_UDP_Message);
    string Display = m_UDP_Message.OuterXml;
    T_Display.Text = Display;
    //
    // UDP Message is Header
    // If NOT Equal to Blank, add New Elements to the Visio Shape
    //
    if (m_EnvelopeDocumentVisio == null)
            {
            Status = "Envelope Template NOT Processed";
            Error = string.Format("Envelope Template {0} Has No Pages", Path.GetFileName(m_QSL_TemplateFilename));
            }
    else
        {
        //
        // First Add String to Visio  Template File
        //
        LoadMacroPatterns();
        ComposeVisioDocument(m_EnvelopeDocumentVisio, m_UDP_Message);
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Suggests &lt;template&gt;_Save&lt;ext&gt; next to the template and lets the user pick another
/// name, then saves the front document. A cancelled dialog still saves, under the suggested name.
/// </summary>
private void B_SaveFront_Click(object sender, EventArgs e)
    {
    DisplayFunction("Save QSL Front");
    //
    string Status = null;
    string Error = null;
    //
    if (m_QSL_TemplateFilename.Length > 0 && m_QSL_FrontDocument != null)
        {
        string Filename;
        string Title;
        string Filter;
        //
        Filename = Path.GetDirectoryName(m_QSL_TemplateFilename) +
                   @"\" +
                   Path.GetFileNameWithoutExtension(m_QSL_TemplateFilename) +
                   "_Save" +
                   Path.GetExtension(m_QSL_TemplateFilename);
        Title = "Save File: QSO Card";
        Filter = "";
        Filter += "Visio|*.mdb;*.vsd";
        Filter += "|ANY File|*.*";
        String UserSelectedFilename = SaveFileSelect(Title, Filter, Globals.ConfigFileDirectory);
        if (UserSelectedFilename.Length > 0) Filename = UserSelectedFilename;
        m_QSL_FrontDocument.SaveAs(Filename);
        Status = null;
        Error = null;
        }
    else
        {
        Status = "No QSL Created";
        Error = null;
        }    
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Same flow as B_SaveFront_Click for the back document, with the suffix _Back_Save.
/// </summary>
private void B_SaveBack_Click(object sender, EventArgs e)
    {
    DisplayFunction("Save QSL Back");
    //
    string Status = null;
    string Error = null;
    //
    if (m_QSL_TemplateFilename.Length > 0 && m_QSL_BackDocument != null)
        {
        string Filename;
        string Title;
        string Filter;
        //
        Filename = Path.GetDirectoryName(m_QSL_TemplateFilename) +
                   @"\" +
                   Path.GetFileNameWithoutExtension(m_QSL_TemplateFilename) +
                   "_Back_Save" +
                   Path.GetExtension(m_QSL_TemplateFilename);
        Title = "Save File: QSO Card Back";
        Filter = "";
        Filter += "Visio|*.mdb;*.vsd";
        Filter += "|ANY File|*.*";
        String UserSelectedFilename = SaveFileSelect(Title, Filter, Globals.ConfigFileDirectory);
        if (UserSelectedFilename.Length > 0) Filename = UserSelectedFilename;
        m_QSL_BackDocument.SaveAs(Filename);
        Status = null;
        Error = null;
        }
    else
        {
        Status = "No QSL Created";
        Error = null;
        }    
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Same flow as B_SaveFront_Click for the envelope document, with the suffix _Save.
/// </summary>
private void B_SaveEnvelope_Click(object sender, EventArgs e)
    {
    DisplayFunction("Save Envelope");
    //
    string Status = null;
    string Error = null;
    //
    if (m_EnvelopeTemplateFilename.Length > 0 && m_EnvelopeDocumentVisio != null)
        {
        string Filename;
        string Title;
        string Filter;
        //
        Filename = Path.GetDirectoryName(m_EnvelopeTemplateFilename) +
                   @"\" +
                   Path.GetFileNameWithoutExtension(m_EnvelopeTemplateFilename) +
                   "_Save" +
                   Path.GetExtension(m_EnvelopeTemplateFilename);
        Title = "Save File: Envelope";
        Filter = "";
        Filter += "WORD|*.doc;*.docx";
        Filter += "|ANY File|*.*";
        String UserSelectedFilename = SaveFileSelect(Title, Filter, Globals.ConfigFileDirectory);
        if (UserSelectedFilename.Length > 0) Filename = UserSelectedFilename;
        m_EnvelopeDocumentVisio.SaveAs(Filename);
        Status = null;
        Error = null;
        }
    else
        {
        Status = "No Envelope Created";
        Error = null;
        }    
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Prints from page 2 to the end, that is only pages added by composing, so nothing is printed
/// while the drawing holds just its template page. A null document throws inside the try and is
/// reported as Visio not found.
/// </summary>
private void B_PrintFront_Click(object sender, EventArgs e)
    {
    DisplayFunction("Print Front of QSL");
    //
    string Status = null;
    string Error = null;
    try
        {
        if (m_QSL_FrontDocument.Pages.Count > 1) m_QSL_FrontDocument.PrintOut(
                          Visio.VisPrintOutRange.visPrintFromTo,
                          2,                                        //From Page 2
                          -1,                                       //To End of Document
                          false, "", false, "", 1, false, false);   //That's All
        }
    catch
        {
        Error = "VISIO Application Not Found";
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Same page range and error handling as B_PrintFront_Click, for the back document.
/// </summary>
private void B_PrintBack_Click(object sender, EventArgs e)
    {
    DisplayFunction("Print Back of QSL");
    //
    string Status = null;
    string Error = null;
    try
        {
        if (m_QSL_BackDocument.Pages.Count > 1) m_QSL_BackDocument.PrintOut(
                          Visio.VisPrintOutRange.visPrintFromTo,
                          2,                                        //From Page 2
                          -1,                                       //To End of Document
                          false, "", false, "", 1, false, false);   //That's All
        }
    catch
        {
        Error = "VISIO Application Not Found";
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Same page range and error handling as B_PrintFront_Click, for the envelope document.
/// </summary>
private void B_PrintEnvelope_Click(object sender, EventArgs e)
    {
    DisplayFunction("Print Envelope");
    //
    string Status = null;
    string Error = null;
    try
        {
        if (m_EnvelopeDocumentVisio.Pages.Count > 1) m_EnvelopeDocumentVisio.PrintOut(
                          Visio.VisPrintOutRange.visPrintFromTo,
                          2,                                        //From Page 2
                          -1,                                       //To End of Document
                          false, "", false, "", 1, false, false);   //That's All
        }
    catch
        {
        Error = "VISIO Application Not Found";
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Marking the document saved keeps Visio from asking to save before Close; Visio itself keeps
/// running.
/// </summary>
private void B_CloseFront_Click(object sender, EventArgs e)
    {
    DisplayFunction("Close QSL Front");
    //
    string Status = null;
    string Error = null;
    //
    // You Can NOT Exit Visio - You Can Only Ignore Anything Changes (DID in B_CloseFront and B_CloseBack)
    //
    if (m_QSL_FrontDocument != null)
        {
        m_QSL_FrontDocument.Saved = true;
        m_QSL_FrontDocument.Close();
        m_QSL_FrontDocument = null;
        //Label QSL Front
        L_QSL_Front_Filename.Text = "QSL Front:";
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Same as B_CloseFront_Click, for the back document.
/// </summary>
private void B_CloseBack_Click(object sender, EventArgs e)
    {
    DisplayFunction("Close QSL Back");
    //
    string Status = null;
    string Error = null;
    //
    // You Can NOT Exit Visio - You Can Only Ignore Anything Changes (DID in B_CloseFront and B_CloseBack)
    //
    if (m_QSL_BackDocument != null)
        {
        m_QSL_BackDocument.Saved = true;
        m_QSL_BackDocument.Close();
        m_QSL_BackDocument = null;
        //Label QSL Back
        L_QSL_Back_Filename.Text = "QSL Back:";
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Same as B_CloseFront_Click, for the envelope document.
/// </summary>
private void B_CloseEnvelope_Click(object sender, EventArgs e)
    {
    DisplayFunction("Close Envelope");
    //
    string Status = null;
    string Error = null;
    //
    // You Can NOT Exit Visio - You Can Only Ignore Anything Changes (DID in B_CloseFront and B_CloseBack)
    //
    if (m_EnvelopeDocumentVisio != null)
        {
        m_EnvelopeDocumentVisio.Saved = true;
        m_EnvelopeDocumentVisio.Close();
        m_EnvelopeDocumentVisio = null;
        //Label Envelope
        L_Envelope_Filename.Text = "Envelope:";
        }
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Closes documents from the last index down, because each Close shortens the 1-based collection
/// and counting up would skip documents. Each document is marked saved first so no prompt appears.
/// With no Visio instance running, the first access to it throws.
/// </summary>
private void B_QuitVisio_Click(object sender, EventArgs e)
    {
    DisplayFunction("Quit VISIO");
    //
    string Status = null;
    string Error = null;
    //
    // Need to Stop VISIO Entirely!
    //
    // The VISIO QSL Page Uses SIDE_1 and SIDE_2 Images
    // Removing References One by One Eventually Releases Visio
    // (Don't Change or Save Page 1, it is only a Place-Holder for the Image)
    //
    for (int DocNr = m_VisioApplication.Documents.Count; DocNr > 0; DocNr--)
        {
        m_VisioApplication.Documents[DocNr].Saved = true;
        m_VisioApplication.Documents[DocNr].Close();
        }
    //
    //Reset Document Handles
    //
    m_QSL_FrontDocument = null;
    L_QSL_Front_Filename.Text = "QSL Front:";
    m_QSL_BackDocument = null;
    L_QSL_Back_Filename.Text = "QSL Back:";
    m_EnvelopeDocumentVisio = null;
    L_Envelope_Filename.Text = "Envelope:";
    //
    // Quit VISIO  (in case any documents remain)
    //
    m_VisioApplication.Quit();
    m_VisioApplication = null;
    //
    DisplayStatusError(Status, Error);
    return;
    }

private void B_Quit_Click(object sender, EventArgs e)
    {
    DisplayFunction("Quit Application");
    //
    string Status = null;
    string Error = null;
    //
    Quit();
    //
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Stops the UDP receiver before exiting; open Visio documents and Visio itself stay running.
/// </summary>
private void Quit()
    {
    //
    //Stop UDP Receiver
    //
    m_UDP_RCVR.Stop();
    //Exit Program
    Application.Exit();
    return;
    }

private void B_UseLog_Click(object sender, EventArgs e)
    {
    DisplayFunction("Use Log to Compose");
    //
    string Status = null;
    string Error = null;
    //
    ComposeFromLog(ref Status , ref Error);
    DisplayStatusError(Status, Error);
    return;
    }

private void B_UpdateLog_Click(object sender, EventArgs e)
    {
    DisplayFunction("Update Log with QSLs Sent");
    //
    string Status = null;
    string Error = null;
    //
    UpdateLog_QSLs_Sent(ref Status , ref Error);
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Copies the default shown on its own button face into the batch size. The text must parse as a
/// number within the control's range of 0 to 9999, or an exception escapes.
/// </summary>
private void B_BatchSize_Click(object sender, EventArgs e)
    {
    DisplayFunction("Set Batch Size to Default");
    //Set BatchSize to Displayed Number
    TW_BatchSize.Value = Convert.ToDecimal(B_BatchSizeDefault.Text);
    //
    DisplayStatusError();
    return;
    }

/// <summary>
/// Zero is the unlimited setting for ComposeFromLog.
/// </summary>
private void B_BatchSizeUnlimited_Click(object sender, EventArgs e)
    {
    DisplayFunction("Set Batch Size to Unlimited");
    //Set BatchSize to Unlimited
    TW_BatchSize.Value = 0;
    //
    DisplayStatusError();
    return;
    }

private void B_ClearSelections_Click(object sender, EventArgs e)
    {
    DisplayFunction("Clear Selections");
    //
    ClearSelections();
    //
    DisplayStatusError();
    return;
    }

/// <summary>
/// Resets the batch size to unlimited and unchecks every top-level CK_ control; each one must be a
/// CheckBox for the cast to work. Both date pickers move to the sentinel values that ComposeFromLog
/// treats as no period limit.
/// </summary>
private void ClearSelections()
    {
    TW_BatchSize.Value = 0;
    //
    foreach (Control C in this.Controls)
        {
        if (C.Name.StartsWith("CK_"))
            {
            CheckBox CK = (CheckBox)C;
            CK.Checked = false;
            }
        }
    DT_ToDateTime.Value = new DateTime(2100, 1, 1);
    DT_FromDateTime.Value = new DateTime(1900, 1, 1);
    return;
    }

/// <summary>
/// Looks up the callsign typed in T_Call and replaces T_Address with the result, which is empty on
/// failure.
/// </summary>
private void B_QRZ_Click(object sender, EventArgs e)
    {
    DisplayFunction("Get Mailing Address from QRZ.com");
    //
    string Status = "";
    string Error = "";
    //
    string Callsign = T_Call.Text;
    string RetVal = GetMailingAddressFromQRZ(ref Status, ref Error, Callsign);
    //
    T_Address.Text = RetVal;
    DisplayStatusError(Status, Error);
    return;
    }

/// <summary>
/// Shows four message boxes of document properties in turn; the first property read that throws
/// ends the sequence silently.
/// </summary>
private void VISIO_Document_PropertiesDisplay(Visio.Document theVISIO_Document)
    {
    try
        {
        VISIO_Document_BasicProperties(theVISIO_Document);
        VISIO_Document_PageMargins(theVISIO_Document);
        VISIO_Document_PageProperties(theVISIO_Document);
        VISIO_Document_BasicPropertiesDisplay2(theVISIO_Document);
        }
    catch
        {
        }
    return;
    }

/// <summary>
/// Every property is read through COM into one text, and the box appears only after all reads have
/// succeeded.
/// </summary>
private void VISIO_Document_BasicProperties(Visio.Document theVISIO_Document)
    {
    string Display1 = "";
    //
    Display1 += string.Format("Category = {0}\r\n",                   theVISIO_Document.Category                  );
    Display1 += string.Format("Company = {0}\r\n",                    theVISIO_Document.Company                   );
    Display1 += string.Format("Creator = {0}\r\n",                    theVISIO_Document.Creator                   );
    Display1 += string.Format("Description = {0}\r\n",                theVISIO_Document.Description               );
    Display1 += string.Format("EmailRoutingData = {0}\r\n",           theVISIO_Document.EmailRoutingData          );
    Display1 += string.Format("FullBuildNumberCreated = {0}\r\n",     theVISIO_Document.FullBuildNumberCreated    );
    Display1 += string.Format("FullBuildNumberEdited = {0}\r\n",      theVISIO_Document.FullBuildNumberEdited     );
    Display1 += string.Format("FullName = {0}\r\n",                   theVISIO_Document.FullName                  );
    Display1 += string.Format("HyperlinkBase = {0}\r\n",              theVISIO_Document.HyperlinkBase             );
    Display1 += string.Format("ID = {0}\r\n",                         theVISIO_Document.ID                        );
    Display1 += string.Format("Index = {0}\r\n",                      theVISIO_Document.Index                     );
    Display1 += string.Format("Keywords = {0}\r\n",                   theVISIO_Document.Keywords                  );
    Display1 += string.Format("Language = {0}\r\n",                   theVISIO_Document.Language                  );
    Display1 += string.Format("Manager = {0}\r\n",                    theVISIO_Document.Manager                   );
    Display1 += string.Format("Name = {0}\r\n",                       theVISIO_Document.Name                      );
    Display1 += string.Format("Path = {0}\r\n",                       theVISIO_Document.Path                      );
    Display1 += string.Format("Subject = {0}\r\n",                    theVISIO_Document.Subject                   );
    Display1 += string.Format("Template = {0}\r\n",                   theVISIO_Document.Template                  );
    Display1 += string.Format("Time = {0}\r\n",                       theVISIO_Document.Time                      );
    Display1 += string.Format("Template = {0}\r\n",                   theVISIO_Document.Template                  );
    Display1 += string.Format("TimeCreated = {0}\r\n",                theVISIO_Document.TimeCreated               );
    Display1 += string.Format("TimeEdited = {0}\r\n",                 theVISIO_Document.TimeEdited                );
    Display1 += string.Format("TimePrinted = {0}\r\n",                theVISIO_Document.TimePrinted               );
    Display1 += string.Format("TimeSaved = {0}\r\n",                  theVISIO_Document.TimeSaved                 );
    Display1 += string.Format("Title = {0}\r\n",                      theVISIO_Document.Title                     );
    //
    MessageBox.Show(Display1, "VISIO_Document_BasicProperties");
    return;
    }

private void VISIO_Document_PageMargins(Visio.Document theVISIO_Document)
    {
    string Display1 = "";
    //
    Display1 += string.Format("BottomMargin = {0}\r\n",                  theVISIO_Document.BottomMargin);
    Display1 += string.Format("TopMargin = {0}\r\n",                     theVISIO_Document.TopMargin);
    Display1 += string.Format("LeftMargin = {0}\r\n",                    theVISIO_Document.LeftMargin);
    Display1 += string.Format("RightMargin = {0}\r\n",                   theVISIO_Document.RightMargin);
    Display1 += string.Format("DynamicGridEnabled = {0}\r\n",            theVISIO_Document.DynamicGridEnabled);
    Display1 += string.Format("GlueEnabled = {0}\r\n",                   theVISIO_Document.GlueEnabled);
    Display1 += string.Format("GlueSettings = {0}\r\n",                  theVISIO_Document.GlueSettings);
    Display1 += string.Format("MacrosEnabled = {0}\r\n",                 theVISIO_Document.MacrosEnabled);
    Display1 += string.Format("ReadOnly = {0}\r\n",                      theVISIO_Document.ReadOnly);
    Display1 += string.Format("RemovePersonalInformation = {0}\r\n",     theVISIO_Document.RemovePersonalInformation);
    Display1 += string.Format("Saved = {0}\r\n",                         theVISIO_Document.Saved);
    Display1 += string.Format("SnapEnabled = {0}\r\n",                   theVISIO_Document.SnapEnabled);
    Display1 += string.Format("SnapExtensions = {0}\r\n",                theVISIO_Document.SnapExtensions);
    Display1 += string.Format("SnapSettings = {0}\r\n",                  theVISIO_Document.SnapSettings);
    Display1 += string.Format("UndoEnabled = {0}\r\n",                   theVISIO_Document.UndoEnabled);
    Display1 += string.Format("FooterCenter = {0}\r\n",                  theVISIO_Document.FooterCenter);
    Display1 += string.Format("FooterLeft = {0}\r\n",                    theVISIO_Document.FooterLeft);
    Display1 += string.Format("FooterMargin = {0}\r\n",                  theVISIO_Document.FooterMargin);
    Display1 += string.Format("FooterRight = {0}\r\n",                   theVISIO_Document.FooterRight);
    Display1 += string.Format("HeaderCenter = {0}\r\n",                  theVISIO_Document.HeaderCenter);
    Display1 += string.Format("HeaderFooterColor = {0}\r\n",             theVISIO_Document.HeaderFooterColor);
    Display1 += string.Format("HeaderFooterFont = {0}\r\n",              theVISIO_Document.HeaderFooterFont);
    Display1 += string.Format("HeaderLeft = {0}\r\n",                    theVISIO_Document.HeaderLeft);
    Display1 += string.Format("HeaderMargin = {0}\r\n",                  theVISIO_Document.HeaderMargin);
    Display1 += string.Format("HeaderRight = {0}\r\n",                   theVISIO_Document.HeaderRight);
    Display1 += string.Format("Pages.Count = {0}\r\n",                   theVISIO_Document.Pages.Count);
    Display1 += string.Format("PaperSize = {0}\r\n",                     theVISIO_Document.PaperSize);
    Display1 += string.Format("PrintCenteredH = {0}\r\n",                theVISIO_Document.PrintCenteredH);
    Display1 += string.Format("PrintCenteredV = {0}\r\n",                theVISIO_Document.PrintCenteredV);
    Display1 += string.Format("Printer = {0}\r\n",                       theVISIO_Document.Printer);
    Display1 += string.Format("PrintFitOnPages = {0}\r\n",               theVISIO_Document.PrintFitOnPages);
    Display1 += string.Format("PrintLandscape = {0}\r\n",                theVISIO_Document.PrintLandscape);
    Display1 += string.Format("PrintPagesAcross = {0}\r\n",              theVISIO_Document.PrintPagesAcross);
    Display1 += string.Format("PrintPagesDown = {0}\r\n",                theVISIO_Document.PrintPagesDown);
    Display1 += string.Format("PrintScale = {0}\r\n",                    theVISIO_Document.PrintScale);
    Display1 += string.Format("ProgID = {0}\r\n",                        theVISIO_Document.ProgID);
    Display1 += string.Format("SavePreviewMode = {0}\r\n",               theVISIO_Document.SavePreviewMode);
    Display1 += string.Format("SharedWorkspace = {0}\r\n",               theVISIO_Document.SharedWorkspace);
    //
    MessageBox.Show(Display1, "VISIO_Document_PageMargins");
    return;
    }

private void VISIO_Document_PageProperties(Visio.Document theVISIO_Document)
    {
    string Display1 = "";
    //
    Display1 += string.Format("BuildNumberCreated = {0}\r\n",    theVISIO_Document.BuildNumberCreated);
    Display1 += string.Format("BuildNumberEdited = {0}\r\n",     theVISIO_Document.BuildNumberEdited);
    Display1 += string.Format("ClassID = {0}\r\n",               theVISIO_Document.ClassID);
    Display1 += string.Format("Colors = {0}\r\n",                theVISIO_Document.Colors);
    Display1 += string.Format("CustomMenus = {0}\r\n",           theVISIO_Document.CustomMenus);
    Display1 += string.Format("CustomMenusFile = {0}\r\n",       theVISIO_Document.CustomMenusFile);
    Display1 += string.Format("CustomToolbars = {0}\r\n",        theVISIO_Document.CustomToolbars);
    Display1 += string.Format("CustomToolbarsFile = {0}\r\n",    theVISIO_Document.CustomToolbarsFile);
    Display1 += string.Format("DefaultFillStyle = {0}\r\n",      theVISIO_Document.DefaultFillStyle);
    Display1 += string.Format("DefaultFillStyle = {0}\r\n",      theVISIO_Document.DefaultGuideStyle);
    Display1 += string.Format("DefaultLineStyle = {0}\r\n",      theVISIO_Document.DefaultLineStyle);
    Display1 += string.Format("DefaultSavePath = {0}\r\n",       theVISIO_Document.DefaultSavePath);
    Display1 += string.Format("DefaultStyle = {0}\r\n",          theVISIO_Document.DefaultStyle);
    Display1 += string.Format("DefaultTextStyle = {0}\r\n",      theVISIO_Document.DefaultTextStyle);
    Display1 += string.Format("DataRecordsets = {0}\r\n",        theVISIO_Document.DataRecordsets);
    Display1 += string.Format("DocumentSheet = {0}\r\n",         theVISIO_Document.DocumentSheet);
    Display1 += string.Format("Fonts = {0}\r\n",                 theVISIO_Document.Fonts);
    Display1 += string.Format("HyperlinkBase = {0}\r\n",         theVISIO_Document.HyperlinkBase);
    Display1 += string.Format("InPlace = {0}\r\n",               theVISIO_Document.InPlace);
    Display1 += string.Format("Language = {0}\r\n",              theVISIO_Document.Language);
    Display1 += string.Format("Masters = {0}\r\n",               theVISIO_Document.Masters);
    Display1 += string.Format("MasterShortcuts = {0}\r\n",       theVISIO_Document.MasterShortcuts);
    Display1 += string.Format("Mode = {0}\r\n",                  theVISIO_Document.Mode);
    Display1 += string.Format("PreviewPicture = {0}\r\n",        theVISIO_Document.PreviewPicture);
    Display1 += string.Format("Protection = {0}\r\n",            theVISIO_Document.Protection);
    Display1 += string.Format("Stat = {0}\r\n",                  theVISIO_Document.Stat);
    Display1 += string.Format("Styles = {0}\r\n",                theVISIO_Document.Styles);
    Display1 += string.Format("Sync = {0}\r\n",                  theVISIO_Document.Sync);
    Display1 += string.Format("Type = {0}\r\n",                  theVISIO_Document.Type);
    //
    MessageBox.Show(Display1, "VISIO_Document_PageProperties");
    return;
    }

private void VISIO_Document_BasicPropertiesDisplay2(Visio.Document theVISIO_Document)
    {
    string Display1 = "";
    //
    Display1 += string.Format("AlternateNames = {0}\r\n",        theVISIO_Document.AlternateNames);
    Display1 += string.Format("Container = {0}\r\n",             theVISIO_Document.Container);
    Display1 += string.Format("ContainsWorkspaceEx = {0}\r\n",   theVISIO_Document.ContainsWorkspaceEx);
    Display1 += string.Format("EventList = {0}\r\n",             theVISIO_Document.EventList);
    Display1 += string.Format("GestureFormatSheet = {0}\r\n",    theVISIO_Document.GestureFormatSheet);
    Display1 += string.Format("ObjectType = {0}\r\n",            theVISIO_Document.ObjectType);
    Display1 += string.Format("OLEObjects = {0}\r\n",            theVISIO_Document.OLEObjects);
    Display1 += string.Format("PersistsEvents = {0}\r\n",        theVISIO_Document.PersistsEvents);
    Display1 += string.Format("SolutionXMLElementCount = {0}\r\n",    theVISIO_Document.SolutionXMLElementCount);
    Display1 += string.Format("VBProject = {0}\r\n",                    theVISIO_Document.VBProject);
    Display1 += string.Format("VBProjectData = {0}\r\n",                theVISIO_Document.VBProjectData);
    Display1 += string.Format("Version = {0}\r\n",                    theVISIO_Document.Version);
    Display1 += string.Format("ZoomBehavior = {0}\r\n",              theVISIO_Document.ZoomBehavior);
    //
    MessageBox.Show(Display1, "VISIO_Document_BasicPropertiesDisplay2");
    return;
    }

/// <summary>
/// Tries each integer from 0 to 99 as a SpecialFolder. Undefined values make GetFolderPath throw
/// and are skipped, so only defined folders are listed. The list is shown in a new modeless form
/// whose text box is sized to that form's display area.
/// </summary>
private void DisplaySpecialFolders()
    {
    string DisplayString = "";
    Environment.SpecialFolder TestFolder;
    for (int FolderNr = 0; FolderNr < 100; FolderNr++)
        {
        try
            {
            TestFolder = (Environment.SpecialFolder)FolderNr;
            DisplayString += string.Format("({0}) {1} - {2}\r\n", (int)TestFolder, TestFolder.ToString(), Environment.GetFolderPath(TestFolder));
            }
        catch
            {
            continue;
            }
        }
        //
        //Display Special Folders
        //
        TextBox TempTB = new TextBox();
        TempTB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        TempTB.Multiline = true;
        TempTB.ScrollBars = ScrollBars.Both;
        TempTB.Text = DisplayString;
        Form TempForm = new Form();
        TempForm.VerticalScroll.Enabled = true;
        TempForm.HorizontalScroll.Enabled = true;
        TempTB.Size = TempForm.DisplayRectangle.Size;
        TempForm.Controls.Add(TempTB);
        TempForm.Show();
    return;
    }

private void B_Display_Click(object sender, EventArgs e)
    {
    DisplayFunction("Display Special Folders");
    DisplaySpecialFolders();
    DisplayStatusError();
    return;
    }

/// <summary>
/// Runs the test chosen by the number in T_Data. Empty input runs test 7, text that is not an
/// integer becomes -1, and any number without a case shows the list of options.
/// </summary>
private void B_Test_Click(object sender, EventArgs e)
    {
    DisplayFunction("Test");
    //
    string Status = null;
    string Error = null;
    //
    int TestNr = 7;
    if (T_Data.Text.Length > 0)
        {
        try
            {
            TestNr = Convert.ToInt32(T_Data.Text);
            }
        catch
            {
            TestNr = -1;
            }
        }
    switch (TestNr)
        {
        default:
            DisplayTestOptions();
            break;
        case  0: DisplaySpecialFolders();
            break;
        case  1: Test01();
            break;
        case  2: Test02();
            break;
        case  3: Test03();
            break;
        case  4: Test04();
            break;
        case  5: Test05();
            break;
        case  6: Test06();
            break;
        case  7: Test07();
            break;
        }
    DisplayStatusError(Status, Error);
    return;
    }

private void DisplayTestOptions()
    {
    DisplayFunction("Show Test Options");
    //
    T_Display.Text = "TEST OPTIONS, Reply with Test Number (Integer):\r\n";
    T_Display.Text += "Test 07 - Manipulate Envelope Document\r\n";
    T_Display.Text += "Test 06 - Create XML Document with Root and Text\r\n";
    T_Display.Text += "Test 05 - Create XML from Database\r\n";
    T_Display.Text += "Test 04 - Create Visio Document From Scratch\r\n";
    T_Display.Text += "Test 03 - VISIO Document Properties\r\n";
    T_Display.Text += "Test 02 - XML Symbol Table\r\n";
    T_Display.Text += "Test 01 - Database Symbol Table\r\n";
    T_Display.Text += "Test 00 - Display Environment Special Folders\r\n";
    return;
    }

/// <summary>
/// Shows a new SymbolTable as text.
/// </summary>
private void Test01()
    {
    DisplayFunction("Test01");
    T_Display.Text = "Test 01 - Database Symbol Table\r\n";
    SymbolTable ST = new SymbolTable();
    T_Display.Text += ST.ToString();
    return;
    }

/// <summary>
/// Builds a symbol table from the form, looks up ADDR, and runs EvaluateMacros on a fixed string.
/// The macro patterns are loaded first so that the &lt;: :&gt; markers are recognised under the
/// default configuration.
/// </summary>
private void Test02()
    {
    DisplayFunction("Test02");
    T_Display.Text = "Test 02 - XML Symbol Table\r\n";
    //
    // Create an Empty Sybmol Table
    //
    T_Display.Text += "\r\nCreate Symbol Table from Form\r\n";
    XmlDocument SymbolTableXML = XML.XML_CreateDocument("SymbolTable");
    UpdateSymbolTableWithFormData(ref SymbolTableXML);
    string SymbolTableInXML = SymbolTableXML.OuterXml;
    T_Display.Text += SymbolTableInXML;
    //
    // Search for "ADDR" - Should Give Error if First Call
    //
    T_Display.Text += "\r\nTest Symbol Table Lookup\r\n";
    string SymbolName1 = "ADDR";
    string SymbolText1 = XML.XML_GetDescendantValue(ref SymbolTableXML, SymbolName1);
    T_Display.Text += string.Format("Symbol {0} = {1}\r\n", SymbolName1, SymbolText1);
    //
    //
    // Test Macro Substitution
    //
    T_Display.Text += "\r\nTest Macro Substitution\r\n";
    string MacroString = "His Call is <:C:>, Freq is <:F:>, ADDR is <:ADDR:>";
    LoadMacroPatterns();
    string Result = EvaluateMacros(MacroString, SymbolTableXML);
    T_Display.Text += "\r\n";
    T_Display.Text += "MACRO SUBSTITUTION:\r\n";
    T_Display.Text += string.Format("Macro String={0}\r\n", MacroString);
    T_Display.Text += string.Format("Evaluated String={0}\r\n", Result);
    return;
    }

/// <summary>
/// Needs a front document to be open; otherwise reading its pages throws.
/// </summary>
private void Test03()
    {
    DisplayFunction("Test03");
    T_Display.Text = "Test 03 - VISIO Document Properties\r\n";
    int NrPages = m_QSL_FrontDocument.Pages.Count;
    T_Display.Text += string.Format("Filename = {0}, Pages={1}\r\n", Path.GetFileName(m_QSL_TemplateFilename), NrPages);
    return;
    }

/// <summary>
/// Starts a separate Visio instance, independent of the form's shared one, then draws a rectangle
/// and rotates it on a document made from the QSL template path.
/// </summary>
private void Test04()
    {
    DisplayFunction("Test04");
    T_Display.Text = "Test 04 - Create Visio Document From Scratch\r\n";
    //
    Visio.Application MyVisioApplication = new Visio.Application();
    MyVisioApplication.Visible = true;
    T_Display.Text += string.Format("App Name={0}, Stats={1}, User={2}, Version={3}\r\n", MyVisioApplication.Name, MyVisioApplication.Stat, MyVisioApplication.UserName, MyVisioApplication.Version);
    Visio.Document MyDocument = MyVisioApplication.Documents.Add(m_QSL_TemplateFilename);
    Visio.Page MyPage = MyDocument.Pages[1];
    Visio.Shape MyShape = MyPage.DrawRectangle(1, 2, 3, 4);
    //
    Visio.Selection SheetShapes = MyPage.CreateSelection(Visio.VisSelectionTypes.visSelTypeAll, Visio.VisSelectMode.visSelModeSkipSuper, Missing.Value);
    SheetShapes.Rotate(45, Visio.VisUnitCodes.visDegrees);
    //
    T_Display.Text += string.Format("Page Width={0}, Height={1}\r\n", MyPage.PageSheet.Cells["PageWidth"].ResultIU, MyPage.PageSheet.Cells["PageHeight"].ResultIU);
    
    return;
    }

/// <summary>
/// Builds a two-row in-memory table and shows the row, the table and the data set as display text
/// and as XML.
/// </summary>
private void Test05()
    {
    DisplayFunction("Test05");
    T_Display.Text = "Test 05 - Create XML from Database\r\n";
    //
    //Make Sample DataSet, DataTable and Add DataRow to DataTable
    //
    DataSet MyDataSet = new DataSet("DataSet0");
    DataTable MyDataTable = new DataTable("Table1");
    MyDataTable.Columns.Add("Column1", typeof(string));
    MyDataTable.Columns.Add("Column2", typeof(int));
    DataRow MyDataRow = MyDataTable.NewRow();
    MyDataRow["Column1"] = "Row1";
    MyDataRow["Column2"] = 1;
    MyDataTable.Rows.Add(MyDataRow);
    MyDataRow = MyDataTable.NewRow();
    MyDataRow["Column1"] = "Row2";
    MyDataRow["Column2"] = 2;
    MyDataTable.Rows.Add(MyDataRow);
    MyDataSet.Tables.Add(MyDataTable);
    //
    // Show DataRow, DataTable and DataSet
    //
    T_Display.Text += string.Format("DataRow:\r\n{0}\r\n", Database.Display_DataRow(ref MyDataRow));
    T_Display.Text += string.Format("DataTable:\r\n{0}\r\n", Database.Display_DataTable_Data(ref MyDataTable));
    T_Display.Text += "\r\n";
    //
    // See if XML Document Element and OuterXml Works for DataRow
    //
    XmlDocument MyXML = XML.XML_CreateDocument("", "");
    MyXML.AppendChild(Database.Create_XML(ref MyXML,ref MyDataRow, "RowName", "RowText"));
    T_Display.Text += string.Format("DataRow XML:\r\n{0}\r\n", MyXML.OuterXml);
    T_Display.Text += "\r\n";
    //
    // See if XML Document Element and OuterXml Works for DataTable
    //
    MyXML = XML.XML_CreateDocument("", "");
    MyXML.AppendChild(Database.Create_XML(ref MyXML,ref MyDataTable, "TableName", "TableText"));
    T_Display.Text += string.Format("DataTable XML:\r\n{0}\r\n", MyXML.OuterXml);
    T_Display.Text += "\r\n";
    //
    // See if XML Document Element and OuterXml Works for DataSet
    //
    MyXML = XML.XML_CreateDocument("", "");
    MyXML.AppendChild(Database.Create_XML(ref MyXML,ref MyDataSet, "DataSetName", "DataSetText"));
    T_Display.Text += string.Format("DataSet XML:\r\n{0}\r\n", MyXML.OuterXml);
    return;
    }

/// <summary>
/// Exercises the XML helpers for creation, lookup and update; the second update of Key1 passes an
/// extra true argument.
/// </summary>
private void Test06()
    {
    DisplayFunction("Test06");
    T_Display.Text = "Test 06 - Create XML Document with Root and Text\r\n";
    XmlDocument XMLdocument = XML.XML_CreateDocument("DocumentName", "DocumentText");
    T_Display.Text += string.Format("XmlDocument={0}\r\n", XMLdocument.OuterXml);
    //
    XmlElement XMLelement = XMLdocument.DocumentElement;
    T_Display.Text += string.Format("DocumentElement={0}\r\n", XMLelement.OuterXml);
    //
    string XMLString = XML.XML_GetDescendantValue(ref XMLdocument, "HELLO");
    //
    XML.XML_UpdateDescendantValue(ref XMLdocument, "Key1", "Value1");
    T_Display.Text += string.Format("DocumentElement Value1={0}\r\n", XMLdocument.OuterXml);
    XML.XML_UpdateDescendantValue(ref XMLdocument, "Key1", "Value2", true);
    XMLelement = XMLdocument.DocumentElement;
    T_Display.Text += string.Format("DocumentElement Value2={0}\r\n", XMLdocument.OuterXml);
    return;
    }

/// <summary>
/// Reads the count of list paragraphs in m_WordDocument.
/// </summary>
private void Test07()
    {
    DisplayFunction("Test07");
    T_Display.Text = "Test 07 - Manipulate Envelope Document\r\n";
    //
    //Retrieve Paragraphs in Paragraph Order
    //
    Word.ListParagraphs MyParagraphs = m_WordDocument.ListParagraphs;
    int ParaCount = MyParagraphs.Count;
    return;
    }

/// <summary>
/// Opens the configuration file for editing through the config helper.
/// </summary>
private void MSI_Configure_EditConfigFile_Click(object sender, EventArgs e)
    {
    DisplayFunction("Edit Configuration File");
    Globals.ConfigFile.Edit("");
    DisplayStatusError();
    return;
    }

private void MSI_Configure_ResetConfigFile_Click(object sender, EventArgs e)
    {
    DisplayFunction("Reset Configuration File");
    MainMenu_Tools_ResetConfigFile();
    DisplayStatusError();
    return;
    }

/// <summary>
/// Stores QRZ.com credentials under the QRZ prefix.
/// </summary>
private void MSI_Configure_QRZ_Login_Click(object sender, EventArgs e)
    {
    ConfigureLogonCredentials("QRZ.com", "QRZ");
    }

#endregion
}
}
