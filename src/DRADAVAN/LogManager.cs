using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;


namespace DRADAVAN
{
    /// <summary>
    /// Identifies logbook formats by their table names and reads station, frequency and band
    /// records from Access databases opened through OleDb.
    /// </summary>
    internal class LogManager
    {
        //-------------------------------------------------
        // Member Constants
        //-------------------------------------------------
        private const string c_EmptyLogFilename = @"Empty Database (HRD5).mdb";

        // Log Table Names
        private const string c_HRD5_Indicator = "TABLE_HRD_CONTACTS_V01";
        /// <summary>
        /// These table names mark a format: finding one in a database selects the matching LogType
        /// in Get_LogType.
        /// </summary>
        private const string c_N1MM_Indicator = "DXLOG";
        private const string c_DXLAB_Indicator = "QSOs";
        private const string c_PRIRENIA_Indicator = "QSO_LOG";

        //-------------------------------------------------
        // Member Methods
        //-------------------------------------------------

        // *********************************************************
        /// <summary>
        /// Create a new log using a "template" log that has no log entries. 
        /// The "template" log is copied to the new log.
        /// </summary>
        /// <param name="theTargetLogFilename"></param>
        public static bool Create_EmptyLog_HRD5(string theTargetLogFilename)
        {
            bool theResult;

            // The template's file name comes from the config parameter Files/EmptyDatabaseHRD5 and
            // is resolved against ConfigFileDirectory. c_EmptyLogFilename is not used here.
            string theLogFilename = 
                Globals.ConfigFileDirectory +
                Globals.ConfigFile.GetParameter("Files", "EmptyDatabaseHRD5", true);
            if (File.Exists(theLogFilename))
            {
                // Delete the target file, if it exists, only once the template is known to be
                // there, so that Copy does not fail because the file already exists.
                if (File.Exists(theTargetLogFilename)) File.Delete(theTargetLogFilename);
                try
                {
                    File.Copy(theLogFilename, theTargetLogFilename);
                    theResult = true;
                }
                catch
                {
                    theResult = false;
                }
            }
            else
            {
                theResult = false;
            }

     
            return theResult;
        }  // end of Create_EmptyLog_HRD5() method

        // *********************************************************
        /// <summary>
        /// Open a Log database and determine the log type based on the
        /// Table Names.
        /// </summary>
        /// <param name="theDatabaseFilename"></param>
        /// <returns></returns>
        public static LogType Get_LogType(string theDatabaseFilename)
        {
            DatabaseError theDatabaseError;
            OleDbConnection theConnection = new OleDbConnection();
            theDatabaseError = Database.Open_Connection_OLEDB(theConnection, theDatabaseFilename);

            LogType theLogType;
            if (theDatabaseError == DatabaseError.OK)
            {
                theLogType = Get_LogType(theConnection);

                // Close the Connection
                theDatabaseError = Database.Close_Connection_OLEDB(theConnection);
                // A failure while closing overrides a type that was found, so the caller sees
                // ERROR.
                if (theDatabaseError != DatabaseError.OK) theLogType = LogType.ERROR;

            }
            else
            {
                theLogType = LogType.ERROR;
            }

            return theLogType;
        } // end of Get_LogType() [1] method

        // *********************************************************
        /// <summary>
        /// Determine the LogType by looking at the table names in the log.
        /// </summary>
        /// <param name="theConnection"></param>
        /// <returns></returns>
        public static LogType Get_LogType(OleDbConnection theConnection)
        {
            ArrayList theTableList;
            theTableList = Database.Get_TableNames(theConnection);
            LogType theLogType = LogType.ERROR;
            // Every table is checked and the last match wins. A database that holds tables from
            // two formats gets the type of whichever table is listed later. No match leaves ERROR.
            foreach (string theTableName in theTableList)
            {
                switch (theTableName)
                {
                    // Support for Ham Radio Deluxe Log Format
                    case LogManager.c_HRD5_Indicator:
                        theLogType = LogType.HRD5;
                        break;

                    // Support for N1MM Log Format
                    case LogManager.c_N1MM_Indicator:
                        theLogType = LogType.N1MM;
                        break;

                    // Support for DXLab MM Log Format
                    case LogManager.c_DXLAB_Indicator:
                    // Any of these DXLab tables is enough on its own; "QSOs" does not have to be
                    // present.
                    case "QTHs":
                    case "Progress":
                    case "PrintQueue":
                        theLogType = LogType.DXLAB;
                        break;

                    // Support for PRIRENIA Log Format
                    case LogManager.c_PRIRENIA_Indicator:
                        theLogType = LogType.PRIRENIA;
                        break;

                    default:
                        break;
                }
            }

            return theLogType;
        } // end of Get_LogType() [2] method

