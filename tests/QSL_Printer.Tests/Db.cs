/*
 * Builds SQLite database files for the tests and reads rows back out of them as flat strings.
 * Create runs each statement in its own command on one connection and returns the filename, so a
 * caller can pass its result straight into a file dialog answer. Query turns a result set into one
 * string that an assertion can compare whole. DxccDatabase and Logs.Create are fixed schemas and
 * rows built on Create. Logs.Create leaves the sent-via and sent-date columns out of its insert,
 * so those start null and a later update can be checked against them.
 */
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
        /// <summary>
        /// Statements run in the order given, so a table's CREATE must come before its inserts. A
        /// failing statement throws out of the loop, and the statements after it never run.
        /// </summary>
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
                    // Each field is converted with the invariant culture. Fields are joined by
                    // commas and every row ends in a semicolon, so a row (1,'Y',null) comes out as
                    // "1,Y,;". No rows gives an empty string.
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
            // The pattern is fixed and uses the invariant culture, so the text has the same shape
            // as the times the log inserts use, whatever the thread's culture.
            return theTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A small DXCC database: tables Prefix, DXCC and Location, as LocationManager's queries
        /// name them.
        /// </summary>
        public static string DxccDatabase(string theFolder)
        {
            // Prefix rows point a prefix at a DXCCPrefix and a Location. 'K7' shares DXCC entry
            // 'K' with 'W' and 'K' but has a Location of its own, so a location lookup can give a
            // different answer from a DXCC lookup. Latitude and Longitude are stored as text.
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

namespace QSL_Printer.Tests
{
    public static class Logs
    {
        /// <summary>
        /// A log of six contacts in the HRD table, of different countries, sent states and dates.
        /// </summary>
        public static string Create(string theFolder)
        {
            // COL_QSL_SENT is N for contacts 1, 2, 5 and 6, Y for 3 and Q for 4. COL_QSL_RCVD is N
            // only for 4, only contact 5 has COL_USER_DEFINED_7 set, and contacts 3 and 6 share
            // COL_DXCC 339. The log tests derive their expected selections from these values.
            return Db.Create(Path.Combine(theFolder, "log.mdb"),
                "CREATE TABLE TABLE_HRD_CONTACTS_V01 (COL_PRIMARY_KEY INTEGER PRIMARY KEY, COL_CALL TEXT, COL_TIME_ON DATETIME, " +
                "COL_FREQ INTEGER, COL_BAND TEXT, COL_MODE TEXT, COL_RST_SENT TEXT, COL_QSL_MSG TEXT, COL_DXCC INTEGER, " +
                "COL_QSL_RCVD TEXT, COL_QSL_SENT TEXT, COL_QSL_SENT_VIA TEXT, COL_QSLSDATE DATETIME, " +
                "COL_USER_DEFINED_6 TEXT, COL_USER_DEFINED_7 TEXT, COL_ADDRESS TEXT)",
                "INSERT INTO TABLE_HRD_CONTACTS_V01 (COL_PRIMARY_KEY, COL_CALL, COL_TIME_ON, COL_FREQ, COL_BAND, COL_MODE, COL_RST_SENT, " +
                "COL_QSL_MSG, COL_DXCC, COL_QSL_RCVD, COL_QSL_SENT, COL_USER_DEFINED_6, COL_USER_DEFINED_7, COL_ADDRESS) VALUES " +
                "(1,'W1AW',  '2026-11-01 14:32:00',14074000,'20M','SSB','59','PSE QSL',291,'Y','N','K','','225 Main St')," +
                "(2,'G3XYZ', '2026-11-05 09:15:00',7030000,'40M','CW','579','TNX',223,'Y','N','G','','12 High Street')," +
                "(3,'JA1ABC','2026-11-10 12:00:00',21074000,'15M','FT8','-10','',339,'Y','Y','JA','','')," +
                "(4,'KH6ABC','2026-10-01 20:00:00',14250000,'20M','SSB','59','',110,'N','Q','KH6','','')," +
                "(5,'ZS6XX', '2026-11-20 18:00:00',28074000,'10M','FT8','-05','',462,'Y','N','ZS','W3MGR','')," +
                "(6,'JA2XYZ','2026-11-21 08:00:00',7074000,'40M','FT8','-12','',339,'Y','N','JA','','')");
        }
    }
}
