using System.Xml;

namespace DRADAVAN
{
    /// <summary>
    /// The fields of the QRZ.com XML responses that the mailing address is made from.
    /// </summary>
    public class QRZ_Info
    {
        //---------------
        // Class Members
        //---------------
        public string m_Error = "";
        public string m_Fname = "";
        public string m_Name = "";
        public string m_Addr1 = "";
        public string m_Addr2 = "";
        public string m_State = "";
        public string m_ZIP = "";
        public string m_Country = "";

        //---------------
        // Class Methods
        //---------------
        public void GetSessionInfo(XmlDocument theLogonResponse)
        {
            m_Error = GetValue(theLogonResponse, "Session/Error");
        }

        /// <summary>
        /// Takes the Callsign fields, and the response's Session Error where there is one (an
        /// unknown call gives "Not found: CALL").
        /// </summary>
        public void GetCallsignInfo(XmlDocument theCallsignResponse)
        {
            m_Fname   = GetValue(theCallsignResponse, "Callsign/fname");
            m_Name    = GetValue(theCallsignResponse, "Callsign/name");
            m_Addr1   = GetValue(theCallsignResponse, "Callsign/addr1");
            m_Addr2   = GetValue(theCallsignResponse, "Callsign/addr2");
            m_State   = GetValue(theCallsignResponse, "Callsign/state");
            m_ZIP     = GetValue(theCallsignResponse, "Callsign/zip");
            m_Country = GetValue(theCallsignResponse, "Callsign/country");

            string theError = GetValue(theCallsignResponse, "Session/Error");
            if (theError.Length > 0) m_Error = theError;
        }

        /// <summary>
        /// The DXCC entity's name is the country when the callsign record gave none.
        /// </summary>
        public void Get_DXCC_Info(XmlDocument the_DXCC_Response)
        {
            if (m_Country.Length <= 0) m_Country = GetValue(the_DXCC_Response, "DXCC/name");
        }

        private static string GetValue(XmlDocument theDocument, string theSearchKey)
        {
            if (theDocument == null || theDocument.DocumentElement == null) return "";
            return XML.NullToEmpty(XML.XML_GetDescendantValue(ref theDocument, theSearchKey));
        }
    }
}