        // *********************************************************
        /// <summary>
        /// Browse for a database filename, either an MS Access Database (*.mdb) or ADIF file (*.adi).
        /// </summary>
        /// <returns></returns>
        public static string Select_Filename()
        {
            string theDatabaseFilename;

            OpenFileDialog theBrowser = new OpenFileDialog();
            theBrowser.CheckFileExists = true;
            theBrowser.CheckPathExists = true;
            theBrowser.RestoreDirectory = true;
            theBrowser.Title = "Open File: Log";

            theBrowser.Filter = "";
            // Each filter entry is "label|patterns"; entries are joined with '|' to give two
            // choices.
            theBrowser.Filter += "MS Access or ADIF|*.mdb;*.accdb;*.adi";  
            theBrowser.Filter += "|ANY File|*.*";

            if (theBrowser.ShowDialog() == DialogResult.OK)
            {
                theDatabaseFilename = theBrowser.FileName;
            }
            else
            {
                theDatabaseFilename = String.Empty;
            }
            
            return theDatabaseFilename;
        } // end of Select_Filename() method

        // *********************************************************
        /// <summary>
        /// Update the DataRow within theLogTable with Station Information.  
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theLogRecord"></param>
        /// <param name="theDateTime"></param>
        /// <returns></returns>
        public static DatabaseError UpdateMyStationInfo(
                ref string theResult,
                ref DataRow theLogRecord, 
                string theDateTime)
        {
            DatabaseError theDatabaseError;
            DataRow theDataRow = null;

            // The station record always comes from the HAM service, whatever the configured
            // operating mode is.
            theDatabaseError = LogManager.GetStationInfo(ref theResult, ref theDataRow, "HAM", theDateTime);
            if (theDatabaseError != DatabaseError.OK)
            {
                theResult = theResult + String.Format("Error Searching Station Information for Date={0}\r\n", theDateTime);
                return theDatabaseError;
            }

            theResult = theResult + String.Format(
                "Station Information Record for Date={0}\r\n{1}\r\n",
                theDateTime, Database.Display_DataRow(ref theDataRow, 0));

            theResult = theResult + String.Format(
                "Log Record Before Update=\r\n{0}\r\n",
                Database.Display_DataRow(ref theLogRecord, 0));

            // Each station column X is copied into the log column "COL_X". The station table's
            // column names therefore set which log fields are written.
            DataTable theStationTable = theDataRow.Table;
            string theKeyField;
            foreach (DataColumn theColumn in theStationTable.Columns)
            {
                string theColumnName = theColumn.ColumnName;
                theKeyField = "COL_" +  theColumnName; 
                Database.UpdateMyRow(ref theLogRecord, theKeyField, ref theDataRow, theColumnName);
            }


            theResult = theResult + String.Format(
                "Log Record After Update=\r\n{0}\r\n",
                Database.Display_DataRow(ref theLogRecord, 0));


            return theDatabaseError;
        } // end of UpdateMyStationInfo() method

