using System.Text;

namespace DRADAVAN
{
    //****************************************************************************************************
    // Conv: text conversions
    //****************************************************************************************************
    public static class Conv
    {
        /// <summary>
        /// Capitalises the first letter of each word and lowers the rest: "JOHN Q SMITH" gives
        /// "John Q Smith".
        /// </summary>
        public static string CamelCase(string theString)
        {
            if (theString == null) return "";
            StringBuilder theResult = new StringBuilder(theString.Length);
            bool theWordStart = true;
            foreach (char theChar in theString)
            {
                theResult.Append(theWordStart ? char.ToUpper(theChar) : char.ToLower(theChar));
                theWordStart = char.IsWhiteSpace(theChar);
            }
            return theResult.ToString();
        }
    }
}
