/*
 * Builds and queries country lookup data for callsigns, reporting failures through ref strings or
 * AppErrorCode values. The download methods fetch two web pages named in the configuration file
 * and save them in the configuration directory. Generate_XML_CountryCodeFile then parses the saved
 * country list line by line with regular expressions, checks each entry against the members-only
 * bureau names that GenerateMembersOnlyList scrapes from the saved bureau page, writes three XML
 * index files and stores comma-terminated code lists in the configuration's QSL section. A
 * download therefore has to run before generation can find its input files. On the lookup side, a
 * callsign is split at slashes and its portions are sorted shortest first. Each portion is then
 * matched against a database join of the Prefix, DXCC and Location tables, dropping one character
 * at a time until a row matches.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;

namespace DRADAVAN
{
    /// <summary>
    /// Has only static members and no fields, so each call reads the configuration, the saved files
    /// or the database afresh.
    /// </summary>
    class LocationManager
    {

        //****************************************************************************************************
        // Download_ARRL_DXCC_CountryList
        //****************************************************************************************************
        public static string Download_ARRL_DXCC_CountryList(ref string theStatus, ref string theError)
        {
            // Downloads the country list and writes it to the configured file. On a missing URL or
            // file name, only theError is set and an empty string is returned. A failed download
            // sets theError and leaves the saved file as it was. theStatus is never written.
            string theURL;
            string theFileName;
            string theFullPath;
            string theBuffer = "";
            DRADAVAN.AppErrorCode ierror;

            // Get URL from configuration file
            theURL = Globals.ConfigFile.GetParameter("URL", "ARRL.DXCC_CountryList.URL", true);
            // GetParameter must return a non-null string here, since Length is read directly; an
            // empty result is taken to mean the key is absent.
            if (theURL.Length <= 0)
            {
                theError = "ARRL DXCC Country List URL Not in Configuration File";
                return theBuffer;
            }

            // Get Filename from configuration file
            theFileName = Globals.ConfigFile.GetParameter("URL", "ARRL.DXCC_CountryList.File", true);
            if (theFileName.Length <= 0)
            {
                theError = "ARRL DXCC Country List Filename Not in Configuration File";
                return theBuffer;
            }

            // Makeup fullpath from configuration directory and filename
            theFullPath = Globals.ConfigFileDirectory + theFileName;

            // Download file to fullpath from URL
            ierror = HTML.HTML_GetHttps(ref theBuffer, theURL);
            // The full path is built by plain string concatenation, so ConfigFileDirectory must
            // already end with a path separator.
            if (ierror != AppErrorCode.APP_OK)
            {
                theError = "ARRL DXCC Country List Download Failed";
                return theBuffer;
            }

            // Save buffer to file
            System.IO.File.WriteAllText(theFullPath, theBuffer);
            // The downloaded text is also returned, so a caller can use it without reading the
            // file back.
            return theBuffer;
        }

        //****************************************************************************************************
        // Download_ARRL_QSL_Bureau_Outgoing
        //****************************************************************************************************
        public static string Download_ARRL_QSL_Bureau_Outgoing(ref string theStatus, ref string theError)
        {
            // Follows the same steps as the country-list download but uses the bureau keys;
            // theStatus is never written, and a missing key returns an empty string with theError
            // set.
            string theURL;
            string theFileName;
            string theFullPath;
            string theBuffer = "";
            DRADAVAN.AppErrorCode ierror;

            // Get URL from configuration file
            theURL = Globals.ConfigFile.GetParameter("URL", "ARRL.QSL_Bureau.Outgoing.URL", true);
            if (theURL.Length <= 0)
            {
                theError = "ARRL Outgoing QSL Bureau URL Not in Configuration File";
                return theBuffer;
            }

            // Get Filename from configuration file
            theFileName = Globals.ConfigFile.GetParameter("URL", "ARRL.QSL_Bureau.Outgoing.File", true);
            if (theFileName.Length <= 0)
            {
                theError = "ARRL Outgoing QSL Bureau Filename Not in Configuration File";
                return theBuffer;
            }

            // Makeup fullpath from configuration directory and filename
            theFullPath = Globals.ConfigFileDirectory + theFileName;

            // Download file to fullpath from URL
            ierror = HTML.HTML_GetHttps(ref theBuffer, theURL);
            // Returning here skips the write, so a bureau page saved by an earlier run stays on
            // disk unchanged.
            if (ierror != AppErrorCode.APP_OK)
            {
                theError = "ARRL Outgoing QSL Bureau Download Failed";
                return theBuffer;
            }

            // Save buffer to file
            System.IO.File.WriteAllText(theFullPath, theBuffer);
            return theBuffer;
        }

        //****************************************************************************************************
        // GenerateMembersOnlyList
        //****************************************************************************************************
        public static ArrayList GenerateMembersOnlyList(ref string theStatus, ref string theError)
        {
            // Reads the bureau page saved under the same configuration key as
            // Download_ARRL_QSL_Bureau_Outgoing, so that download must have run first. A missing
            // key or file returns an empty list with theError set. A page without the expected
            // phrase or table returns an empty list with no error.
            string thebuffer = "";
            string theSubBuffer = "";
            string theFileName;
            string theFullPath;
            ArrayList list = new ArrayList();

            // Get Filename from configuration file
            theFileName = Globals.ConfigFile.GetParameter("URL", "ARRL.QSL_Bureau.Outgoing.File", true);
            if (theFileName.Length <= 0)
            {
                theError = "ARRL QSL Outgoing QSU Bureau Filename Not in Configuration File";
                return list;
            }

            // Makeup fullpath from configuration directory and filename
            theFullPath = Globals.ConfigFileDirectory + theFileName;

            // Read file from file in fullpath
            if (File.Exists(theFullPath))
            {
                thebuffer = File.ReadAllText(theFullPath);
            }
            else
            {
                theError = string.Format("ARRL QSL Outgoing QSU Bureau Filename {0} Does Not Exist",theFullPath);
                return list;
            }
    

            string onlyTo = "only to members";
            string startTable = "<table>";
            string endTable = "</table>";
            string reMember;
            Int32 pos1, pos2;

            reMember = "<td>(.+)</td>";

            // The phrase search is case-sensitive and uses its first occurrence; the table scanned
            // is the first "<table>" that starts after that phrase.
            pos1 = thebuffer.IndexOf(onlyTo);
            if (pos1 >= 0)
            {
                pos1 = thebuffer.IndexOf(startTable, pos1);
                if (pos1 >= 0)
                {
                    // The slice starts at "<table>" and stops just before "</table>"; if there is
                    // no closing tag, the rest of the page is scanned. If "<table>" is never
                    // found, theSubBuffer stays empty and no names are collected.
                    pos2 = thebuffer.IndexOf(endTable, pos1);
                    if (pos2 >= 0)
                    {
                        theSubBuffer = thebuffer.Substring(pos1, pos2 - pos1);
                    }
                    else
                    {
                        theSubBuffer = thebuffer.Substring(pos1);
                    }
                }


                MatchCollection myCollection;
                // The pattern's dot is greedy and does not cross line breaks, so one capture runs
                // from the first <td> to the last </td> on a line. Names come out one per cell
                // only when each cell sits on its own line.
                myCollection = Regex.Matches(theSubBuffer, reMember);

                int memberCount = myCollection.Count;

                for (int i = 0; i < memberCount; i++)
                {
                    Match match = myCollection[i];
                    string country = match.Groups[1].Value;
                    // Captures of zero or one character are dropped. The rest are kept as
                    // captured, and Generate_XML_CountryCodeFile compares them with country names
                    // using exact equality.
                    if (country.Length > 1) list.Add(country);
                }
            }

            return list;
        }

        //****************************************************************************************************
        // Generate_XML_CountryCodeFile
        //****************************************************************************************************
        public static string Generate_XML_CountryCodeFile(ref string theStatus, ref string theError)
        {

            // Returns a diagnostic log of the line matches rather than the XML. The real outputs
            // are the three saved XML files and four QSL parameters, and theError carries any
            // failure.
            string thebuffer = "";
            string theSection;
            string theKeyword;
            string theParameter;
            string theXML;
            string theFileName;
            string theFullPath;
            string theBureauOK = "";
            string theThirdPartyOK = "";
            string theUSA = "";
            string theMemberOK = "";
            string theUSA_DXCCList = "";
            string theQSL_BureauDXCCList = "";
            string theQSL_BureauMembersOnly = "";
            string theThirdParty = "";
            ArrayList membersOnlyList = null;
            XmlElement childNode = null;
            XmlElement parentNode = null;
            XmlDocument xmlDoc_Codes = XML.XML_CreateDocument("DXCC_Codes");
            XmlDocument xmlDoc_Names = XML.XML_CreateDocument("CountryNames");
            XmlDocument xmlDoc_Prefixes = XML.XML_CreateDocument("MasterPrefixes");


            // Get list of countries whose bureau serves members only
            membersOnlyList = GenerateMembersOnlyList(ref theStatus, ref theError);
            // theError must be non-null and empty on entry. Any text already in it, like a
            // members-only failure, stops the build before the country list is read or anything is
            // written.
            if (theError.Length > 0)
            {
                return thebuffer;
            }
            

            theSection = "URL";
            theKeyword = "ARRL.DXCC_CountryList.File";
            // Uses the same key as Download_ARRL_DXCC_CountryList, so this reads the file that
            // download saved.
            theFileName = Globals.ConfigFile.GetParameter(theSection, theKeyword, true);
            if (theFileName.Length <= 0)
            {
                theError = string.Format("Parameter {0} NOT FOUND in Section {1} of Configuration File", theKeyword, theSection);
                return thebuffer;
            }

            // Makeup fullpath from configuration directory and filename
            theFullPath = Globals.ConfigFileDirectory + theFileName;

            // Read file from file in fullpath
            if (!File.Exists(theFullPath))
            {
                theError = string.Format("ARRL DXCC Country List Filename {0} Does Not Exist", theFullPath);
                return thebuffer;
            }

            thebuffer = File.ReadAllText(theFullPath);

            // A candidate data line is any text that ends in whitespace plus three digits just
            // before CRLF, so the file must use CRLF line endings. Group 1 holds the line without
            // its break.
            string reLine = @"(.*\s\d{3})\r\n";
            // The master prefix is the first run of two or more word characters in the prefix
            // field, or failing that, its first capital letter: "AB*#" gives "AB" and "K*" gives
            // "K".
            string rePrefix = @"\w{2,}|[A-Z]";

            string rePrefixString = @"(\S+(\s\S+)*)";
            string reCountryNameString = @"([A-Z]\S*(\s\S+)*)";
            string reContinentString = @"([A-Z/]+)";
            string reCRString = @"(\S+)";
            string reCodeString = @"(\d{3})";

            string reSeparation2OrMore = @"\s{2,}";
            string reSeparation1OrMore = @"\s{1,}";


            string reDXCC = "";
            // Produces the template "{0}{1}...{11}" for the twelve sub-patterns. Their own braces,
            // as in \d{3}, survive because format arguments are inserted verbatim and not parsed
            // again.
            for (int i = 0; i <= 11; i++) reDXCC = reDXCC + "{" + i + "}";

            // The assembled pattern has eight capturing groups: 1 prefixes, 2 the repeat inside
            // them, 3 country name, 4 the repeat inside it, 5 continent, 6 ITU zone, 7 CQ zone and
            // 8 code. Fields must be separated by two or more whitespace characters, except that
            // one is enough before the code, and a single space keeps text inside one field. For
            // example, "  AB*#  Some Land  EU  27  14  123" yields AB*#, Some Land, EU, 27, 14 and
            // 123.
            reDXCC = string.Format(reDXCC,
                                            reSeparation2OrMore,
                                            rePrefixString,
                                            reSeparation2OrMore,
                                            reCountryNameString,
                                            reSeparation2OrMore,
                                            reContinentString,
                                            reSeparation2OrMore,
                                            reCRString,           // theITUZone
                                            reSeparation2OrMore,
                                            reCRString,           // theCQZone
                                            reSeparation1OrMore,
                                            reCodeString);

            MatchCollection myCollection;
            myCollection = Regex.Matches(thebuffer, reLine);

            int DXCCcount = myCollection.Count;
            string buildString = string.Format("Line Match Count={0}\r\n", DXCCcount);

            for (int i = 0; i < myCollection.Count; i++)
            {
                Match matchLine = myCollection[i];
                string theLine = matchLine.Groups[1].Value;

                Match matchDXCC = Regex.Match(theLine, reDXCC);
                int groupCount = matchDXCC.Groups.Count;
                buildString += string.Format("Line[{0}], Groups={1}, {2}\r\n", i, groupCount, matchDXCC.Value);

                // A successful match has nine groups, the whole match plus eight captures. Lines
                // the field pattern does not match report fewer, are treated as headings and add
                // only their log line.
                if (groupCount < 9)
                {
                    // ************************************************
                    //        HEADINGS
                    // ************************************************
                }
                else
                {
                    // ************************************************
                    //       DXCC LOG ENTRIES
                    // ************************************************

                    string thePrefixes = matchDXCC.Groups[1].Value;
                    // Groups 2 and 4 are the inner repeats of the prefix and name patterns, so the
                    // fields are read from groups 1, 3, 5, 6, 7 and 8.
                    string theCountryName = matchDXCC.Groups[3].Value;
                    string theContinent = matchDXCC.Groups[5].Value;
                    string theITUZone = matchDXCC.Groups[6].Value;
                    string theCQZone = matchDXCC.Groups[7].Value;
                    string theDXCCnum = matchDXCC.Groups[8].Value;

                    Match matchMasterPrefix = Regex.Match(thePrefixes, rePrefix);
                    string theMasterPrefix = matchMasterPrefix.Value;

                    //*************************
                    // Is QSL Bureau Member
                    //*************************

                    if (thePrefixes.IndexOf('*') >= 0)
                    {
                        // A '*' anywhere in the prefix field marks bureau service. The code is
                        // appended with a trailing comma, building a list such as "123,456," in
                        // file order.
                        theBureauOK = "Y";
                        theQSL_BureauDXCCList = theQSL_BureauDXCCList + string.Format("{0},", theDXCCnum);
                    }
                    else
                    {
                        theBureauOK = "N";
                    }

                    //*************************
                    // Is Third Party Traffic
                    //*************************
                    if (thePrefixes.IndexOf('#') >= 0)
                    {
                        // A '#' anywhere in the prefix field marks third-party traffic, collected
                        // in the same comma-terminated form.
                        theThirdPartyOK = "Y";
                        theThirdParty = theThirdParty + string.Format("{0},", theDXCCnum);
                    }
                    else
                    {
                        theThirdPartyOK = "N";
                    }


                    //*************************
                    // Is QSL Bureau MembersOnly
                    //*************************
                    theMemberOK = "N";
                    // Exact, case-sensitive equality with each scraped bureau name; any difference
                    // in spelling or surrounding markup leaves the flag at "N".
                    foreach (string bureauCountry in membersOnlyList)
                    {
                        if (theCountryName == bureauCountry)
                        {
                            theMemberOK = "Y";
                            theQSL_BureauMembersOnly = theQSL_BureauMembersOnly + string.Format("{0},", theDXCCnum);
                            break;
                        }
                    }
                    //*************************
                    // Is USA
                    //*************************
                    theUSA = "N";
                    // Only the master prefix is tested, so an entity counts as USA when that
                    // prefix begins with "K", whatever its other prefixes are.
                    if (theMasterPrefix.StartsWith("K"))
                    {
                        theUSA = "Y";
                        theUSA_DXCCList = theUSA_DXCCList + string.Format("{0},", theDXCCnum);
                    }


                    buildString += string.Format("  DXCC={0}, M-PFX=|{1}|, CTRY={2}, Bureau={3}, Member={4}, USA={5}, 3rdParty={6}, PFXs=|{7}|, CONT=|{8}|, UTUZ=|{9}|, CQZ=|{10}|\r\n\r\n",
                                                theDXCCnum,
                                                theMasterPrefix,
                                                theCountryName,
                                                theBureauOK,
                                                theMemberOK,
                                                theUSA,
                                                theThirdPartyOK,
                                                thePrefixes,
                                                theContinent,
                                                theITUZone,
                                                theCQZone);


                    // These characters are not allowed in XML element names. Country names and
                    // master prefixes are rewritten with underscores before being used as names,
                    // so "Antigua & Barbuda" becomes "Antigua___Barbuda".
                    string InvalidChars = " &,()'/";
                    string ReplaceChar = "_";


                    //********************************************
                    // Add Node to DXCC Code List XML file
                    //********************************************

                    childNode = xmlDoc_Codes.CreateElement(theDXCCnum);
                    parentNode = xmlDoc_Codes.DocumentElement;
                    // Code elements are named "_" plus the three-digit code, such as "_123", which
                    // keeps the name from starting with a digit. CalculateMasterPrefix rebuilds
                    // the same name to find the entry.
                    childNode = xmlDoc_Codes.CreateElement("_" + theDXCCnum);
                    childNode.InnerText = theCountryName;
                    parentNode.AppendChild(childNode);
                    childNode.SetAttribute("DXCC", theDXCCnum);
                    childNode.SetAttribute("CountryName", theCountryName);
                    childNode.SetAttribute("MasterPrefix", theMasterPrefix);
                    childNode.SetAttribute("Prefixes", thePrefixes);
                    childNode.SetAttribute("ITUzone", theITUZone);
                    childNode.SetAttribute("CQzone", theCQZone);
                    childNode.SetAttribute("Continent", theContinent);
                    childNode.SetAttribute("QSL_BureauOK", theBureauOK);
                    childNode.SetAttribute("QSL_BureauMembersOnly", theMemberOK);
                    childNode.SetAttribute("USA", theUSA);
                    theXML = xmlDoc_Codes.OuterXml;


                    //********************************************
                    // Add Node to Country Name List XML file
                    //********************************************
                    string ValidCountryName = ReplaceInvalidCharacters(theCountryName, InvalidChars, ReplaceChar);

                    // Name elements are keyed by the sanitized country name and hold the code as
                    // text. A repeated name is simply added as another sibling.
                    childNode = xmlDoc_Names.CreateElement(ValidCountryName);
                    parentNode = xmlDoc_Names.DocumentElement;
                    childNode.InnerText = theDXCCnum;
                    parentNode.AppendChild(childNode);
                    childNode.SetAttribute("DXCC", theDXCCnum);
                    childNode.SetAttribute("CountryName", theCountryName);
                    childNode.SetAttribute("MasterPrefix", theMasterPrefix);
                    theXML = xmlDoc_Names.OuterXml;


                    //*************************************
                    // Add Node to Master Prefix List XML 
                    //*************************************
                    string ValidMasterPrefix = ReplaceInvalidCharacters(theMasterPrefix, InvalidChars, ReplaceChar);
                    // Prefix elements are named "_" plus the sanitized master prefix, for example
                    // "_AB". Entities that share a master prefix each add a sibling with the same
                    // name.
                    childNode = xmlDoc_Prefixes.CreateElement("_" + ValidMasterPrefix);
                    parentNode = xmlDoc_Prefixes.DocumentElement;
                    childNode.InnerText = theDXCCnum;
                    parentNode.AppendChild(childNode);
                    childNode.SetAttribute("DXCC", theDXCCnum);
                    childNode.SetAttribute("CountryName", theCountryName);
                    childNode.SetAttribute("MasterPrefix", theMasterPrefix);
                    theXML = xmlDoc_Prefixes.OuterXml;

                }  // end else
            }  // end for i

            // **************************************************************
            // The XML Document objects are fully formed.  Now just save them
            // **************************************************************
            theSection = "URL";
            theKeyword = "ARRL.DXCC_CountryCodeList.XML";
            // Each file is saved independently. A missing key sets theError and moves on, so a
            // later missing key overwrites an earlier message, and the QSL parameters below are
            // still written.
            theFileName = Globals.ConfigFile.GetParameter(theSection, theKeyword, true);
            if (theFileName.Length > 0)
            {
                theFullPath = Globals.ConfigFileDirectory + theFileName;
                xmlDoc_Codes.Save(theFullPath);
            }
            else
            {
                theError = string.Format("Parameter {0} NOT FOUND in Section {1} of Configuration File", theKeyword, theSection);
            }


            theKeyword = "ARRL.DXCC_CountryNameList.XML";
            theFileName = Globals.ConfigFile.GetParameter(theSection, theKeyword, true);
            theFullPath = Globals.ConfigFileDirectory + theFileName;
            if (theFileName.Length > 0)
            {
                theFullPath = Globals.ConfigFileDirectory + theFileName;
                xmlDoc_Names.Save(theFullPath);
            }
            else
            {
                theError = string.Format("Parameter {0} NOT FOUND in Section {1} of Configuration File", theKeyword, theSection);
            }

            theKeyword = "ARRL.DXCC_MasterPrefixList.XML";
            theFileName = Globals.ConfigFile.GetParameter(theSection, theKeyword, true);
            theFullPath = Globals.ConfigFileDirectory + theFileName;
            if (theFileName.Length > 0)
            {
                theFullPath = Globals.ConfigFileDirectory + theFileName;
                xmlDoc_Prefixes.Save(theFullPath);
            }
            else
            {
                theError = string.Format("Parameter {0} NOT FOUND in Section {1} of Configuration File", theKeyword, theSection);
            }


            // save parameters in section QSL

            theSection = "QSL";
            // All four lists are stored even when they are empty or when a save failed above; each
            // one is comma-terminated, such as "123,456,".
            theKeyword = "USA_DXCC_Codes";
            theParameter = theUSA_DXCCList;
            Globals.ConfigFile.SetParameter(theSection, theKeyword, theParameter, true);

            theKeyword = "QSL_Bureau_DXCC_Codes";
            theParameter = theQSL_BureauDXCCList;
            Globals.ConfigFile.SetParameter(theSection, theKeyword, theParameter, true);

            theKeyword = "QSL_BureauMembersOnly_DXCC_Codes";
            theParameter = theQSL_BureauMembersOnly;
            Globals.ConfigFile.SetParameter(theSection, theKeyword, theParameter, true);

            theKeyword = "3rdPartyTraffic_DXCC_Codes";
            theParameter = theThirdParty;
            Globals.ConfigFile.SetParameter(theSection, theKeyword, theParameter, true);

            // The log starts with the line-match count and adds one record per line, plus a detail
            // record for each parsed entity.
            return buildString;
        }

        //**************************************************************************
        //**************************************************************************
        private static string ReplaceInvalidCharacters(string theString, string theInvalidCharacters, string theReplacementCharacter)
        {
            // Replaces each character that appears in theInvalidCharacters with the first
            // character of theReplacementCharacter, so the length is preserved. An empty input is
            // treated as a single space, which becomes "_" with the set used above.
            // theReplacementCharacter must be non-empty, since Substring(0,1) is taken from it.
            string newString = theString;
            if (newString.Length <= 0) newString = " ";
            for(int i=0; i<newString.Length; i++)
            {
                if(theInvalidCharacters.IndexOf(newString.Substring(i,1)) >= 0)
                {
                    if(i==0) newString = theReplacementCharacter.Substring(0,1) + newString.Substring(1);
                    else     newString = newString.Substring(0,i) + theReplacementCharacter.Substring(0,1) + newString.Substring(i+1);
                }
            }
            return newString;        
        }

        /// <summary>
        /// Finds the master prefix for a DXCC code in the code document that
        /// Generate_XML_CountryCodeFile writes. The code is left-padded to three digits and given a
        /// leading "_", so "7" looks for "_007". An empty string comes back when no node is found;
        /// a found node must carry a MasterPrefix attribute.
        /// </summary>
        public static string CalculateMasterPrefix (ref XmlDocument theXML_ARRL_DXCC_List, string theDXCC_Code)
        {
            string thePrefix = "";
            XmlNode theCountryNode;
            string theIndexString = "_" + theDXCC_Code.PadLeft(3,'0');
            theCountryNode = XML.XML_GetDescendantNode(ref theXML_ARRL_DXCC_List, theIndexString,false);
            if (theCountryNode == null) thePrefix = "";
            else thePrefix = theCountryNode.Attributes["MasterPrefix"].Value;

            return thePrefix;
        }

        /// <summary>
        /// Tries the whole callsign as an exact Prefix value in the three-table join, then drops
        /// its last character and retries until a row matches or the text runs out. "WA1ABC" tries
        /// WA1ABC, WA1AB, WA1A, WA1, WA and W. The longest match wins, null is returned when none
        /// match, and an empty callsign runs no query.
        /// </summary>
        public static DataRow GetJoin_Prefix_DXCC_Location (string theFullpath, string theCallsign)
        {
            string theTestPrefix = "";
            string theBuffer = "";
            string theMessage = "";
            string theQuery;
            string thePrefixQuery = "";
            DataRow theDataRow = null;

            theTestPrefix = theCallsign;

            while (theTestPrefix.Length > 0)
            {
                theBuffer += string.Format("Prefix={0}\r\n", theTestPrefix);
                DatabaseError derror;

                theQuery = "";
                theQuery += "SELECT * FROM Prefix,DXCC,Location WHERE ";
                theQuery += "Prefix='{0}' ";
                theQuery += "AND DXCC.DXCCPrefix=Prefix.DXCCPrefix ";
                theQuery += "AND Location.Location=Prefix.Location";

                // Single quotes are doubled so that a callsign containing an apostrophe stays
                // inside the SQL string literal.
                thePrefixQuery = string.Format(theQuery, theTestPrefix.Replace("'", "''"));

                derror = Adapter.Load_DataRow_From_Database_Using_Query(ref theMessage, ref theDataRow, theFullpath, thePrefixQuery);
                if(theDataRow != null)
                {
                    break;
                }

                // Removes one character from the right; the loop ends once the string is empty.
                theTestPrefix = theTestPrefix.Substring(0,theTestPrefix.Length-1);
            }

            return theDataRow;
        }

        //***************************************************************************************************
        // GetJoin_DXCC_Location
        //***************************************************************************************************
        public static DataRow GetJoin_DXCC_Location (string theFullpath, string theDXCC_CountryCode)
        {
            // Returns the DXCC row joined to its primary location for a numeric country code. The
            // text is parsed to an integer, so "007" and "7" both query CountryCode=7.
            string theBuffer = "";
            string theQuery;
            int theCountryCode = 0;
            DataRow theDataRow = null;

            try
            {
                // Text that is not a valid 32-bit integer, such as "ABC", becomes 0 instead of
                // throwing, so the query still runs with CountryCode=0.
                theCountryCode = Convert.ToInt32(theDXCC_CountryCode);
            }
            catch
            {
                theCountryCode = 0;
            }

            theQuery = string.Format("SELECT * FROM DXCC,Location WHERE CountryCode={0} AND Location=PrimeLocation",theCountryCode);
            DatabaseError derror = Adapter.Load_DataRow_From_Database_Using_Query(ref theBuffer, ref theDataRow, theFullpath, theQuery);

            return theDataRow;
        }

        //***************************************************************************************************
        // GetCountryPrefixAndCode
        //***************************************************************************************************
        public static AppErrorCode GetCountryPrefixAndCode(ref string theCountryPrefix, 
                                                           ref string theCountryCode, 
                                                           string theFullpath, 
                                                           string theCallsign)
        {
            // Resolves only the prefix and code for one callsign string, without splitting at
            // slashes. The code is padded to three digits, so 7 becomes "007". When no prefix
            // matches, both outputs are emptied and APP_Error is returned.
            AppErrorCode theAppError = AppErrorCode.APP_OK;

            DataRow theDataRow = GetJoin_Prefix_DXCC_Location (theFullpath, theCallsign);
            if(theDataRow != null)
            {
                theAppError = AppErrorCode.APP_OK;
                theCountryPrefix = theDataRow["Prefix.DXCCPrefix"].ToString();
                theCountryCode = theDataRow["CountryCode"].ToString().PadLeft(3,'0');
            }
            else
            {
                theAppError = AppErrorCode.APP_Error;
                theCountryPrefix = "";
                theCountryCode = "";
            }


            return theAppError;

        }
 
        //***************************************************************************************************
        // GetCountryInfo
        //***************************************************************************************************
        public static AppErrorCode GetCountryInfo( ref string theCountryPrefix, 
                                                   ref string theCountryCode, 
                                                   ref string theDXCCname, 
                                                   ref string theLocation, 
                                                   ref string theContinent, 
                                                   ref string theCQZone, 
                                                   ref string theITUZone, 
                                                   ref string theIOTA, 
                                                   ref string theLatitude, 
                                                   ref string theLongitude, 
                                                   string theFullpath, 
                                                   string theCallsign )
        {
            // An empty callsign returns APP_Error right away and leaves all outputs untouched.
            AppErrorCode theAppError = AppErrorCode.APP_OK;

            if(theCallsign.Length <=0)
            {
                theAppError = AppErrorCode.APP_Error;
                return theAppError;
            }

            // Portions are tried shortest first, and the method returns on the first one that
            // finds a row. For "WA1ABC/7" the list is [P7, WA1ABC], where P is the prefix found
            // for WA1ABC, so the /7 portion is tried before the base callsign.
            ArrayList thePrefixList = GetCallsignPrefixList(theFullpath,theCallsign);

            for(int i=0; i<thePrefixList.Count; i++)
            {
                string theCallsignPortion = (string) thePrefixList[i];
                DataRow theDataRow = GetJoin_Prefix_DXCC_Location (theFullpath, theCallsignPortion);
                if(theDataRow != null)
                {
                    theAppError = AppErrorCode.APP_OK;
                    // The join requires DXCC.DXCCPrefix to equal Prefix.DXCCPrefix, so this column
                    // holds the same value that GetCountryPrefixAndCode reads from
                    // Prefix.DXCCPrefix.
                    theCountryPrefix = theDataRow["DXCC.DXCCPrefix"].ToString();
                    theCountryCode = theDataRow["CountryCode"].ToString().PadLeft(3,'0');
                    theDXCCname = theDataRow["DXCCName"].ToString();
                    theLocation = theDataRow["Prefix.Location"].ToString();
                    theContinent = theDataRow["Continent"].ToString();
                    theCQZone = theDataRow["CQZone"].ToString();
                    theITUZone = theDataRow["ITUZone"].ToString();
                    theIOTA = theDataRow["IOTA"].ToString();
                    theLatitude = theDataRow["Latitude"].ToString();
                    theLongitude = theDataRow["Longitude"].ToString();
    
                    theAppError = AppErrorCode.APP_OK;
                    return theAppError;
                }
                else
                {
                    // Every failed portion clears all ten outputs, so when no portion matches they
                    // all come back empty along with APP_Error.
                    theAppError = AppErrorCode.APP_Error;

                    theCountryPrefix = "";
                    theCountryCode = "";
                    theDXCCname = "";
                    theLocation = "";
                    theContinent = "";
                    theCQZone = "";
                    theITUZone = "";
                    theIOTA = "";
                    theLatitude = "";
                    theLongitude = "";
                    theAppError = AppErrorCode.APP_Error;
                } 
            }
            return theAppError;
        }

        //***************************************************************************************************
        //**************************************************************************
        public static ArrayList GetCallsignPrefixList(string theFullpath, string theCallsign)
        {
            // Splits the callsign at '/' and returns its portions sorted by length, shortest
            // first, with each single-digit portion replaced by the base prefix plus that digit.
            // An empty callsign gives an empty list, and one without '/' gives a single entry.
            ArrayList thePrefixList = new ArrayList();

            if (theCallsign.Length <= 0) return thePrefixList;

            // Breakup Callsign into its prefix sections. 

            string[] thePortions = theCallsign.Split('/');

            // imax is the last index of the split array; the second loop reuses it, since the list
            // holds exactly one entry per portion.
            int imax = thePortions.GetUpperBound(0);
            string theString = "";
            string theString2 = ""; 
            bool found = false;

            for (int i=0; i<=imax; i++)
            {
               // sort in order of shortest to longest
                theString = thePortions[i];
                found = false;
                if(thePrefixList.Count > 0)
                {
                    // Each portion is inserted before the first longer one, so portions of equal
                    // length keep their input order. "WA1ABC/7/1" grows as [WA1ABC], then [7,
                    // WA1ABC], then [7, 1, WA1ABC].
                    for(int j=0; j<thePrefixList.Count; j++)
                    {
                        theString2 = (string) thePrefixList[j];
                        if(theString2.Length > theString.Length)
                        {
                            thePrefixList.Insert(j,theString);
                            found = true;
                            break;
                        }
                    }
                    if(!found) thePrefixList.Add(theString);
                }
                else
                {
                    thePrefixList.Add(theString);
                }
            }

            // Get callsign prefix for portions without prefix.   e.g. /1 means same prefix as callsign Ex: WA1ABC/7/1

            string theCountryPrefix = "";
            string theCountryCode = "";
            string theCallsignPortion = "";
            string thePortion;

            for (int i=0; i<=imax; i++)
            {
                thePortion = (string) thePrefixList[i];
                if (Regex.IsMatch(thePortion, @"^\d$"))
                {
                    // The last entry is the longest portion and is taken as the base callsign.
                    // With a base prefix P the example becomes [P7, P1, WA1ABC]; if the lookup
                    // fails the prefix is empty and the digit stays unchanged.
                    theCallsignPortion = (string)thePrefixList[(thePrefixList.Count-1)];
                    GetCountryPrefixAndCode(ref theCountryPrefix, ref theCountryCode, theFullpath, theCallsignPortion);
                    thePrefixList[i] = theCountryPrefix + thePortion;
                } 
            }

            return thePrefixList;
        }

        //***************************************************************************************************
        // CalculateCountryInfoFromCallsign
        //***************************************************************************************************
        public static AppErrorCode CalculateCountryInfoFromCallsign(ref DXCC_DatabaseInfo theDXCC_DatabaseInfo, 
                                                                    string theFullpath, 
                                                                    string theCallsign)
        {
            // All ten fields are cleared first, so no data from an earlier lookup survives. An
            // empty callsign then returns APP_Error with every field empty; otherwise the result
            // is whatever GetCountryInfo reports.
            AppErrorCode theAppError = AppErrorCode.APP_Error;

            theDXCC_DatabaseInfo.m_CountryCode = "";
            theDXCC_DatabaseInfo.m_CountryPrefix = "";
            theDXCC_DatabaseInfo.m_DXCCname = "";
            theDXCC_DatabaseInfo.m_Location = "";
            theDXCC_DatabaseInfo.m_Continent = "";
            theDXCC_DatabaseInfo.m_CQZone = "";
            theDXCC_DatabaseInfo.m_ITUZone = "";
            theDXCC_DatabaseInfo.m_IOTA = "";
            theDXCC_DatabaseInfo.m_Latitude = "";
            theDXCC_DatabaseInfo.m_Longitude = "";

            if (theCallsign.Length > 0)
            {
                theAppError = GetCountryInfo(   ref theDXCC_DatabaseInfo.m_CountryPrefix,
                                                ref theDXCC_DatabaseInfo.m_CountryCode,
                                                ref theDXCC_DatabaseInfo.m_DXCCname,
                                                ref theDXCC_DatabaseInfo.m_Location,
                                                ref theDXCC_DatabaseInfo.m_Continent,
                                                ref theDXCC_DatabaseInfo.m_CQZone,
                                                ref theDXCC_DatabaseInfo.m_ITUZone,
                                                ref theDXCC_DatabaseInfo.m_IOTA,
                                                ref theDXCC_DatabaseInfo.m_Latitude,
                                                ref theDXCC_DatabaseInfo.m_Longitude,
                                                theFullpath,
                                                theCallsign);
            }

            return theAppError;
        }
    }
}