        // *********************************************************
        /// <summary>
        /// Get a list of unique NCS Callsigns that were copied within
        /// the theTimeSpan.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <param name="theTimeSpan"></param>
        /// <returns></returns>
        public static ArrayList Get_NCS_Callsign_List(
                ref string theResult,
                string theDatabaseFilename,
                TimeSpan theTimeSpan)
        {
            string theResult2, theSqlCommand, theTableName, theColumnList;

            // The cutoff is in UTC, so COL_TIME_ON is assumed to be stored in UTC.
            DateTime theTime = DateTime.UtcNow - theTimeSpan;
            theTableName = c_HRD5_Indicator;
            theColumnList = "COL_NAME";
            // The DateTime goes into the Access #...# literal in the culture-independent
            // yyyy-MM-dd form, which Access reads the same way whatever the culture.
            theSqlCommand = 
                String.Format("SELECT DISTINCT {0} FROM {1} WHERE COL_TIME_ON >= #{2}# ORDER BY COL_NAME;",
                    theColumnList, theTableName, theTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            theResult2 = "";
            // Errors are collected in theResult2 and added to the caller's theResult; a failed
            // query gives an empty list.
            ArrayList theNameList = LogManager.GetLogItemList(ref theResult2, theDatabaseFilename, theSqlCommand, theTimeSpan);
            theResult = theResult + theResult2;

            return theNameList;
        } // end of Get_NCS_Callsign_List() method

        // *********************************************************
        /// <summary>
        /// Get a list of unique Net Designators that were copied within
        /// the theTimeSpan.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <param name="theTimeSpan"></param>
        /// <returns></returns>
        public static ArrayList Get_NET_Designator_List(
                ref string theResult,
                string theDatabaseFilename,
                TimeSpan theTimeSpan)
        {
            string theResult2, theSqlCommand, theTableName, theColumnList;

            DateTime theTime = DateTime.UtcNow - theTimeSpan;
            theTableName = c_HRD5_Indicator;
            theColumnList = "COL_CALL";
            theSqlCommand =
                String.Format("SELECT DISTINCT {0} FROM {1} WHERE COL_TIME_ON >= #{2}# AND (COL_BAND IS NOT NULL AND COL_BAND <> '') ORDER BY {0};",
                    theColumnList, theTableName, theTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));


            theResult2 = "";
            ArrayList theNameList = LogManager.GetLogItemList(ref theResult2, theDatabaseFilename, theSqlCommand, theTimeSpan);
            theResult = theResult + theResult2;

            return theNameList;
        } // end of Get_NET_Designator_List() method

