namespace DRADAVAN
{
    //****************************************************************************************************
    // DXCC_DatabaseInfo: the country details LocationManager finds for a call sign. Fields, as
    // CalculateCountryInfoFromCallsign passes them by ref.
    //****************************************************************************************************
    public class DXCC_DatabaseInfo
    {
        public string m_CountryCode = "";
        public string m_CountryPrefix = "";
        public string m_DXCCname = "";
        public string m_Location = "";
        public string m_Continent = "";
        public string m_CQZone = "";
        public string m_ITUZone = "";
        public string m_IOTA = "";
        public string m_Latitude = "";
        public string m_Longitude = "";
    }
}
