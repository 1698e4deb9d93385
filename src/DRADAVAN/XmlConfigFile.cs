using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace DRADAVAN
{
    /// <summary>
    /// A configuration file of sections holding key/value pairs. Keys may hold dots and start with
    /// a digit, so keys and values are attributes:
    /// &lt;Configuration&gt;&lt;Section Name="QSL"&gt;&lt;Parameter Key="BatchSize" Value="10"/&gt;&lt;/Section&gt;&lt;/Configuration&gt;
    /// </summary>
    public class XmlConfigFile
    {
        //---------------
        // Class Members
        //---------------
        public const string c_DefaultFilename = "Parameters.xml";

        private XmlDocument m_Document = new XmlDocument();
        private List<string[]> m_Walk = null;
        private int m_WalkIndex = 0;
        private DateTime m_LastWriteTime = DateTime.MinValue;    // the file's, when last loaded or saved

        public string Filename { get; set; }

        //---------------
        // Class Methods
        //---------------
        public XmlConfigFile() : this(Globals.ConfigFileDirectory + c_DefaultFilename)
        {
        }

        public XmlConfigFile(string theFilename)
        {
            Filename = theFilename;
            Clear();
        }

        private void Clear()
        {
            m_Document = new XmlDocument();
            m_Document.AppendChild(m_Document.CreateXmlDeclaration("1.0", "utf-8", null));
            m_Document.AppendChild(m_Document.CreateElement("Configuration"));
        }

        // **********************************************************************
        /// <summary>
        /// A new empty table under the default file name, written to disk.
        /// </summary>
        public void Create()
        {
            Create(Globals.ConfigFileDirectory + c_DefaultFilename);
        }

        public void Create(string theFilename)
        {
            Filename = theFilename;
            Clear();
            Save();
        }

        public void Load()
        {
            m_Document = new XmlDocument();
            m_Document.Load(Filename);
            m_LastWriteTime = File.GetLastWriteTimeUtc(Filename);
        }

        public void Save()
        {
            m_Document.Save(Filename);
            m_LastWriteTime = File.GetLastWriteTimeUtc(Filename);
        }

        /// <summary>
        /// Reads the file again when it changed on disk since it was last loaded or saved (the
        /// user may have changed it in the editor).
        /// </summary>
        private void Refresh()
        {
            if (m_LastWriteTime != DateTime.MinValue && File.Exists(Filename) &&
                File.GetLastWriteTimeUtc(Filename) != m_LastWriteTime) Load();
        }

        // **********************************************************************
        // Look-ups
        // **********************************************************************
        private XmlElement FindSection(string theSection)
        {
            foreach (XmlElement theElement in m_Document.DocumentElement.SelectNodes("Section"))
                if (theElement.GetAttribute("Name") == theSection) return theElement;
            return null;
        }

        private static XmlElement FindParameter(XmlElement theSection, string theKey)
        {
            if (theSection == null) return null;
            foreach (XmlElement theElement in theSection.SelectNodes("Parameter"))
                if (theElement.GetAttribute("Key") == theKey) return theElement;
            return null;
        }

        /// <summary>
        /// The value of the key, or "" when it is missing. With theAddIfMissing a missing key is
        /// added empty and saved, so that the user can find and fill it.
        /// </summary>
        public string GetParameter(string theSection, string theKey, bool theAddIfMissing = false)
        {
            Refresh();
            XmlElement theParameter = FindParameter(FindSection(theSection), theKey);
            if (theParameter != null) return theParameter.GetAttribute("Value");
            if (theAddIfMissing) SetParameter(theSection, theKey, "", true);
            return "";
        }

        /// <summary>
        /// Sets the value, adding the section or key when missing, and writes the file when
        /// theSaveNow.
        /// </summary>
        public void SetParameter(string theSection, string theKey, string theValue, bool theSaveNow = true)
        {
            Refresh();
            XmlElement theSectionElement = FindSection(theSection);
            if (theSectionElement == null)
            {
                theSectionElement = m_Document.CreateElement("Section");
                theSectionElement.SetAttribute("Name", theSection);
                m_Document.DocumentElement.AppendChild(theSectionElement);
            }
            XmlElement theParameter = FindParameter(theSectionElement, theKey);
            if (theParameter == null)
            {
                theParameter = m_Document.CreateElement("Parameter");
                theParameter.SetAttribute("Key", theKey);
                theSectionElement.AppendChild(theParameter);
            }
            theParameter.SetAttribute("Value", theValue);
            if (theSaveNow) Save();
        }

        /// <summary>
        /// The section names, ending with one null entry.
        /// </summary>
        public string[] GetSections()
        {
            Refresh();
            List<string> theList = new List<string>();
            foreach (XmlElement theElement in m_Document.DocumentElement.SelectNodes("Section"))
                theList.Add(theElement.GetAttribute("Name"));
            theList.Add(null);
            return theList.ToArray();
        }

        /// <summary>
        /// The keys of a section, ending with one null entry.
        /// </summary>
        public string[] GetKeys(string theSection)
        {
            Refresh();
            List<string> theList = new List<string>();
            XmlElement theSectionElement = FindSection(theSection);
            if (theSectionElement != null)
                foreach (XmlElement theElement in theSectionElement.SelectNodes("Parameter"))
                    theList.Add(theElement.GetAttribute("Key"));
            theList.Add(null);
            return theList.ToArray();
        }

        // **********************************************************************
        // Walk every parameter in file order. A section without parameters is visited once with
        // key and value "".
        // **********************************************************************
        public bool GetFirstParameter()
        {
            Refresh();
            m_Walk = new List<string[]>();
            foreach (XmlElement theSection in m_Document.DocumentElement.SelectNodes("Section"))
            {
                string theName = theSection.GetAttribute("Name");
                XmlNodeList theParameters = theSection.SelectNodes("Parameter");
                if (theParameters.Count <= 0) m_Walk.Add(new string[] { theName, "", "" });
                foreach (XmlElement theParameter in theParameters)
                    m_Walk.Add(new string[] { theName, theParameter.GetAttribute("Key"), theParameter.GetAttribute("Value") });
            }
            m_WalkIndex = 0;
            return m_Walk.Count > 0;
        }

        public bool GetNextParameter()
        {
            if (m_Walk == null) return false;
            m_WalkIndex++;
            return m_WalkIndex < m_Walk.Count;
        }

        public string GetCurrentSection() { return Current(0); }
        public string GetCurrentKey()     { return Current(1); }
        public string GetCurrentValue()   { return Current(2); }

        private string Current(int theField)
        {
            if (m_Walk == null || m_WalkIndex >= m_Walk.Count) return "";
            return m_Walk[m_WalkIndex][theField];
        }

        /// <summary>
        /// Opens the file in theEditor, or in the Windows editor when none is given.
        /// </summary>
        public void Edit(string theEditor)
        {
            string theProgram = (theEditor == null || theEditor.Length <= 0) ? "notepad.exe" : theEditor;
            Process.Start(theProgram, "\"" + Filename + "\"");
        }
    }
}