        // *********************************************************
        /// <summary>
        /// Get a list of unique Off Air Designators that were copied within
        /// the theTimeSpan.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <param name="theTimeSpan"></param>
        /// <returns></returns>
        public static ArrayList Get_OFF_AIR_Activity_List(
                ref string theResult,
                string theDatabaseFilename,
                TimeSpan theTimeSpan)
        {
            string theResult2, theSqlCommand, theTableName, theColumnList;

            DateTime theTime = DateTime.UtcNow - theTimeSpan;
            theTableName = c_HRD5_Indicator;
            theColumnList = "COL_CALL, COL_TIME_ON";
            theSqlCommand =
                String.Format("SELECT DISTINCT {0} FROM {1} WHERE COL_TIME_ON >= #{2}# AND (COL_BAND IS NULL OR COL_BAND = '') ORDER BY COL_TIME_ON DESC;",
                    theColumnList, theTableName, theTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            theResult2 = "";
            ArrayList theNameList = LogManager.GetLogItemList(ref theResult2, theDatabaseFilename, theSqlCommand, theTimeSpan);
            theResult = theResult + theResult2;

            return theNameList;
        } // end of Get_OFF_AIR_Activity_List() method

        // *********************************************************
        /// <summary>
        /// Get a list of Log Items based on an SQL Query.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <param name="theQuery"></param>
        /// <param name="theTimeSpan"></param>
        /// <returns></returns>
        public static ArrayList GetLogItemList(
                ref string theResult,
                string theDatabaseFilename,
                string theQuery,
                TimeSpan theTimeSpan)
        {
            string theResult2 = "";

            DatabaseError theDatabaseError;
            DataSet theDataSet = new DataSet("ItemList");
            theDatabaseError = Adapter.Load_DataSet_From_Database_Using_Query(ref theResult2, ref theDataSet, theDatabaseFilename, theQuery);
            ArrayList theItemList;
            if (theDatabaseError == DatabaseError.OK)
            {
                // Only column 0 of the first table is listed, so the first selected column decides
                // what is returned.
                DataTable theDataTable = theDataSet.Tables[0];
                theItemList = Database.GetListFromDataTable(ref theDataTable, 0);
            }
            else
            {
                theResult = theResult + String.Format("{0}, Query={1}\r\n", theDatabaseError, theQuery);
                // On error an empty list is returned, never null.
                theItemList = new ArrayList();
            }

            return theItemList;
        } // end of GetLogItemList() method

        // *********************************************************
        /// <summary>
        /// Get a station information record using the Service, DateTime and Callsign.
        /// The returned record is a DataRow.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDataRow"></param>
        /// <param name="theDateTime"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <param name="theDatabaseTableName"></param>
        /// <param name="theCallsign"></param>
        /// <returns></returns>
        public static DatabaseError GetStationInfo(ref string theResult, ref DataRow theDataRow,
                    string theService, string theDateTime,
                    string theDatabaseFilename = "", string theDatabaseTableName = "", string theCallsign="")
        {
            DatabaseError theDatabaseError;

            // Set the Database File Name
            string theFilename;
            string theTableName;
            string theFilenameSubKey = "";
            string theTableNameSubKey = "";
            string theStationService;
            string theStationCallsign;

            // HAM or MARS?
            if (theService.Length > 0) theStationService = theService; else theStationService = Globals.ConfigFile.GetParameter("BehaviorModes", "OperatingMode", true);
            if (theStationService.Length <= 0) theStationService = "HAM";

            // Callsign for this Service
            if (theCallsign.Length > 0) theStationCallsign = theCallsign;
            else
            {
                switch (theStationService)
                {
                    case "HAM":
                        theStationCallsign = Globals.ConfigFile.GetParameter("BehaviorModes", "Current_HAM_Callsign", true);
                        break;

                    case "MARS":
                        theStationCallsign = Globals.ConfigFile.GetParameter("BehaviorModes", "Current_MARS_Callsign", true);
                        break;
                    default:
                        theStationCallsign = Globals.ConfigFile.GetParameter("BehaviorModes", "Current_HAM_Callsign", true);
                        break;
                }
            }
            
            // HAM or MARS Station Database
            if (theDatabaseFilename.Length > 0) theFilename = theDatabaseFilename;
            else
            {
                // The database is found per callsign through the config key
                // "<callsign>_StationDatabase".
                theFilenameSubKey = theStationCallsign + "_StationDatabase";
                theFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Files", theFilenameSubKey, true);
            }

            // HAM or MARS Station Database Table
            if (theDatabaseTableName.Length > 0) theTableName = theDatabaseTableName;
            else
            {
                theTableNameSubKey = "StationDatabaseTable";
                theTableName = Globals.ConfigFile.GetParameter("Files", theTableNameSubKey, true);
            }

            // Convert.ToDateTime parses with the current culture and throws on bad input, before
            // the database is opened.
            DateTime theDate = Convert.ToDateTime(theDateTime);

            OleDbConnection theConnection = new OleDbConnection();
            theDatabaseError = Database.Open_Connection_OLEDB(theConnection, theFilename);
            if (theDatabaseError != DatabaseError.OK)
            {
                theResult = theResult + String.Format("Unable To Open Database={0}\r\n", theFilename);
                return theDatabaseError;
            }

            ArrayList theTableList;
            theTableList = Database.Get_TableNames(theConnection);

            string theQuery;
            // This finds the record whose date range covers theDate; both ends are inclusive. If
            // several ranges overlap, the first row returned is used.
            theQuery = String.Format("SELECT * from {0} WHERE BEGIN_DATE <= #{1}# AND END_DATE >= #{1}#", "[" + theTableName + "]", theDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            OleDbDataAdapter theCommand = new OleDbDataAdapter(theQuery, theConnection);
            OleDbCommandBuilder theCommandBuilder = new OleDbCommandBuilder(theCommand);
            DataSet theDataSet = new DataSet("StationInformation");
            theCommand.Fill(theDataSet);

            DataTable theFoundDataTable = theDataSet.Tables[0];
            if (theFoundDataTable.Rows.Count <= 0)
            {
                Database.Close_Connection_OLEDB(theConnection);
                theResult = theResult + String.Format("Error Reading Database={0}, Table={1}\r\n  Query={2}\r\n", theFilename, theTableName, theQuery);
                theDatabaseError = DatabaseError.QueryError;
                return theDatabaseError; 
            }

            theDataRow = theFoundDataTable.Rows[0];
            theResult = theResult + String.Format("Row=\r\n{0}\r\n", Database.Display_DataRow(ref theDataRow, 0));

            theDatabaseError = Database.Close_Connection_OLEDB(theConnection);
            if (theDatabaseError != DatabaseError.OK)
            {
                theResult = theResult + String.Format("Error Closing Database={0}\r\n", theFilename);
                return theDatabaseError; 
            }

            return theDatabaseError;
        } // end of GetStationInfo() method


        // *********************************************************
        /// <summary>
        /// Get the Designator that is appropriate for the frequency.  For example
        /// an input of "7230000", would generate and output of "40M".
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theFrequencyHz"></param>
        /// <returns></returns>
        public static string GetFrequencyDesignator(ref string theResult, long theFrequencyHz)
        {
            string theDesignator;
            DataRow theDataRow = null;

            LogManager.GetFrequencyRecord(ref theResult, ref theDataRow, theFrequencyHz);
            if (theDataRow == null)
                theDesignator = "";
            else
                theDesignator = theDataRow["Designator"].ToString();

            // An unmatched frequency gives an empty designator; nothing is thrown.
            theResult = theResult + String.Format("Freq={0}, Designator={1}\r\n", theFrequencyHz, theDesignator);

            return theDesignator;
        } // end of GetFrequencyDesignator() method


        // *********************************************************
        /// <summary>
        /// Get the Mode that is appropriate for the band designator.  For example an input of "20M" would 
        /// result in "USB".
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theBandDesignator"></param>
        /// <returns></returns>
        public static string GetDialMode(ref string theResult, string theBandDesignator)
        {
            string theDialMode;
            DataRow theDataRow = null;

            LogManager.GetBandRecord(ref theResult, ref theDataRow, theBandDesignator);
            if (theDataRow == null)
                theDialMode = "";
            else
                theDialMode = theDataRow["Mode"].ToString();

            theResult = theResult + String.Format("Mode={0}, BandDesignator={1}\r\n", theDialMode, theBandDesignator);

            return theDialMode;
        } // end of GetDialMode() method


        // *********************************************************
        /// <summary>
        /// Get the Dial Frequency that is appropriate for the band designator.  
        /// For example an input of "20M" would result in "14200000".
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theBandDesignator"></param>
        /// <returns></returns>
        public static string GetDialFrequency(ref string theResult, string theBandDesignator)
        {
            string theDialFrequency;
            DataRow theDataRow = null;

            LogManager.GetBandRecord(ref theResult, ref theDataRow, theBandDesignator);
            if (theDataRow == null)
            {
                theDialFrequency = "";
            }
            else
            {
                // Fallback order: DialFrequency, then CenterFrequency, then LowerFrequency. A
                // DBNull column turns into "" through ToString, so it moves on to the next one.
                theDialFrequency = theDataRow["DialFrequency"].ToString();
                if (theDialFrequency.Length <= 0)
                {
                    theDialFrequency = theDataRow["CenterFrequency"].ToString();
                    if (theDialFrequency.Length <= 0)
                    {
                        theDialFrequency = theDataRow["LowerFrequency"].ToString();
                        if (theDialFrequency.Length <= 0)
                        {
                            theDialFrequency = "";
                        }
                    }
                }
            }


            theResult = theResult + String.Format("Freq={0}, BandDesignator={1}\r\n", theDialFrequency, theBandDesignator);

            return theDialFrequency;
        } // end of GetDialFrequency() method


        // *********************************************************
        /// <summary>
        ///  Get the Station Information for the Freqyency in theFrequencyHz from the Frequency Database.  
        /// All Frequency Database Table Names are iterated until the Frequency is found in one of the 
        /// Tables.  The information about the Frequency is returned in a DataRow.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDataRow"></param>
        /// <param name="theFrequencyHz"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <returns></returns>
        public static DatabaseError GetFrequencyRecord(ref string theResult, ref DataRow theDataRow, 
                                        long theFrequencyHz, string theDatabaseFilename = "")
        {
            // Get the Database Location and Name
            string theFrequencyDatabaseFilename = Globals.ConfigFile.GetParameter("Files", "FrequencyDatabase", true);

            // Set the Database File Name
            string theFilename;
            // An empty argument means the configured FrequencyDatabase inside ConfigFileDirectory.
            if (theDatabaseFilename.Length <= 0)
                theFilename = Globals.ConfigFileDirectory + theFrequencyDatabaseFilename;
            else
                theFilename = theDatabaseFilename;

            DatabaseError theDatabaseError;
            OleDbConnection theConnection = new OleDbConnection();
            theDatabaseError = Database.Open_Connection_OLEDB(theConnection, theFilename);
            if (theDatabaseError != DatabaseError.OK)
            {
                theResult = theResult + String.Format("Unable To Open Database={0}\r\n", theFilename);
                return theDatabaseError;
            }

            // Iterate through the Tables within the Frequency Database looking
            // for the Frequency/trequencyHz.
            ArrayList theTableList;
            theTableList = Database.Get_TableNames(theConnection);
            string theQuery;
            foreach (string theTableName in theTableList)
            {
                // The range includes its lower edge and excludes its upper edge. With
                // 7000000-7300000, 7000000 matches and 7300000 does not. Tables are searched in
                // listed order and the first hit wins.
                theQuery = String.Format("SELECT * from {0} WHERE LowerFrequency <= {1} AND UpperFrequency > {1}", "[" + theTableName + "]", theFrequencyHz); 
                OleDbDataAdapter theCommand = new OleDbDataAdapter(theQuery, theConnection);
                OleDbCommandBuilder theCommandBuilder = new OleDbCommandBuilder(theCommand);
                DataSet theDataSet = new DataSet("FrequencyInformation");
                int theRowsAffected;
                theRowsAffected = theCommand.Fill(theDataSet);
                // Fill returns the number of rows added, so the Rows.Count check below only
                // repeats this test.
                if (theRowsAffected > 0)
                {
                    // The Frequency was foud in this table
                    // Close the Database Connection 
                    DataTable theFoundDataTable = theDataSet.Tables[0];
                    if (theFoundDataTable.Rows.Count <= 0)
                    {
                        theResult = theResult + String.Format("Error Reading Database={0}, Table={1}\r\n  Query={2}\r\n", theFilename, theTableName, theQuery);
                        theDatabaseError = DatabaseError.QueryError;
                        return theDatabaseError;
                    }

                    theDataRow = theFoundDataTable.Rows[0];
                    theResult = theResult + String.Format("Row=\r\n{0}\r\n", Database.Display_DataRow(ref theDataRow, 0));

                    theDatabaseError = Database.Close_Connection_OLEDB(theConnection);
                    if (theDatabaseError != DatabaseError.OK)
                    {
                        theResult = theResult + String.Format("Error Closing Database={0}\r\n", theFilename);
                        return theDatabaseError;
                    }
                    return theDatabaseError; 
                }
            }

            // When nothing matches the connection is closed and UnknownError is returned. The
            // result text is not written to.
            Database.Close_Connection_OLEDB(theConnection);
            theDataRow = null;
            theDatabaseError = DatabaseError.UnknownError;


            return theDatabaseError;
        } // end of GetFrequencyRecord() method

        // *********************************************************
        /// <summary>
        ///  Get the Station Information for the BandDesignator from the Frequency Database.  
        /// All Frequency Database Table Names are iterated until the Frequency is found in one of the 
        /// Tables.  The information about the Frequency is returned in a DataRow.
        /// </summary>
        /// <param name="theResult"></param>
        /// <param name="theDataRow"></param>
        /// <param name="theBandDesignator"></param>
        /// <param name="theDatabaseFilename"></param>
        /// <returns></returns>
        public static DatabaseError GetBandRecord(ref string theResult, ref DataRow theDataRow,
                            string theBandDesignator, string theDatabaseFilename = "")
        {

            // Get the Database Location and Name
            string theFrequencyDatabaseFilename = Globals.ConfigFile.GetParameter("Files", "FrequencyDatabase", true);

            // Set the Database File Name
            string theFilename;
            if (theDatabaseFilename.Length <= 0)
                theFilename = Globals.ConfigFileDirectory + theFrequencyDatabaseFilename;
            else
                theFilename = theDatabaseFilename;

            DatabaseError theDatabaseError;
            OleDbConnection theConnection = new OleDbConnection();
            theDatabaseError = Database.Open_Connection_OLEDB(theConnection, theFilename);
            if (theDatabaseError != DatabaseError.OK)
            {
                theResult = theResult + String.Format("Unable To Open Database={0}\r\n", theFilename);
                return theDatabaseError;
            }

            // Iterate through the Tables within the Frequency Database looking
            // for the Frequency/trequencyHz.
            ArrayList theTableList;
            theTableList = Database.Get_TableNames(theConnection);
            string theQuery;
            foreach (string theTableName in theTableList)
            {
                // The designator is passed as a positional OleDb parameter, so its value is never
                // built into the SQL. The table name is only wrapped in brackets.
                theQuery = String.Format("SELECT * from {0} WHERE Designator = ? ", "[" + theTableName + "]");
                OleDbDataAdapter theCommand = new OleDbDataAdapter(theQuery, theConnection);
                // A null designator is sent as "" so that AddWithValue gets a value.
                theCommand.SelectCommand.Parameters.AddWithValue("@Designator", theBandDesignator ?? "");
                OleDbCommandBuilder theCommandBuilder = new OleDbCommandBuilder(theCommand);
                DataSet theDataSet = new DataSet("FrequencyInformation");
                int theRowsAffected;
                theRowsAffected = theCommand.Fill(theDataSet);
                if (theRowsAffected > 0)
                {
                    // The Frequency was foud in this table
                    // Close the Database Connection 
                    DataTable theFoundDataTable = theDataSet.Tables[0];
                    if (theFoundDataTable.Rows.Count <= 0)
                    {
                        theResult = theResult + String.Format("Error Reading Database={0}, Table={1}\r\n  Query={2}\r\n", theFilename, theTableName, theQuery);
                        theDatabaseError = DatabaseError.QueryError;
                        return theDatabaseError;
                    }

                    theDataRow = theFoundDataTable.Rows[0];
                    theResult = theResult + String.Format("Row=\r\n{0}\r\n", Database.Display_DataRow(ref theDataRow, 0));

                    theDatabaseError = Database.Close_Connection_OLEDB(theConnection);
                    if (theDatabaseError != DatabaseError.OK)
                    {
                        theResult = theResult + String.Format("Error Closing Database={0}\r\n", theFilename);
                        return theDatabaseError;
                    }
                    return theDatabaseError;
                }
            }

            Database.Close_Connection_OLEDB(theConnection);
            theDataRow = null;
            theDatabaseError = DatabaseError.UnknownError;


            return theDatabaseError;
        } // end of GetBandRecord() method

        // *********************************************************
        /// <summary>
        /// Parse the quantity name (expressed as a pattern) out of 
        /// theString and return it's quantity.
        /// </summary>
        /// <param name="theString"></param>
        /// <param name="thePattern"></param>
        /// <returns></returns>
        public static string ParseQuantity(string theString, string thePattern)
        {
            // Optional spaces and "=" may come between the name and the digits: "Count = 12" gives
            // "12" for pattern "Count". thePattern is used as a regex, so metacharacters in it
            // take effect.
            string theQueryPattern = thePattern + @"\s*=?\s*\d+";
            Match theMatch = Regex.Match(theString, theQueryPattern, RegexOptions.IgnoreCase);
            if (theMatch.Length > 0)
            {
                // Split out the term
                Match theQuantityMatch = Regex.Match(theMatch.Value, @"\d+", RegexOptions.IgnoreCase);
                return theQuantityMatch.Value;
            }
            else
            {
                // With no match this returns "" (the value of a failed Match).
                return theMatch.Value;
            }

        } // end of ParseQuantity() method

    } // end of LogManager class
} // end of DRADAVAN namespace
