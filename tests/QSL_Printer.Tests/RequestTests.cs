/*
 * Covers the two ways contact data reaches the form from outside: a UDP message on the configured
 * receive port, and a callsign lookup over HTTP against the local Server. It also tests the login
 * dialog and the QRZ_Info parsing the lookup relies on. The UDP and lookup tests drive the running
 * form and read its fields and status. The QRZ_Info test feeds hand-built replies in the order
 * session, callsign, DXCC.
 */
using System.Net.Sockets;
using System.Text;
using System.Xml;
using DRADAVAN;
using Xunit;

namespace QSL_Printer.Tests
{
    public class RequestTests
    {
        [Fact]
        public void AQslRequestOverUdpFillsTheFormThroughTheMacroMaps()
        {
            Gui.Run(() =>
            {
                Gui.FreshConfiguration();
                var theForm = Gui.Start();
                // The port comes from the fresh configuration, so the message goes to whatever
                // port the form listens on.
                int thePort = int.Parse(Globals.ConfigFile.GetParameter("Network", "PRIRENIA.UDP.RX.PORT"));
                byte[] theMessage = Encoding.UTF8.GetBytes("<QSL_Request><COL_CALL>W1AW</COL_CALL><COL_TIME_ON>2026-12-01 14:32:00</COL_TIME_ON>" +
                    "<COL_FREQ>14074000</COL_FREQ><COL_BAND>20M</COL_BAND><COL_MODE>FT8</COL_MODE><COL_QSL_MSG>PSE QSL</COL_QSL_MSG></QSL_Request>");
                using (UdpClient theLogger = new UdpClient()) theLogger.Send(theMessage, theMessage.Length, "127.0.0.1", thePort);
                // Delivery and handling happen asynchronously, so the call field is polled before
                // the other fields are read.
                Assert.True(Gui.WaitFor(() => Gui.Text(theForm, "T_Call") == "W1AW"));
                // Each COL_ element fills a form field. The time becomes hours and minutes with z,
                // 14074000 becomes 14.0740 MHz and the band is lower-cased. PSE in the message
                // marks PSE with X and leaves TNX empty.
                Assert.Equal("2026-12-01", Gui.Text(theForm, "T_Date"));
                Assert.Equal("1432z", Gui.Text(theForm, "T_Time"));
                Assert.Equal("14.0740 MHz", Gui.Text(theForm, "T_Freq"));
                Assert.Equal("20m", Gui.Text(theForm, "T_Band"));
                Assert.Equal("PSE QSL", Gui.Text(theForm, "T_QSL_MSG"));
                Assert.Contains("<PSE>X</PSE><TNX></TNX>", Gui.Text(theForm, "T_Display"));
                Gui.Stop(theForm);
            });
        }

        [Fact]
        public void TheQrzLookUpFillsTheMailingAddressAndReportsAWrongLoginOrAnUnknownCall()
        {
            using (Server theServer = new Server())
                Gui.Run(() =>
                {
                    Gui.FreshConfiguration(c => c.SetParameter("URL", "QRZ.URL.XML_QUERY", theServer.Url("/xml/current/?")));
                    var theForm = Gui.Start();
                    Gui.Type(theForm, "T_Call", "W1AW");
                    Gui.Click(theForm, "B_QRZ");
                    Assert.Contains("Function: Get Mailing Address from QRZ.com", Gui.Status(theForm));
                    // Before a login is configured there is no session key, and the lookup stops
                    // at that point.
                    Assert.Contains("No QRZ.com Session Key", Gui.Status(theForm));

                    // WithDialog fills in the login dialog and closes it with OK once the menu
                    // item opens it.
                    Gui.WithDialog<LoginCredentialsDialog>(() => Gui.MenuItem(theForm, "MSI_Configure_QRZ_Login").PerformClick(),
                        d => { d.UserID = "w1test"; d.Password = "secret"; d.DialogResult = System.Windows.Forms.DialogResult.OK; });
                    Assert.Contains("QRZ.com UserID and Password Configured", Gui.Status(theForm));
                    // The server does not serve this URL, so the query returns APP_Error_Exception
                    // and the form still has no session key.
                    Globals.ConfigFile.SetParameter("URL", "QRZ.URL.XML_QUERY", theServer.Url("/moved/?"));
                    string theResult = "";
                    Assert.Equal(AppErrorCode.APP_Error_Exception, XML.QRZ_CallsignQuery(ref theResult, "W1AW"));
                    Gui.Click(theForm, "B_QRZ");
                    Assert.Contains("No QRZ.com Session Key", Gui.Status(theForm));
                    Globals.ConfigFile.SetParameter("URL", "QRZ.URL.XML_QUERY", theServer.Url("/xml/current/?"));
                    Gui.Click(theForm, "B_QRZ");
                    // With the URL restored, the address box gets name and call, then street, then
                    // city with state and postcode, then country, one per line. In the next lookup
                    // the state is empty, which leaves two spaces after the comma.
                    Assert.Equal("Hiram Percy Maxim / W1AW\r\n225 Main St\r\nNewington, CT 06111\r\nUnited States", Gui.Text(theForm, "T_Address"));

                    Gui.Type(theForm, "T_Call", "G3XYZ");
                    Gui.Click(theForm, "B_QRZ");
                    Assert.Equal("John Q Smith / G3XYZ\r\n12 High Street\r\nLondon,  SW1A 1AA\r\nEngland", Gui.Text(theForm, "T_Address"));

                    Gui.Type(theForm, "T_Call", "ZZ9ZZ");
                    Gui.Click(theForm, "B_QRZ");
                    // An unknown call shows up in the status as the name of its error code.
                    Assert.Contains("APP_Error_CallsignNotFound_QRZ", Gui.Status(theForm));

                    XmlDocument theDocument = new XmlDocument();
                    // A reply that reports a bad session key still returns APP_OK, so the error
                    // text has to be read from the document itself.
                    Assert.Equal(AppErrorCode.APP_OK, XML.XML_Load(ref theDocument, theServer.Url("/xml/current/?s=none;callsign=W1AW"), theServer.Url("")));
                    Assert.Contains("Invalid session key", theDocument.OuterXml);
                    Gui.Stop(theForm);
                });
        }

