/*
 * Wraps OleDb access to Access database files and reports every outcome as a DatabaseError code
 * rather than an exception. The caller owns each OleDbConnection: Database opens and closes it,
 * and Get_TableNames and Schema.SQL_Command need it already open. Adapter chains open, fill and
 * close for one query, adding failure reasons to a message string. The Create_XML overloads nest
 * from data set to tables to rows to columns, each level building its element through NewElement.
 * The display helpers turn rows into indented "Column=Value" text.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace DRADAVAN
{
    /// <summary>
    /// Connections to Access databases through OleDb, and helpers that show or convert what they
    /// return.
    /// </summary>
    public static class Database
    {
        // *********************************************************
        /// <summary>
        /// Sets the connection string for the file and opens it. A missing file gives FileNotFound,
        /// a failed open OpenError.
        /// </summary>
        public static DatabaseError Open_Connection_OLEDB(OleDbConnection theConnection, string theFilename)
        {
            // Checked before any provider work, so a missing file is reported as FileNotFound
            // rather than as a failed open.
            if (theFilename == null || !File.Exists(theFilename)) return DatabaseError.FileNotFound;
            try
            {
                // The file name is appended as it stands, with nothing quoted or escaped.
                theConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + theFilename;
                theConnection.Open();
            }
            catch
            {
                // Any failure, whether a missing provider, a locked file or a bad format,
                // collapses into OpenError with its message dropped.
                return DatabaseError.OpenError;
            }
            return DatabaseError.OK;
        }

        public static DatabaseError Close_Connection_OLEDB(OleDbConnection theConnection)
        {
            try
            {
                theConnection.Close();
            }
            catch
            {
                return DatabaseError.CloseError;
            }
            return DatabaseError.OK;
        }

        // *********************************************************
        /// <summary>
        /// The names of the user tables of an open connection.
        /// </summary>
        public static ArrayList Get_TableNames(OleDbConnection theConnection)
        {
            ArrayList theList = new ArrayList();
            // The restriction array is catalog, schema, table name and table type; giving "TABLE"
            // as the type leaves out views and system tables.
            DataTable theSchema = theConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            foreach (DataRow theRow in theSchema.Rows) theList.Add(theRow["TABLE_NAME"].ToString());
            return theList;
        }

        // *********************************************************
        /// <summary>
        /// One "Column=Value" line a column, indented by theIndent spaces.
        /// </summary>
        public static string Display_DataRow(ref DataRow theDataRow, int theIndent = 0)
        {
            if (theDataRow == null) return "";
            StringBuilder theResult = new StringBuilder();
            // theIndent of 0 gives no padding; Display_DataTable_Data passes 2.
            string thePad = new string(' ', theIndent);
            foreach (DataColumn theColumn in theDataRow.Table.Columns)
                theResult.AppendFormat("{0}{1}={2}\r\n", thePad, theColumn.ColumnName, theDataRow[theColumn]);
            return theResult.ToString();
        }

        public static string Display_DataTable_Data(ref DataTable theDataTable)
        {
            StringBuilder theResult = new StringBuilder();
            for (int i = 0; i < theDataTable.Rows.Count; i++)
            {
                DataRow theDataRow = theDataTable.Rows[i];
                // Rows are numbered from 0, so a one-row table gives "Row[0]" and then "
                // Call=K1ABC" on the next line.
                theResult.AppendFormat("Row[{0}]\r\n{1}", i, Display_DataRow(ref theDataRow, 2));
            }
            return theResult.ToString();
        }

        // *********************************************************
        /// <summary>
        /// Copies the source column's value into the target column, where the target has it.
        /// </summary>
        public static void UpdateMyRow(ref DataRow theTarget, string theTargetColumn, ref DataRow theSource, string theSourceColumn)
        {
            // A target without the column is skipped silently, but the source row must have
            // theSourceColumn or its indexer throws.
            if (theTarget.Table.Columns.Contains(theTargetColumn))
                theTarget[theTargetColumn] = theSource[theSourceColumn];
        }

        public static ArrayList GetListFromDataTable(ref DataTable theDataTable, int theColumn)
        {
            ArrayList theList = new ArrayList();
            // theColumn is a position, not a name, and a DBNull value turns into "".
            foreach (DataRow theRow in theDataTable.Rows) theList.Add(theRow[theColumn].ToString());
            return theList;
        }

        // *********************************************************
        /// <summary>
        /// An element named theName (not yet appended) holding theText and one child element per
        /// column, named by the column. A date is written "yyyy-MM-dd HH:mm:ss", the form the
        /// program reads, whatever the culture.
        /// </summary>
        public static XmlElement Create_XML(ref XmlDocument theXmlDocument, ref DataRow theDataRow, string theName, string theText)
        {
            XmlElement theElement = NewElement(theXmlDocument, theName, theText);
            foreach (DataColumn theColumn in theDataRow.Table.Columns)
            {
                object theValue = theDataRow[theColumn];
                // A DBNull value becomes "" through ToString, so its child element gets no text
                // node.
                string theValueText = theValue is DateTime ? ((DateTime)theValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : theValue.ToString();
                theElement.AppendChild(NewElement(theXmlDocument, theColumn.ColumnName, theValueText));
            }
            return theElement;
        }

        /// <summary>
        /// One child element a row, named after the table.
        /// </summary>
        public static XmlElement Create_XML(ref XmlDocument theXmlDocument, ref DataTable theDataTable, string theName, string theText)
        {
            XmlElement theElement = NewElement(theXmlDocument, theName, theText);
            for (int i = 0; i < theDataTable.Rows.Count; i++)
            {
                DataRow theDataRow = theDataTable.Rows[i];
                // Each row element takes the table's name, so a table named QSO gives one QSO
                // child per row.
                theElement.AppendChild(Create_XML(ref theXmlDocument, ref theDataRow, theDataTable.TableName, ""));
            }
            return theElement;
        }

        /// <summary>
        /// One child element a table.
        /// </summary>
        public static XmlElement Create_XML(ref XmlDocument theXmlDocument, ref DataSet theDataSet, string theName, string theText)
        {
            XmlElement theElement = NewElement(theXmlDocument, theName, theText);
            foreach (DataTable theTable in theDataSet.Tables)
            {
                // Copied to a local because a foreach variable cannot be passed by ref.
                DataTable theDataTable = theTable;
                theElement.AppendChild(Create_XML(ref theXmlDocument, ref theDataTable, theTable.TableName, ""));
            }
            return theElement;
        }

        private static XmlElement NewElement(XmlDocument theXmlDocument, string theName, string theText)
        {
            // Column names with spaces are not valid XML names, so they are encoded: "QSO Date"
            // becomes "QSO_x0020_Date".
            XmlElement theElement = theXmlDocument.CreateElement(XmlConvert.EncodeLocalName(theName));
            // theText must not be null; an empty one leaves the element with no text node.
            if (theText.Length > 0) theElement.AppendChild(theXmlDocument.CreateTextNode(theText));
            return theElement;
        }

        // *********************************************************
        /// <summary>
        /// Browse for an Access database; "" when cancelled.
        /// </summary>
        public static string Select_Filename(string theInitialDirectory)
        {
            OpenFileDialog theBrowser = new OpenFileDialog();
            theBrowser.CheckFileExists = true;
            theBrowser.CheckPathExists = true;
            theBrowser.RestoreDirectory = true;
            // theInitialDirectory must not be null; when it is empty the dialog opens in its own
            // default folder.
            if (theInitialDirectory.Length > 0) theBrowser.InitialDirectory = theInitialDirectory;
            theBrowser.Title = "Open File: Log Database";
            // Pairs of label and pattern, with the first pair as the default filter.
            theBrowser.Filter = "MS Access|*.mdb;*.accdb|ANY File|*.*";
            if (theBrowser.ShowDialog() == DialogResult.OK) return theBrowser.FileName;
            return String.Empty;
        }
    }

    /// <summary>
    /// Loads query results from a database file: open, fill, close.
    /// </summary>
    public static class Adapter
    {
        // *********************************************************
        /// <summary>
        /// The reason for a failure is added to theResult.
        /// </summary>
        public static DatabaseError Load_DataSet_From_Database_Using_Query(ref string theResult, ref DataSet theDataSet, string theFilename, string theQuery)
        {
            OleDbConnection theConnection = new OleDbConnection();
            DatabaseError theDatabaseError = Database.Open_Connection_OLEDB(theConnection, theFilename);
            if (theDatabaseError != DatabaseError.OK)
            {
                // Added with +=, so messages from several calls pile up in one string.
                theResult += String.Format("{0}: Unable To Open Database={1}\r\n", theDatabaseError, theFilename);
                return theDatabaseError;
            }

            try
            {
                OleDbDataAdapter theCommand = new OleDbDataAdapter(theQuery, theConnection);
                // The connection is already open, so Fill leaves it open; it is closed below
                // whether or not Fill threw.
                theCommand.Fill(theDataSet);
            }
            catch (Exception e)
            {
                theResult += String.Format("Query Error: {0}\r\n  Query={1}\r\n", e.Message, theQuery);
                theDatabaseError = DatabaseError.QueryError;
            }

            // The close runs even after a query error so that the file is released.
            DatabaseError theCloseError = Database.Close_Connection_OLEDB(theConnection);
            // A query error wins over a close error: when Fill fails and Close also fails,
            // QueryError is returned.
            if (theDatabaseError == DatabaseError.OK) theDatabaseError = theCloseError;
            return theDatabaseError;
        }

        /// <summary>
        /// The first row of the result, or null when there is none.
        /// </summary>
        public static DatabaseError Load_DataRow_From_Database_Using_Query(ref string theMessage, ref DataRow theDataRow, string theFilename, string theQuery)
        {
            DataSet theDataSet = new DataSet();
            // Reset first so that a caller sees null on any failure or empty result.
            theDataRow = null;
            DatabaseError theDatabaseError = Load_DataSet_From_Database_Using_Query(ref theMessage, ref theDataSet, theFilename, theQuery);
            // Only the first table's first row is taken; an empty result returns OK with
            // theDataRow null.
            if (theDatabaseError == DatabaseError.OK && theDataSet.Tables.Count > 0 && theDataSet.Tables[0].Rows.Count > 0)
                theDataRow = theDataSet.Tables[0].Rows[0];
            return theDatabaseError;
        }
    }

    public static class Schema
    {
        /// <summary>
        /// Runs a command that returns no rows.
        /// </summary>
        public static DatabaseError SQL_Command(OleDbConnection theConnection, string theCommand)
        {
            try
            {
                // The connection must already be open; the count of affected rows is discarded.
                new OleDbCommand(theCommand, theConnection).ExecuteNonQuery();
            }
            catch
            {
                // The exception and its message are dropped, so the caller learns only that the
                // command failed.
                return DatabaseError.QueryError;
            }
            return DatabaseError.OK;
        }
    }
}
