/*
 * Exercises the library commands behind the Tools menu, and the HTML, XML and parameter table
 * classes, against a local Server and temporary files. The country list test runs in a fixed
 * order: download the DXCC list, try to generate before the bureau page exists, download the
 * bureau page, and generate. It then checks the code lists and XML files written to the
 * configuration folder, and the log filter that reads them. The HTML and XML tests call the
 * classes directly and answer their file dialogs through Gui.WithFileDialogs, where a null name
 * cancels the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DRADAVAN;
using Xunit;

namespace QSL_Printer.Tests
{
    public class LibraryTests
    {
        private static void Tool(Form theForm, string theItem)
        {
            // PerformClick runs the handler at once. DoEvents then lets any messages it queued run
            // before the status is read.
            Gui.MenuItem(theForm, theItem).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void TheToolsItemsDownloadTheArrlPagesAndGenerateTheCountryListsTheFiltersUse()
        {
            using (Server theServer = new Server())
                Gui.Run(() =>
                {
                    Gui.FreshConfiguration(c =>
                    {
                        // Both download URLs point at the local server. Clearing USA_DXCC_Codes
                        // means any value found there later must come from the generation step.
                        c.SetParameter("URL", "ARRL.DXCC_CountryList.URL", theServer.Url("/arrl/dxcc_country_list.txt"));
                        c.SetParameter("URL", "ARRL.QSL_Bureau.Outgoing.URL", theServer.Url("/arrl/outgoing_qsl_bureau.html"));
                        c.SetParameter("QSL", "USA_DXCC_Codes", "");
                    });
                    var theForm = Gui.Start();
                    Tool(theForm, "MI_MainMenu_Tools_Download_ARRL_DXCC_CountryList");
                    Assert.True(File.Exists(Globals.ConfigFileDirectory + "ARRL_DXCC_CountryList.txt"));
                    // Generation needs both downloaded files, so with only the country list
                    // present it stops and reports the missing bureau page.
                    Tool(theForm, "MI_MainMenu_Tools_Generate_XML_CountryCodeFile");
                    Assert.Contains("ARRL_QSL_Bureau_Outgoing.html Does Not Exist", Gui.Status(theForm));

                    Tool(theForm, "MI_MainMenu_Tools_Download_ARRL_QSL_Bureau_Outgoing");
                    Assert.Contains("Error: None", Gui.Status(theForm));
                    Tool(theForm, "MI_MainMenu_Tools_Generate_XML_CountryCodeFile");
                    Assert.Contains("Error: None", Gui.Status(theForm));
                    // Each code is written as three digits followed by a comma. The USA list holds
                    // 291 and 110, which is what makes the USA-only log filter below pick contacts
                    // 1 and 4.
                    Assert.Equal("291,110,006,", Globals.ConfigFile.GetParameter("QSL", "USA_DXCC_Codes"));
                    Assert.Equal("291,110,006,001,223,227,230,339,150,462,107,", Globals.ConfigFile.GetParameter("QSL", "QSL_Bureau_DXCC_Codes"));
                    Assert.Equal("339,462,107,", Globals.ConfigFile.GetParameter("QSL", "QSL_BureauMembersOnly_DXCC_Codes"));
                    Assert.Equal("291,110,006,001,150,", Globals.ConfigFile.GetParameter("QSL", "3rdPartyTraffic_DXCC_Codes"));
                    XmlDocument theCodes = new XmlDocument();
                    theCodes.Load(Globals.ConfigFileDirectory + "DXCC_CountryCodes.xml");
                    // The generated code file maps 110 back to the KH6 prefix, matching the DXCC
                    // table of the test database.
                    Assert.Equal("KH6", LocationManager.CalculateMasterPrefix(ref theCodes, "110"));
                    XmlDocument theNames = new XmlDocument();
                    theNames.Load(Globals.ConfigFileDirectory + "DXCC_CountryNames.xml");
                    // Country names appear as element names written with underscores, and each
                    // element's text is the code.
                    Assert.Equal("230", theNames.DocumentElement["Federal_Republic_of_Germany"].InnerText);
                    Assert.True(File.Exists(Globals.ConfigFileDirectory + "DXCC_MasterPrefixes.xml"));
                    // The server does not serve this URL, so the download fails. The file from the
                    // earlier download is kept, so its content is still there afterwards.
                    Globals.ConfigFile.SetParameter("URL", "ARRL.DXCC_CountryList.URL", theServer.Url("/arrl/moved.txt"));
                    Tool(theForm, "MI_MainMenu_Tools_Download_ARRL_DXCC_CountryList");
                    Assert.Contains("Error: ARRL DXCC Country List Download Failed", Gui.Status(theForm));
                    Assert.Contains("Hawaii", File.ReadAllText(Globals.ConfigFileDirectory + "ARRL_DXCC_CountryList.txt"));
                    Globals.ConfigFile.SetParameter("URL", "ARRL.QSL_Bureau.Outgoing.URL", theServer.Url("/arrl/moved.html"));
                    Tool(theForm, "MI_MainMenu_Tools_Download_ARRL_QSL_Bureau_Outgoing");
                    Assert.Contains("Error: ARRL Outgoing QSL Bureau Download Failed", Gui.Status(theForm));
                    // The bureau page likewise keeps its earlier copy after its download fails.
                    Assert.Contains("only to members", File.ReadAllText(Globals.ConfigFileDirectory + "ARRL_QSL_Bureau_Outgoing.html"));

                    // With no status box checked, every contact is a candidate. With the generated
                    // USA list only contacts 1 (291) and 4 (110) pass, so two are selected,
                    // including the queued contact 4.
                    string theLog = Logs.Create(Gui.NewFolder());
                    Gui.Check(theForm, "CK_PreviewSelections", "CK_USA_Only");
                    Gui.WithFileDialogs(() => Gui.Click(theForm, "B_ComposeFromLog"), theLog);
                    Assert.EndsWith("Selected 2 Items\r\n", Gui.Text(theForm, "T_Display"));
                    Assert.Contains("KH6ABC", Gui.Text(theForm, "T_Display"));
                    Gui.Stop(theForm);
                });
        }

        [Fact]
        public void TheHtmlCommandsGetShowLoadAndSaveThePage()
        {
            using (Server theServer = new Server())
                Gui.Run(() =>
                {
                    string theResult = "";
                    HTML.m_URL = string.Format("127.0.0.1:{0}/arrl/outgoing_qsl_bureau.html", theServer.Port);
                    Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_Get(ref theResult));
                    Assert.Contains("URL=http://127.0.0.1:", theResult);
                    // HTML_Get keeps the page in the static m_HtmlString. HTML_Show writes that
                    // text out, and HTML_GetProxy also returns it.
                    Assert.Contains("only to members", HTML.m_HtmlString);
                    theResult = "";
                    HTML.HTML_Show(ref theResult);
                    Assert.Contains("only to members", theResult);
                    theResult = "";
                    HTML.HTML_GetProxy(ref theResult);
                    Assert.Contains("only to members", theResult);
                    theResult = "";
                    // HTML_GetHttps takes its URL as an argument and reports the content type line
                    // and the body. A path the server lacks comes back as APP_Error_Exception
                    // rather than a thrown exception.
                    Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_GetHttps(ref theResult, theServer.Url("/arrl/dxcc_country_list.txt")));
                    Assert.Contains("Content type is text/plain", theResult);
                    Assert.Contains("Hawaii", theResult);
                    Assert.Equal(AppErrorCode.APP_Error_Exception, HTML.HTML_GetHttps(ref theResult, theServer.Url("/missing")));

                    string theFile = Path.Combine(Gui.NewFolder(), "page.html");
                    AppErrorCode theCode = AppErrorCode.APP_Error;
                    // The save goes through a file dialog answered with theFile. The page is then
                    // edited on disk so that what the load returns can be told apart from what is
                    // held in memory.
                    Gui.WithFileDialogs(() => theCode = HTML.HTML_Save(ref theResult), theFile);
                    Assert.Equal(AppErrorCode.APP_OK, theCode);
                    File.WriteAllText(theFile, File.ReadAllText(theFile).Replace("members", "MEMBERS"));
                    theResult = "";
                    Gui.WithFileDialogs(() => theCode = HTML.HTML_Load(ref theResult), theFile);
                    Assert.Contains("only to MEMBERS", theResult);
                    // A cancelled dialog gives APP_Error_NoFilename.
                    Gui.WithFileDialogs(() => theCode = HTML.HTML_Load(ref theResult), new string[] { null });
                    Assert.Equal(AppErrorCode.APP_Error_NoFilename, theCode);
                });
        }

        [Fact]
        public void TheXmlDocumentCommandsCreateShowSaveLoadAndSearch()
        {
            Gui.Run(() =>
            {
                Gui.FreshConfiguration();
                var theForm = Gui.Start();
                XML theXml = new XML();
                string theResult = "";
                Assert.Equal(AppErrorCode.APP_OK, theXml.TestRoutine(ref theResult));
                // No URL has been set on this XML object, so the web client test and XML_Get both
                // return APP_Error_NoURL.
                Assert.Equal(AppErrorCode.APP_Error_NoURL, theXml.TestWebClient(ref theResult));
                Assert.Equal(AppErrorCode.APP_Error_NoURL, theXml.XML_Get(ref theResult));
                Assert.Equal(AppErrorCode.APP_OK, theXml.TestBrowser(ref theResult, theForm, "about:blank"));

                // ShowText, ShowNodes, Search and Save are called after XML_Create on the same
                // object, and their output carries its content.
                Assert.Equal(AppErrorCode.APP_OK, theXml.XML_Create(ref theResult));
                Assert.Contains("<call>W1AW</call>", theResult);
                theResult = "";
                Assert.Equal(AppErrorCode.APP_OK, theXml.XML_ShowText(ref theResult));
                Assert.Contains("225 MAIN ST", theResult);
                theResult = "";
                Assert.Equal(AppErrorCode.APP_OK, theXml.XML_ShowNodes(ref theResult));
                Assert.Contains("Key<Element>", theResult);
                // Search with no key set returns APP_Error_NoSearchKey_QRZ.
                Assert.Equal(AppErrorCode.APP_Error_NoSearchKey_QRZ, theXml.XML_Search(ref theResult));

                string theFile = Path.Combine(Gui.NewFolder(), "qrz.xml");
                AppErrorCode theCode = AppErrorCode.APP_Error;
                Gui.WithFileDialogs(() => theCode = theXml.XML_Save(ref theResult), theFile);
                Assert.Equal(AppErrorCode.APP_OK, theCode);
                // Changing the saved file on disk shows that XML_Load reads the file rather than
                // reusing the document in memory.
                File.WriteAllText(theFile, File.ReadAllText(theFile).Replace("NEWINGTON", "HARTFORD"));
                theResult = "";
                Gui.WithFileDialogs(() => theCode = theXml.XML_Load(ref theResult), theFile);
                Assert.Equal(AppErrorCode.APP_OK, theCode);
                Assert.Contains("HARTFORD", theResult);
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void TheParametersCommandsCreateLoadListAndSaveAConfigurationTable()
        {
            Gui.Run(() =>
            {
                Gui.FreshConfiguration();
                string theFile = Path.Combine(Gui.NewFolder(), "table.xml");
                XML theXml = new XML();
                string theResult = "";
                // CreateTable asks for a filename through the dialog and writes the table there.
                // Set, Get and SaveTable then work on that table.
                Gui.WithFileDialogs(() => theXml.Parameters_CreateTable(ref theResult), theFile);
                Assert.True(File.Exists(theFile));
                Assert.Equal(AppErrorCode.APP_OK, theXml.Parameters_Set(ref theResult));
                Assert.Equal(AppErrorCode.APP_OK, theXml.Parameters_Get(ref theResult));
                Assert.Contains("Value=", theResult);
                Assert.Equal(AppErrorCode.APP_OK, theXml.Parameters_SaveTable(ref theResult));

                // This hand-written table has two parameters in one section and a second section
                // with none. It is loaded into a new XML object so nothing carries over from the
                // first one.
                File.WriteAllText(theFile, "<Configuration><Section Name=\"QSL\"><Parameter Key=\"BatchSize\" Value=\"10\"/>" +
                    "<Parameter Key=\"3rdPartyTraffic_DXCC_Codes\" Value=\"291,\"/></Section><Section Name=\"Empty\"/></Configuration>");
                XML theOther = new XML();
                Gui.WithFileDialogs(() => theOther.Parameters_LoadTable(ref theResult), theFile);
                Assert.Equal(AppErrorCode.APP_OK, theOther.Parameters_GetSections(ref theResult));
                Assert.Equal("Section List:\r\nSection[0]=QSL\r\nSection[1]=Empty\r\n", theResult);
                theResult = "";
                Assert.Equal(AppErrorCode.APP_OK, theOther.Parameters_ListConfig(ref theResult));
                // Each parameter gives one line naming its section, key and value. A section with
                // no parameters gives a single Section line, and lines follow document order.
                Assert.Equal("Section=QSL, Key=BatchSize, Value=10\r\nSection=QSL, Key=3rdPartyTraffic_DXCC_Codes, Value=291,\r\nSection Empty\r\n", theResult);
                Assert.Equal(AppErrorCode.APP_OK, theOther.Parameters_GetKeys(ref theResult));
                // A new XML object has no document loaded, so SaveTable returns
                // APP_Error_NoDocument.
                Assert.Equal(AppErrorCode.APP_Error_NoDocument, new XML().Parameters_SaveTable(ref theResult));
            });
        }
    }
}
