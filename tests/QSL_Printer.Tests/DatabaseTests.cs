/*
 * Checks four things: the callsign-to-country lookup, the database adapter's error results, the
 * recognition of a contact log with its date filter, and that the frequency-band and station
 * lookups leave no database file open. Each test works on .mdb files in a fresh folder, filled by
 * the CREATE and INSERT statements written in the test. It then compares the library's static
 * lookups with the expected values.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using DRADAVAN;
using Xunit;

namespace QSL_Printer.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Joins the five result fields with "|" so that one string compares them all; an empty
        /// field leaves two bars side by side, so "||||" means all five are empty.
        /// </summary>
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
            // KH6ABC matches both K and KH6 and gets Hawaii, so the longer prefix wins. In W1AW/7
            // the digit after the slash changes only the location, and in G/W1AW the part before
            // the slash decides the country.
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
            // A missing database gives the same APP_Error as an unknown call, and the assert after
            // it checks that the lookup did not create the file.
            Assert.Equal("||||", Lookup(Path.Combine(theFolder, "missing.mdb"), "W1AW", out theResult));
            Assert.Equal(AppErrorCode.APP_Error, theResult);
            Assert.False(File.Exists(Path.Combine(theFolder, "missing.mdb")));

            string theMessage = "";
            System.Data.DataSet theDataSet = new System.Data.DataSet();
            Assert.Equal(DatabaseError.FileNotFound, Adapter.Load_DataSet_From_Database_Using_Query(ref theMessage, ref theDataSet, Path.Combine(theFolder, "missing.mdb"), "SELECT * FROM Prefix"));
            Assert.Contains("missing.mdb", theMessage);
            // A good file with a bad query gives QueryError rather than FileNotFound, so the two
            // failures can be told apart.
            Assert.Equal(DatabaseError.QueryError, Adapter.Load_DataSet_From_Database_Using_Query(ref theMessage, ref theDataSet, theDatabase, "SELECT * FROM NoSuchTable"));
            Assert.Equal(LogType.ERROR, LogManager.Get_LogType(Path.Combine(theFolder, "missing.mdb")));
        }

        [Fact]
        public void ALogIsRecognisedAndADateConditionSelectsItsRecentContacts()
        {
            DateTime theNow = DateTime.UtcNow;
            string theLog = Db.Create(Path.Combine(Gui.NewFolder(), "log.mdb"),
                "CREATE TABLE TABLE_HRD_CONTACTS_V01 (COL_PRIMARY_KEY INTEGER PRIMARY KEY, COL_CALL TEXT, COL_NAME TEXT, COL_TIME_ON DATETIME)",
                string.Format("INSERT INTO TABLE_HRD_CONTACTS_V01 VALUES (1,'W1AW','Hiram','{0}'), (2,'G3XYZ','Old','{1}'), (3,'W1AW','Hiram','2026-02-20 10:00:00')",
                    Db.Stamp(theNow.AddHours(-1)), Db.Stamp(theNow.AddDays(-10))));
            Assert.Equal(LogType.HRD5, LogManager.Get_LogType(theLog));
            string theResult = "";
            // The list holds COL_NAME values, not calls, and the contact ten days old falls
            // outside the two-day span.
            Assert.Equal(new[] { "Hiram" }, LogManager.Get_NCS_Callsign_List(ref theResult, theLog, TimeSpan.FromDays(2)).ToArray());

            // A day/month culture: the cutoff 2 March is not read as 3 February.
            CultureInfo theCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-GB");
            TimeSpan theSpan = DateTime.UtcNow - new DateTime(2026, 3, 2, 12, 0, 0);
            Assert.Equal(new[] { "Hiram", "Old" }, LogManager.Get_NCS_Callsign_List(ref theResult, theLog, theSpan).ToArray());
            // The culture is put back so that later code on this thread parses dates as before.
            Thread.CurrentThread.CurrentCulture = theCulture;
        }

        /// <summary>
        /// Whether this process holds theFile open.
        /// </summary>
        private static bool IsOpen(string theFile)
        {
            // Lists /proc/<pid>/fd, where each open descriptor of this process appears as a link
            // to its file, so this check works only on Linux with ls on the path.
            Process theList = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd") { RedirectStandardOutput = true, UseShellExecute = false });
            string theHandles = theList.StandardOutput.ReadToEnd();
            theList.WaitForExit();
            return theHandles.Contains(theFile);
        }

        [Fact]
        public void TheFrequencyBandAndStationLookUpsCloseTheirDatabaseWhenNothingMatches()
        {
            Gui.FreshConfiguration();
            new Globals(0);
            string theFrequencies = Db.Create(Globals.ConfigFileDirectory + "Frequencies.mdb",
                "CREATE TABLE HF (Designator TEXT, LowerFrequency INTEGER, UpperFrequency INTEGER, Mode TEXT)",
                "INSERT INTO HF VALUES ('40M',7000000,7300000,'LSB')");
            string theStations = Db.Create(Globals.ConfigFileDirectory + "Station.mdb",
                "CREATE TABLE Station (BEGIN_DATE DATETIME, END_DATE DATETIME, CALL TEXT)",
                "INSERT INTO Station VALUES ('2026-01-01 00:00:00','2026-02-28 23:59:59','K1OLD'), ('2026-03-01 00:00:00','2026-12-31 23:59:59','K1NEW')");
            string theResult = "";
            Assert.Equal("40M", LogManager.GetFrequencyDesignator(ref theResult, 7074000));
            // 7074000 lies between 7000000 and 7300000, so it gives "40M". 5000000 lies in no
            // band, which takes the no-match path, and the next assert checks that this path also
            // closes the file.
            Assert.Equal("", LogManager.GetFrequencyDesignator(ref theResult, 5000000));
            Assert.False(IsOpen(theFrequencies));
            Assert.Equal("", LogManager.GetDialMode(ref theResult, "2M"));
            Assert.False(IsOpen(theFrequencies));

            DataRow theRow = null;
            CultureInfo theCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-GB");
            // The row is chosen by the date falling between BEGIN_DATE and END_DATE, and the date
            // is read under a day/month culture; here only the K1NEW row covers it.
            Assert.Equal(DatabaseError.OK, LogManager.GetStationInfo(ref theResult, ref theRow, "HAM", "2026-03-02 12:00:00"));
            Thread.CurrentThread.CurrentCulture = theCulture;
            Assert.Equal("K1NEW", theRow["CALL"]);
            // A date before every row's range finds nothing and gives QueryError instead of an
            // empty row.
            Assert.Equal(DatabaseError.QueryError, LogManager.GetStationInfo(ref theResult, ref theRow, "HAM", "2025-06-01 12:00:00"));
            Assert.False(IsOpen(theStations));
            // A date that can't be parsed throws FormatException out of GetStationInfo, and the
            // file must still be closed after the throw.
            Assert.Throws<FormatException>(() => LogManager.GetStationInfo(ref theResult, ref theRow, "HAM", "no date"));
            Assert.False(IsOpen(theStations));
        }
    }
}