        [Fact]
        public void QrzLoginRefusesEmptyValuesAndThePlaceholders()
        {
            Gui.Run(() =>
            {
                Gui.FreshConfiguration();
                var theForm = Gui.Start();
                // The user ID is left as shipped and the password is blank, so both are refused
                // and the stored password stays unchanged.
                Gui.WithDialog<LoginCredentialsDialog>(() => Gui.MenuItem(theForm, "MSI_Configure_QRZ_Login").PerformClick(),
                    d => { d.Password = ""; d.DialogResult = System.Windows.Forms.DialogResult.OK; });
                Assert.Contains("NOT Configured", Gui.Status(theForm));
                Assert.Contains("Default UserID Not Changed. No Password Given.", Gui.Status(theForm));
                Assert.Equal("myPassword", Globals.ConfigFile.GetParameter("Credentials", "QRZ.PASSWORD"));
                Gui.Stop(theForm);
            });
        }

        private static XmlDocument Qrz(string theBody)
        {
            XmlDocument theDocument = new XmlDocument();
            theDocument.LoadXml("<QRZDatabase version=\"1.34\" xmlns=\"http://xmldata.qrz.com\">" + theBody + "</QRZDatabase>");
            return theDocument;
        }

        [Fact]
        public void QrzInfoTakesTheSessionErrorAndTheDxccNameOnlyWhereTheRecordHasNone()
        {
            QRZ_Info theInfo = new QRZ_Info();
            // A session with a key and no error leaves m_Error empty.
            theInfo.GetSessionInfo(Qrz("<Session><Key>k</Key></Session>"));
            Assert.Equal("", theInfo.m_Error);
            theInfo.GetCallsignInfo(Qrz("<Callsign><call>G3XYZ</call><fname>JOHN</fname><name>SMITH</name><country></country></Callsign><Session><Key>k</Key></Session>"));
            // The record's country is empty, so the DXCC name fills it.
            theInfo.Get_DXCC_Info(Qrz("<DXCC><dxcc>223</dxcc><name>England</name></DXCC>"));
            Assert.Equal("JOHN|SMITH|England|", string.Join("|", theInfo.m_Fname, theInfo.m_Name, theInfo.m_Country, theInfo.m_Error));

            theInfo = new QRZ_Info();
            theInfo.GetSessionInfo(Qrz("<Session><Error>Session Timeout</Error></Session>"));
            // The session error in the callsign reply replaces the earlier timeout error. The
            // record's own country is kept over the DXCC name.
            theInfo.GetCallsignInfo(Qrz("<Callsign><call>W1AW</call><country>United States</country></Callsign><Session><Error>Not found: ZZ9ZZ</Error></Session>"));
            theInfo.Get_DXCC_Info(Qrz("<DXCC><name>England</name></DXCC>"));
            Assert.Equal("United States|Not found: ZZ9ZZ", theInfo.m_Country + "|" + theInfo.m_Error);
            // An empty document changes nothing, so the previous error stays.
            theInfo.GetCallsignInfo(new XmlDocument());
            Assert.Equal("Not found: ZZ9ZZ", theInfo.m_Error);
            // Each word keeps its first letter in upper case and has the rest lower-cased.
            Assert.Equal("John Q Smith", Conv.CamelCase("JOHN Q SMITH"));
        }
    }
}
