using System;
using System.Diagnostics;
using System.IO;

namespace DRADAVAN
{
    /// <summary>
    /// Context help: the program's help page, shipped beside the exe, opened at the anchor named
    /// after the control in the browser the configuration names (section Files, keys HelpFile and
    /// HelpBrowser).
    /// </summary>
    public class HelpFile
    {
        // **********************************************************************
        /// <summary>
        /// Returns 0 when the configured browser opened the page, 1 when it could not be started
        /// and the system's default program opened it, 2 when the page is missing or nothing could
        /// open it.
        /// </summary>
        public int DisplayHelp(string theName, string theTag)
        {
            string theFilename = Globals.ConfigFile.GetParameter("Files", "HelpFile", true);
            string theFullPath = Globals.ProgramDirectory + theFilename;
            if (theFilename.Length <= 0 || !File.Exists(theFullPath)) return 2;

            string theURL = new Uri(theFullPath).AbsoluteUri + "#" + theName;
            string theBrowser = Globals.ConfigFile.GetParameter("Files", "HelpBrowser", true);
            try
            {
                Process.Start(theBrowser, theURL);
                return 0;
            }
            catch
            {
            }

            try
            {
                Process.Start(theURL);
                return 1;
            }
            catch
            {
                return 2;
            }
        }
    }
}
