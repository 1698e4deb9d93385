// Stand-in for the Access database engine (System.Data.OleDb with the Jet/ACE provider), which
// Mono does not implement. These classes are compiled into the exe and take the place of
// System.Data's; they do the work with SQLite through Mono.Data.Sqlite, so a "database file"
// here is an SQLite file. Where Access and SQLite differ, they do what Access does:
//  - a #date# literal becomes a 'yyyy-MM-dd HH:mm:ss' text, the form dates are stored in;
//  - in a SELECT over several tables, a column name found in more than one table comes back as
//    Table.Column;
//  - a missing database file fails to open instead of being created.
// Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbConnection
    {
        internal SqliteConnection m_Connection;

        public OleDbConnection() { ConnectionString = ""; }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return m_Connection == null ? ConnectionState.Closed : m_Connection.State; }
        }

        public void Open()
        {
            Match theSource = Regex.Match(ConnectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            if (!theSource.Success) throw new InvalidOperationException("No Data Source in the connection string");
            m_Connection = new SqliteConnection("Data Source=" + theSource.Groups[1].Value + ";Version=3;FailIfMissing=True");
            m_Connection.Open();
        }

        public void Close()
        {
            if (m_Connection != null) m_Connection.Close();
            m_Connection = null;
        }

        /// <summary>
        /// With OleDbSchemaGuid.Tables: one row a user table, with TABLE_NAME and TABLE_TYPE.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid theSchema, object[] theRestrictions)
        {
            if (theSchema != OleDbSchemaGuid.Tables) throw new NotSupportedException("Only the Tables schema is available");
            DataTable theTable = new DataTable("Tables");
            theTable.Columns.Add("TABLE_NAME", typeof(string));
            theTable.Columns.Add("TABLE_TYPE", typeof(string));
            using (SqliteCommand theCommand = new SqliteCommand(
                "SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%' ORDER BY name", m_Connection))
            using (SqliteDataReader theReader = theCommand.ExecuteReader())
                while (theReader.Read()) theTable.Rows.Add(theReader.GetString(0), "TABLE");
            return theTable;
        }
    }

    public class OleDbParameterCollection
    {
        internal List<object> m_Values = new List<object>();

        public object AddWithValue(string theName, object theValue)
        {
            m_Values.Add(theValue);
            return theValue;
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand() { CommandText = ""; Parameters = new OleDbParameterCollection(); }

        public OleDbCommand(string theCommandText, OleDbConnection theConnection) : this()
        {
            CommandText = theCommandText;
            Connection = theConnection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand theCommand = ToSqlite()) return theCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// The SQLite command: Access date literals rewritten, OleDb's positional parameters bound
        /// in order.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            if (Connection == null || Connection.m_Connection == null) throw new InvalidOperationException("The connection is not open");
            SqliteCommand theCommand = new SqliteCommand(TranslateDates(CommandText), Connection.m_Connection);
            foreach (object theValue in Parameters.m_Values)
            {
                SqliteParameter theParameter = new SqliteParameter();
                theParameter.Value = theValue;
                theCommand.Parameters.Add(theParameter);
            }
            return theCommand;
        }

        /// <summary>
        /// #12/14/2026# or #12/14/2026 18:00:00# becomes '2026-12-14 00:00:00' or '2026-12-14 18:00:00'.
        /// As in Access, a literal is read in US month/day order (or as yyyy-MM-dd) whatever the
        /// culture; only a literal that is no US date is read in the current culture.
        /// Literals inside quoted strings are left alone.
        /// </summary>
        internal static string TranslateDates(string theSql)
        {
            return Regex.Replace(theSql, @"'(?:[^']|'')*'|#([^#']+)#", delegate (Match theMatch)
            {
                if (!theMatch.Groups[1].Success) return theMatch.Value;
                string theText = theMatch.Groups[1].Value.Trim();
                DateTime theDate;
                if (!DateTime.TryParse(theText, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out theDate) &&
                    !DateTime.TryParse(theText, CultureInfo.CurrentCulture, DateTimeStyles.None, out theDate))
                    throw new FormatException("Not a date literal: #" + theText + "#");
                return "'" + theDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            });
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(string theSelectCommandText, OleDbConnection theConnection)
        {
            SelectCommand = new OleDbCommand(theSelectCommandText, theConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// Fills a table named "Table" and returns the number of rows added. A column name that
        /// more than one table of the result holds comes back as Table.Column.
        /// </summary>
        public int Fill(DataSet theDataSet)
        {
            int theCount = 0;
            using (SqliteCommand theCommand = SelectCommand.ToSqlite())
            using (SqliteDataReader theReader = theCommand.ExecuteReader())
            {
                DataTable theTable = theDataSet.Tables.Contains("Table") ? theDataSet.Tables["Table"] : theDataSet.Tables.Add("Table");
                string[] theNames = new string[theReader.FieldCount];
                Dictionary<string, int> theSeen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < theNames.Length; i++)
                {
                    theNames[i] = theReader.GetName(i);
                    theSeen[theNames[i]] = theSeen.ContainsKey(theNames[i]) ? theSeen[theNames[i]] + 1 : 1;
                }
                DataTable theSchema = theReader.GetSchemaTable();
                for (int i = 0; i < theNames.Length; i++)
                {
                    string theName = theNames[i];
                    if (theSeen[theName] > 1)
                    {
                        string theBaseTable = theSchema.Rows[i]["BaseTableName"].ToString();
                        if (theBaseTable.Length > 0) theName = theBaseTable + "." + theName;
                    }
                    if (!theTable.Columns.Contains(theName)) theTable.Columns.Add(theName, typeof(object));
                    theNames[i] = theName;
                }
                while (theReader.Read())
                {
                    DataRow theRow = theTable.NewRow();
                    for (int i = 0; i < theNames.Length; i++) theRow[theNames[i]] = theReader.GetValue(i);
                    theTable.Rows.Add(theRow);
                    theCount++;
                }
            }
            return theCount;
        }
    }

    /// <summary>
    /// Builds the update commands of an adapter in Access; nothing here writes through an adapter,
    /// so it does nothing.
    /// </summary>
    public class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter theAdapter) { }
    }
}
