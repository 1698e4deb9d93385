using System.Collections.Generic;
using System.Text;

namespace DRADAVAN
{
    /// <summary>
    /// The database symbol table: each log column or message element with the macro it maps to,
    /// read from the MapDatabaseToMacro section of the configuration.
    /// </summary>
    public class SymbolTable
    {
        private const string c_Section = "MapDatabaseToMacro";
        private List<KeyValuePair<string, string>> m_Symbols = new List<KeyValuePair<string, string>>();

        public SymbolTable()  // Constructor
        {
            foreach (string theKey in Globals.ConfigFile.GetKeys(c_Section))
            {
                if (theKey == null) break;
                m_Symbols.Add(new KeyValuePair<string, string>(theKey, Globals.ConfigFile.GetParameter(c_Section, theKey)));
            }
        }

        public override string ToString()
        {
            StringBuilder theResult = new StringBuilder();
            foreach (KeyValuePair<string, string> theSymbol in m_Symbols)
                theResult.AppendFormat("{0} -> {1}\r\n", theSymbol.Key, theSymbol.Value);
            return theResult.ToString();
        }
    }
}
