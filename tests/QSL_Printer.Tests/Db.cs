using System;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace QSL_Printer.Tests
{
    /// <summary>
    /// Makes the SQLite files that stand for Access databases here.
    /// </summary>
    public static class Db
    {
        public static string Create(string theFilename, params string[] theStatements)
        {
            using (SqliteConnection theConnection = new SqliteConnection("Data Source=" + theFilename + ";Version=3"))
            {
                theConnection.Open();
                foreach (string theStatement in theStatements)
                    using (SqliteCommand theCommand = new SqliteCommand(theStatement, theConnection)) theCommand.ExecuteNonQuery();
            }
            return theFilename;
        }

        public static string Query(string theFilename, string theQuery)
        {
            using (SqliteConnection theConnection = new SqliteConnection("Data Source=" + theFilename + ";Version=3"))
            {
                theConnection.Open();
                using (SqliteCommand theCommand = new SqliteCommand(theQuery, theConnection))
                using (SqliteDataReader theReader = theCommand.ExecuteReader())
                {
                    string theResult = "";
                    while (theReader.Read())
                    {
                        for (int i = 0; i < theReader.FieldCount; i++) theResult += (i > 0 ? "," : "") + Convert.ToString(theReader.GetValue(i), CultureInfo.InvariantCulture);
                        theResult += ";";
                    }
                    return theResult;
                }
            }
        }

        public static string Stamp(DateTime theTime)
        {
            return theTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A small DXCC database: tables Prefix, DXCC and Location, as LocationManager's queries
        /// name them.
        /// </summary>
        public static string DxccDatabase(string theFolder)
        {
            return Create(Path.Combine(theFolder, "DXCC.mdb"),
                "CREATE TABLE Prefix (Prefix TEXT, DXCCPrefix TEXT, Location TEXT)",
                "CREATE TABLE DXCC (DXCCPrefix TEXT, CountryCode INTEGER, DXCCName TEXT, Continent TEXT, CQZone TEXT, ITUZone TEXT, PrimeLocation TEXT)",
                "CREATE TABLE Location (Location TEXT, IOTA TEXT, Latitude TEXT, Longitude TEXT)",
                "INSERT INTO Prefix VALUES ('W','K','USA-1'), ('K','K','USA-1'), ('K7','K','USA-7'), ('KH6','KH6','HAWAII'), ('G','G','ENGLAND')",
                "INSERT INTO DXCC VALUES ('K',291,'United States','NA','5','8','USA-1'), ('KH6',110,'Hawaii','OC','31','61','HAWAII'), ('G',223,'England','EU','14','27','ENGLAND')",
                "INSERT INTO Location VALUES ('USA-1','','41.7','-72.7'), ('USA-7','','47.6','-122.3'), ('HAWAII','OC-019','21.3','-157.8'), ('ENGLAND','','51.5','-0.1')");
        }
    }
}
