using System;
using System.IO;

namespace DRADAVAN
{
    /// <summary>
    /// The program's shared state: the user's configuration file, the folder it lives in, and the
    /// help file. The first form creates it once.
    /// </summary>
    public class Globals
    {
        //---------------
        // Class Members
        //---------------
        public const string c_ProgramName = "QSL_Printer";
        public const string c_ConfigFilename = "QSL_Printer_Config.xml";

        public static XmlConfigFile ConfigFile = null;

        /// <summary>
        /// Ends in a directory separator: callers append file names to it.
        /// </summary>
        public static string ConfigFileDirectory = "";

        public static HelpFile HelpFile = null;

        /// <summary>
        /// The folder of the exe, where the default configuration and the help page are shipped.
        /// </summary>
        public static string ProgramDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
        }

        //---------------
        // Class Methods
        //---------------
        public Globals(int theOption)
        {
            // The configuration lives in a folder named after the program under the user's
            // application data folder. The shipped default is copied there when the user has none.
            ConfigFileDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), c_ProgramName) +
                Path.DirectorySeparatorChar;
            Directory.CreateDirectory(ConfigFileDirectory);

            string theFilename = ConfigFileDirectory + c_ConfigFilename;
            if (!File.Exists(theFilename)) File.Copy(ProgramDirectory + c_ConfigFilename, theFilename);

            ConfigFile = new XmlConfigFile(theFilename);
            ConfigFile.Load();

            HelpFile = new HelpFile();
        }
    }
}
