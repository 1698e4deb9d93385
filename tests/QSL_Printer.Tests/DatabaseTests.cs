using System;
using System.IO;
using DRADAVAN;
using Xunit;

namespace QSL_Printer.Tests
{
    public class DatabaseTests
    {
        private static string Lookup(string theDatabase, string theCallsign, out AppErrorCode theResult)
        {
            DXCC_DatabaseInfo theInfo = new DXCC_DatabaseInfo();
            theResult = LocationManager.CalculateCountryInfoFromCallsign(ref theInfo, theDatabase, theCallsign);
            return string.Join("|", theInfo.m_CountryPrefix, theInfo.m_CountryCode, theInfo.m_DXCCname, theInfo.m_Location, theInfo.m_IOTA);
        }

        [Fact]
        public void ACallSignResolvesToItsCountryByTheLongestMatchingPrefix()
        {
            string theDatabase = Db.DxccDatabase(Gui.NewFolder());
            AppErrorCode theResult;
            Assert.Equal("K|291|United States|USA-1|", Lookup(theDatabase, "W1AW", out theResult));
            Assert.Equal(AppErrorCode.APP_OK, theResult);
            Assert.Equal("KH6|110|Hawaii|HAWAII|OC-019", Lookup(theDatabase, "KH6ABC", out theResult));
            Assert.Equal("K|291|United States|USA-7|", Lookup(theDatabase, "W1AW/7", out theResult));
            Assert.Equal("G|223|England|ENGLAND|", Lookup(theDatabase, "G/W1AW", out theResult));
        }

        [Fact]
        public void AnUnknownCallOrAMissingDatabaseGivesAnErrorAndEmptyFields()
        {
            string theFolder = Gui.NewFolder();
            string theDatabase = Db.DxccDatabase(theFolder);
            AppErrorCode theResult;
            Assert.Equal("||||", Lookup(theDatabase, "QQ1ZZ", out theResult));
            Assert.Equal(AppErrorCode.APP_Error, theResult);
            Assert.Equal("||||", Lookup(Path.Combine(theFolder, "missing.mdb"), "W1AW", out theResult));
            Assert.Equal(AppErrorCode.APP_Error, theResult);
            Assert.False(File.Exists(Path.Combine(theFolder, "missing.mdb")));

            string theMessage = "";
            System.Data.DataSet theDataSet = new System.Data.DataSet();
            Assert.Equal(DatabaseError.FileNotFound, Adapter.Load_DataSet_From_Database_Using_Query(ref theMessage, ref theDataSet, Path.Combine(theFolder, "missing.mdb"), "SELECT * FROM Prefix"));
            Assert.Contains("missing.mdb", theMessage);
            Assert.Equal(DatabaseError.QueryError, Adapter.Load_DataSet_From_Database_Using_Query(ref theMessage, ref theDataSet, theDatabase, "SELECT * FROM NoSuchTable"));
            Assert.Equal(LogType.ERROR, LogManager.Get_LogType(Path.Combine(theFolder, "missing.mdb")));
        }

        [Fact]
        public void ALogIsRecognisedAndADateConditionSelectsItsRecentContacts()
        {
            DateTime theNow = DateTime.UtcNow;
            string theLog = Db.Create(Path.Combine(Gui.NewFolder(), "log.mdb"),
                "CREATE TABLE TABLE_HRD_CONTACTS_V01 (COL_PRIMARY_KEY INTEGER PRIMARY KEY, COL_CALL TEXT, COL_NAME TEXT, COL_TIME_ON DATETIME)",
                string.Format("INSERT INTO TABLE_HRD_CONTACTS_V01 VALUES (1,'W1AW','Hiram','{0}'), (2,'G3XYZ','Old','{1}')",
                    Db.Stamp(theNow.AddHours(-1)), Db.Stamp(theNow.AddDays(-10))));
            Assert.Equal(LogType.HRD5, LogManager.Get_LogType(theLog));
            string theResult = "";
            Assert.Equal(new[] { "Hiram" }, LogManager.Get_NCS_Callsign_List(ref theResult, theLog, TimeSpan.FromDays(2)).ToArray());
        }
    }
}
