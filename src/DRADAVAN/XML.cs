/*
 * Loads, inspects, builds and edits XML documents for QRZ callsign lookups and for an XML config
 * file. Documents come from a file dialog, from a URL (optionally through a proxy, with an MSXML
 * fallback), or are built in code, and they end up in the static m_XML_Document that the display,
 * search and save commands read. QRZ lookups first build a logon URL, keep the returned session
 * key in a static field, and then reuse that key for callsign, DXCC and bio queries. The namespace
 * helpers rewrite or strip the default xmlns so that unprefixed XPath such as descendant::Key can
 * match. The config commands all work on one XmlConfigFile held by each instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using SHDocVw;
using MSXML2;

namespace DRADAVAN
{
	/// <summary>
	/// Mixes static helpers with instance commands. The static fields (document, session key,
	/// proxy) are shared across all instances, while the parameter table belongs to one instance.
	/// Most commands append text to a ref string and report their status through an AppErrorCode.
	/// </summary>
	public class XML
	{
		//---------------------------------------
		// variables
		//---------------------------------------
		#region variables

		private XmlConfigFile		m_ParameterTable;					// table of config parameters

		// query constants
		private const string c_QRZ_UseridParm	    = "username=";		// QRZ.COM XML Request: Userid keyword
		/// <summary>
		/// Like the username keyword above, each of these keywords is written directly in front of
		/// its value, and QRZ_CreateLogonQuery and QRZ_CreateQuery put the ';' separators between
		/// the pairs.
		/// </summary>
		private const string c_QRZ_PasswordParm	    = "password=";		// QRZ.COM XML Request: Password keyword
		private const string c_QRZ_AgentParm	    = "agent=";			// QRZ.COM XML Request: Agent keyword
		private const string c_QRZ_KeyParm			= "s=";				// QRZ.COM XML Request: Session key keyword
		/// <summary>
		/// These query-type keywords are passed to QRZ_CreateQuery as theQueryType, and the
		/// callsign is appended right after the chosen one, so all three query kinds send the same
		/// search key.
		/// </summary>
		private const string c_QRZ_CallsignQuery    = "callsign=";		// QRZ.COM XML Query:   Callsign keyword
		private const string c_QRZ_DXCC_Query		= "dxcc=";			// QRZ.COM XML Query:   DXCC keyword
		private const string c_QRZ_BioQuery			= "bio=";			// QRZ.COM XML Query:   Bio keyword
		
		private const string c_QRZ_Agent			= "q5.0";			// QRZ.COM XML Request: Agent string (QRZ decodes and may be used to collect compatibility info on our program)
		/// <summary>
		/// The logon query sends c_PRIRENIA_Agent as its agent= value, with no encoding.
		/// </summary>
		private const string c_PRIRENIA_Agent			= "PRIRENIA_LOGGER";	// QRZ.COM XML Request: Agent string (QRZ decodes and may be used to collect compatibility info on our program)

		// proxy server constants
		private const string c_RensarelProxyServer	= "http://proxy.example";
		private const int    c_RensarelProxyPort	    = 8080;

		// document variables
		private static string m_URL = "";		// buffer to hold URL when loading XML document
		/// <summary>
		/// Proxy address handed to every XML_Load call in this class; while it is empty, XML_Load
		/// fetches directly instead of through a WebProxy. The m_URL buffer above is read by
		/// XML_Get and TestWebClient, which take no URL argument.
		/// </summary>
		private static string m_ProxyServer = "";// buffer to hold proxy server URL

		// QRZ database query variables
		private static string m_QRZ_SessionKey= "";								// buffer to hold QRZ session key

		// XML.NET variables
		private static XmlDocument		m_QRZ_LogonResponse;					// XML Node which contains logon response info
		/// <summary>
		/// Copy of the last successful callsign response, kept by the string-reporting
		/// QRZ_CallsignQuery. It is created on first use and reloaded from OuterXml each time, so
		/// it never shares nodes with the temporary document.
		/// </summary>
		private static XmlDocument		m_QRZ_CallsignResponse;					// XML Node which contains callsign response info
		/// <summary>
		/// Shared working document: XML_Load, XML_Get, XML_Create and the QRZ methods replace or
		/// reload it, and XML_ShowText, XML_ShowNodes, XML_Search and XML_Save read it. Those
		/// commands therefore act on whatever any instance loaded last.
		/// </summary>
		private static XmlDocument		m_XML_Document;							// Document Root Node
		/// <summary>
		/// Bound to the name table of the document it was made for. XML_Load, XML_Get and
		/// XML_Create make a new one whenever they create m_XML_Document, and XmlnsSetup adds
		/// prefixes to it.
		/// </summary>
		private static XmlNamespaceManager	m_XML_NamespaceManager;					// XmlNamepaceManager
		/// <summary>
		/// Prefix under which XmlnsSetup and XmlnsSetup2 register the default namespace; while it
		/// is empty, they strip the default xmlns from the document instead.
		/// </summary>
		private static string			m_DefaultNamespacePrefix="";			// string to hold nameSpace prefix
		/// <summary>
		/// Holds the control most recently made by TestBrowser; the control itself belongs to the
		/// form it was added to.
		/// </summary>
		private static WebBrowser		m_WebBrowser;							// web browser control added to a form
		#endregion

		//---------------------------------------
		// methods
		//---------------------------------------
		#region methods
		//=========================================================
		// manipulate XML doucment to support we namespacing
		//=========================================================
		public static string XmlnsReplace(string theXML_String, string theDefaultNamespacePrefix)
		{
			// Turns the first default namespace declaration into a prefixed one, so elements that
			// relied on it fall into no namespace and plain XPath names match them. Example with
			// prefix qrz: in <r xmlns="u"> the match is at 3, the head is Substring(0,3+6-1),
			// which is <r xmlns, then :qrz is inserted and the tail ="u"> follows, giving <r
			// xmlns:qrz="u">. Any later xmlns= is left unchanged.
			string	return_value;
			// The length-minus-one arithmetic cuts just before the '=', which is why the search
			// text ends in '=' and not in the quote.
			string	search_string	= "xmlns=";
			int	is_start;

			// no action needed if no prefix to insert
			if(theDefaultNamespacePrefix.Length==0)		return(theXML_String);
			// no action needed if no default namespace in XML
			if((is_start=theXML_String.IndexOf(search_string))<0)	return(theXML_String);

			// build output
			return_value=theXML_String.Substring(0,is_start+search_string.Length-1)
						+":"+theDefaultNamespacePrefix
						+theXML_String.Substring(is_start+search_string.Length-1);

			// return the result
			return(return_value);
		}

		// find the default vaue in th XML string
		public string XmlnsDefaultFind(string theXML_String)
		{
			// Returns the URI inside the first xmlns="..." found, or empty when there is none or
			// the quote never closes. Example: for <r xmlns="abc"> the match is at 3, the
			// closing-quote search starts at 3+7=10 and finds 13, and Substring(10,13-3-7) yields
			// abc. The match has to lie past index 0, which holds whenever the text begins with a
			// tag.
			string	return_value;
			string	search_string	= "xmlns=\"";
			int	is_start,is_end;

			// find start of default string
			if((is_start=theXML_String.IndexOf(search_string))<0)	is_end=is_start;
			else												  	is_end=theXML_String.IndexOf("\"",is_start+search_string.Length);

			// extract the default string
			if(is_start>0 && is_end>0 && is_end>is_start)	return_value=theXML_String.Substring(is_start+search_string.Length,is_end-is_start-search_string.Length);
			else											return_value="";

			// return the result
			return(return_value);
		}

		// remove any default namespace xmlns parameter
		public string XmlnsDefaultRemove(string theXML_String)
		{
			// Deletes every default declaration xmlns="..." by searching the shortened string
			// again until none is left. Prefixed declarations such as xmlns:p= don't match,
			// because a colon follows xmlns. Example: in <r xmlns="abc"><c/></r> the match is at 3
			// and the closing quote at 13, so characters 3 through 13 are removed and <r ><c/></r>
			// remains, space included.
			string	return_value=theXML_String;
			int	is_start, is_end;
			bool	is_found;

			// remove all embedded tag parms from XML document
			do
			{
				// find first xmlns keyword
				if((is_start=return_value.IndexOf("xmlns="))<0)  is_end=is_start;
				else										 is_end=return_value.IndexOf("\"",is_start+"xmlns=\"".Length)+1;

				// remove it from the string
				if(is_start>0 && is_end>0 && is_end>is_start)
				{
					// The cut ends one past the closing quote, so the quote goes too; the next
					// pass searches the new string from its start.
					return_value=return_value.Substring(0,is_start) + return_value.Substring(is_end);
					// Every successful pass shortens the string, so the loop ends once a pass
					// finds nothing to cut.
					is_found=true;
				}
				else is_found=false;
			}while(is_found);

			// return the result
			return(return_value);
		}

		// fix up missing XML namespace tags
		public void XmlnsSetup(ref XmlDocument theXmlDocument, 
							   ref XmlNamespaceManager theXmlNamespaceManager)
		{
			// Reads only the root element's attributes, so declarations on nested elements are not
			// registered. Prefixed declarations go into the manager in a first pass. The second
			// pass handles the default one: it either maps the default URI to
			// m_DefaultNamespacePrefix or reloads the document from its OuterXml with every
			// default xmlns removed.
			XmlNode		document_node=theXmlDocument.DocumentElement;

			// check for attributes, and snag them
			if(document_node.Attributes!=null)
			{
				int	att_count=document_node.Attributes.Count;

				if(att_count>0)
				{
					string	node_name, node_value, param_name;

					//-------------------
					// first load prefixes
					//-------------------
					for(int i=0;i<att_count;i++)
					{
						// Example: the attribute xmlns:abc="urn:x" gives param_name abc and
						// registers abc for urn:x.
						node_name =document_node.Attributes[i].Name;
						node_value=document_node.Attributes[i].Value;
						if(node_name.StartsWith("xmlns:"))
						{
							param_name=node_name.Substring("xmlns:".Length);
							theXmlNamespaceManager.AddNamespace(param_name,node_value);
						}
					}

					//-------------------
					// then default namespace
					//-------------------
					for(int i=0;i<att_count;i++)
					{
						node_name =document_node.Attributes[i].Name;
						node_value=document_node.Attributes[i].Value;
						if(node_name=="xmlns")
						{
							// LoadXml replaces the content of the caller's document object itself,
							// so anyone holding that same object, such as XML_Search with
							// m_XML_Document, sees the stripped version.
							if(m_DefaultNamespacePrefix.Length>0)	theXmlNamespaceManager.AddNamespace(m_DefaultNamespacePrefix,node_value);
							else 									theXmlDocument.LoadXml(XmlnsDefaultRemove(theXmlDocument.OuterXml));
						}
					}
				}
			}
		}
		
		// public XmlnsSetup2 method. Only to be used when XML structure known.
		public void XmlnsSetup2(ref XmlDocument theXmlDocument,
							   ref XmlNamespaceManager theXmlNamespaceManager){

				// Works on the raw OuterXml text and not on the DOM. It first maps or strips the
				// first default declaration, then registers every xmlns:prefix="uri" found in the
				// (possibly stripped) text. It needs m_ParameterTable to be set, because its
				// Filename is loaded with XDocument.Load first.
				string strToSearch, strPrefix, strNamespace, strTrim;
				int foundStart, nextStart, nextSpace, strSpacePos;

				XDocument XDoc = new System.Xml.Linq.XDocument();
				XDoc = XDocument.Load(m_ParameterTable.Filename);

				strToSearch = theXmlDocument.OuterXml;
				foundStart = 0;
				// Only the first xmlns= in the text is examined for the default namespace.
				nextStart = strToSearch.IndexOf("xmlns=", foundStart);

				if (nextStart >= 0){

					strTrim = strToSearch.Substring(nextStart, 30);

					// Skips xmlns= plus the opening quote. Example: with the match at 10 in
					// xmlns="urn:x", nextSpace is 17, the closing quote is found at 22, and
					// Substring(17,5) gives urn:x.
					nextSpace = nextStart + "xmlns=".Length + 1;

					foundStart = strToSearch.IndexOf("\"", nextSpace);
					if (foundStart > 0)
					{
						strNamespace = strToSearch.Substring(nextSpace, foundStart - nextSpace);

						if (m_DefaultNamespacePrefix.Length > 0)
						{
							theXmlNamespaceManager.AddNamespace(m_DefaultNamespacePrefix, strNamespace);
						}
						else
						{
							// strToSearch takes the stripped text as well, so the prefix scan
							// below works on the same text that was reloaded into the document.
							strToSearch = XmlnsDefaultRemove(strToSearch);
							theXmlDocument.LoadXml(strToSearch);
						}
					}
				}
				
				// Restarts at 0 to scan the whole text for prefixed declarations; each pass leaves
				// foundStart one past the closing quote of the declaration it handled.
				foundStart=0;
				do
				{
					nextStart = strToSearch.IndexOf("xmlns:", foundStart);
					if (nextStart < 0)
					{
						break;
					}

					strTrim = strToSearch.Substring(nextStart, 30);

					nextSpace = nextStart + "xmlns:".Length;

					foundStart = nextSpace;
					strTrim = strToSearch.Substring(foundStart, 30);

					strSpacePos = strToSearch.IndexOf("=\"", foundStart);
					// Each break ends the scan once the rest of the text holds no further complete
					// declaration.
					if (strSpacePos < 0)
					{
						break;
					}

					strTrim = strToSearch.Substring(strSpacePos, 30);

					// Example: xmlns:a="urn:y" starting at 30 gives nextSpace 36 and the =" at 37,
					// so the prefix is Substring(36,1), which is a. The value starts at 39 and the
					// closing quote is at 44, so the namespace is Substring(39,5), urn:y, and the
					// next search starts at 45.
					strPrefix = strToSearch.Substring(nextSpace, strSpacePos - nextSpace);

					strSpacePos += "=\"".Length;

					foundStart = strSpacePos;

					foundStart = strToSearch.IndexOf("\"", foundStart);
					if (foundStart < 0)
					{
						break;
					}

					strTrim = strToSearch.Substring(foundStart, 30);
					strNamespace = strToSearch.Substring(strSpacePos, foundStart - strSpacePos);

					// The scan is textual and ignores element boundaries, so declarations on
					// nested elements are registered too.
					theXmlNamespaceManager.AddNamespace(strPrefix, strNamespace);

					// Moving past the closing quote keeps the same declaration from being found
					// again; the do-while condition stays true, and the loop ends through the
					// breaks.
					foundStart += 1;

				} while (foundStart > 0);
		}

		//---------------------------------------
		// XML test routine
		//---------------------------------------
		public AppErrorCode TestRoutine(ref string theResult)
		{
			// Appends a fixed message and returns APP_OK without touching any document, network or
			// config state.
			theResult=theResult+"Application Working AOK";
			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// Microsoft WebClient test
		//---------------------------------------
		public AppErrorCode TestWebClient(ref string theResult)
		{
			WebClient		web_client;
			System.IO.Stream			stream=null;
			System.IO.StreamReader	reader;
			// Reads the shared m_URL and not a parameter, so that field must be set first; an
			// empty URL returns APP_Error_NoURL before any request. A URL written without a scheme
			// is sent as plain http.
			string			url=m_URL;

			// require URL
			if(url.Length<=0)	return(AppErrorCode.APP_Error_NoURL);

			// prepend http header if not present
			if(!url.StartsWith("http://") && !url.StartsWith("https://"))	url="http://"+url;

			// browse to the page.
			try
			{
				web_client=new WebClient();
				// OpenRead downloads synchronously. The whole body is read as text using
				// StreamReader's default encoding detection and appended, followed by CRLF.
				stream=web_client.OpenRead(url);
				reader=new StreamReader(stream);

				string	data=reader.ReadToEnd();
				theResult=theResult+data+"\r\n";

				stream.Close();
				reader.Close();

				// done
				return(AppErrorCode.APP_OK);
			}
			catch(Exception ex)
			{
				// Only the stream is closed here; the exception message is appended and mapped to
				// APP_Error_Exception.
				if(stream!=null)	stream.Close();
				theResult=theResult+ex.Message+"\r\n";
				return(AppErrorCode.APP_Error_Exception);
			}
		}

		//---------------------------------------
		// Microsoft InternetExplorer test
		//---------------------------------------
		public AppErrorCode TestMSIE(ref string theResult, string theURL)
		{
			string document;
			// Creates the browser COM object from the class ID below, shows it and navigates to
			// theURL. Nothing is read back, so the appended document line is fixed text.
			Type explorerType=Type.GetTypeFromCLSID(new Guid("0002DF01-0000-0000-C000-000000000046"));
			InternetExplorer MSIE = (InternetExplorer)Activator.CreateInstance(explorerType);

			// The same boxed zero is passed for flags, target frame and post data, while headers
			// get Type.Missing, which COM interop sends as an omitted optional argument.
			object no_option = 0;
			MSIE.Visible = true;
			object url = theURL;
			object flags = no_option;
			object target_frame = no_option;
			object post_data = no_option;
			object headers = Type.Missing;
			MSIE.Navigate2(ref url, ref flags, ref target_frame, ref post_data, ref headers);

			document="Document is Simulated\r\n"; 
			theResult=theResult+document;

			// The window stays open for one second before Quit closes it, and the calling thread
			// is blocked for that time.
			System.Threading.Thread.Sleep(1000);
			MSIE.Quit();

			theResult=theResult+"Application Working AOK";
			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// Microsoft TEST IE CONTROL
		//---------------------------------------
		public AppErrorCode TestBrowser(ref string theResult, Form theForm, string theURL)
		{
			// Builds a WebBrowser at a fixed position and size, adds it to theForm and navigates.
			// Each call makes a new control; the field keeps only the newest, and earlier controls
			// stay on their forms.
			m_WebBrowser		= new WebBrowser();

			//
			// m_WebBrowser
			//
			m_WebBrowser.Location = new Point(10,164);
			m_WebBrowser.MinimumSize = new Size(20,20);
			m_WebBrowser.Name = "m_WebBrowser";
			m_WebBrowser.Size = new Size(835,136);
			m_WebBrowser.TabIndex = 19;
			m_WebBrowser.Visible = true;

			// add it to the form
			theForm.Controls.Add(m_WebBrowser);
			m_WebBrowser.Show();

			// move to URL
			m_WebBrowser.Navigate(theURL);

			theResult=theResult+m_WebBrowser.DocumentText;

			theResult=theResult+"Application Working AOK";
			return(AppErrorCode.APP_OK);
		}
		//---------------------------------------
		// display XML code
		//---------------------------------------
		public string XML_DisplayOverall(ref XmlDocument theXmlDocument)
		{
			// Returns a header line, the whole document as one unformatted string, and a closing
			// CRLF; the document itself is not changed by this call.
			string	return_value="";
			return_value=return_value+"\r\nOUTER XML\r\n";
			return_value=return_value+theXmlDocument.OuterXml;
			return_value=return_value+"\r\n";

			return(return_value);
		}

		// display node and all sub-nodes
		public string XML_DisplayNode(XmlNode theXmlNode, int theIndentLevel)
		{
			// Produces one line per node, indented one tab per level, in the form
			// name<NodeType>=value, then one line per attribute, then the children through
			// recursion at level+1. Example: an element named call at level 1 gives a tab and
			// call<Element>= with nothing after it, because elements have a null Value. Its text
			// child at level 2 gives two tabs and #text<Text>=abc.
			string	return_value="";		// value to be returned
			string	tabs="";				// set up indent for display
			XmlNode	inode;					// sub-node
			int		att_count;				// number of attributes
			int		k;						// loop counter

			// set up indent value
			for(int i=0;i<theIndentLevel;i++)	tabs=tabs+"\t";

			// header
			return_value=return_value+string.Format("{0}{1}<{2}>={3}\r\n",tabs,theXmlNode.Name,theXmlNode.NodeType,theXmlNode.Value);
			if(theXmlNode.Attributes!=null)
			{
				att_count=theXmlNode.Attributes.Count;
				if(att_count>0)
				{
					for(k=0;k<att_count;k++)
					{
						// Attribute lines keep the node's indent plus four spaces, so they sit
						// between the node line and its children.
						return_value=return_value+string.Format("{0}    {1}={2}<Attribute>\r\n",tabs,theXmlNode.Attributes[k].Name,theXmlNode.Attributes[k].Value);
					}
				}
			}

			// extract sub-nodes, 
			if(theXmlNode.HasChildNodes)
			{
				// Children are walked through NextSibling, so the output follows document order,
				// and the recursion goes as deep as the document nests.
				inode=theXmlNode.FirstChild;
				while(inode!=null)
				{
					// display node or value
					return_value=return_value+XML_DisplayNode(inode,theIndentLevel+1);
					inode=inode.NextSibling;
				}
			}

			// return the value
			return(return_value);
		}

		//=========================================================================
		// search for author name in XML body
		//=========================================================================
		public string XML_DisplayBookstore(XmlNode theXmlNode)
		{
			// Runs descendant::author with no namespace manager, so it only finds an author
			// element in no namespace. The first match in document order is printed through
			// XML_DisplayNode; otherwise Key Not Found is appended.
			string	return_value="";
			string	xpath="descendant::author";

			return_value=return_value+"Bookstore XPATH="+xpath+"\r\n";

			XmlNode xnode=theXmlNode.SelectSingleNode(xpath);
			if(xnode!=null)	return_value=return_value+XML_DisplayNode(xnode,0);
			else			return_value=return_value+"Key Not Found";

			// return the result
			return(return_value);
		}

		//=========================================================================
		// search for session key in XML body
		//=========================================================================
		public string XML_DisplayQRZ(XmlNode theXmlNode)
		{
			// Same lookup as XML_DisplayBookstore, but for the first Key element. A document that
			// still carries a default xmlns on Key needs XmlnsReplace or XmlnsDefaultRemove first,
			// or the unprefixed name won't match.
			string	return_value="";
			string	xpath="descendant::Key";

			return_value=return_value+"QRZ XPATH="+xpath+"\r\n";

			XmlNode xnode=theXmlNode.SelectSingleNode(xpath);
			if(xnode!=null)	return_value=return_value+XML_DisplayNode(xnode,0);
			else			return_value=return_value+"Key Not Found";

			// return the result
			return(return_value);
		}

		//---------------------------------------
		// display XML doucment as formatted text
		//---------------------------------------
		public AppErrorCode XML_ShowText(ref string theResult)
		{
			// check the document
			if(m_XML_Document==null)	return(AppErrorCode.APP_Error_NoDocument);

			// Find Document root Node
			XmlNode	document_node=m_XML_Document.DocumentElement;

			// namespace info
			theResult=theResult+string.Format("Document Namespace={0}\r\n",m_XML_Document.NamespaceURI);
			// The first line gives the document node's namespace URI, which is empty, so only this
			// root-element line shows a declared namespace.
			theResult=theResult+string.Format("Document Node Namespace={0}\r\n",document_node.NamespaceURI);

			// get XML string and format it
			string	info_string=m_XML_Document.OuterXml;
			// Re-indents OuterXml as text instead of walking nodes. An opening tag raises the
			// indent by four and a closing tag lowers it. Each piece, running from the current
			// start to the next opening tag or to the end of a closing tag, becomes one output
			// line.
			string	info2_string="";
			string	temp_string;
			// Starting at -1 gives the first non-empty line three spaces, because the first pass
			// cuts an empty piece but still adds four. Trace for <a><b>x</b></a>: pass 1 cuts
			// nothing and the indent becomes 3. Pass 2 emits <a> with 3 spaces, and the indent
			// becomes 7. Pass 3 finds </ at the same place as <, so it emits <b>x</b> with 7
			// spaces and the indent drops to 3. Pass 4 emits </a> with 3 spaces, and first reaches
			// the length.
			int		indent_level=-1;
			int		first, left_start, right_start, start;
			int		k1, k2;

			// init search for start
			first=info_string.IndexOf("<");
			start=first;
			left_start=first;
			right_start=first;

			// eat left brace until node reached
			while(left_start>=0 && right_start>=0 && first<info_string.Length)
			{
				left_start=info_string.IndexOf("<",first);
				// An opening tag that comes before the next </ starts a new level; when both point
				// at the same </, the else branch closes the level. With no </ left, right_start
				// is set to left_start, so the rest is handled as a closing piece.
				right_start=info_string.IndexOf("</",first);

				// we reached node with no</node> entry
				if(right_start<0)	right_start=left_start;

				// found node
				if(left_start<right_start)
				{
					// extract node
					temp_string=info_string.Substring(start,left_start-start);

					// have indent?
					string	indent="";
					for(k1=0;k1<indent_level;k1++)	indent=indent+" ";

					// add it if populated
					if(temp_string.Length>0)
					{
						info2_string=info2_string+"\r\n"+indent;
						info2_string=info2_string+temp_string;
					}

					// next search
					indent_level=indent_level+4;
					// The next piece starts at this opening tag, and the search resumes one
					// character later so the same < is not found again.
					start=left_start;
					first=start+1;
				}

				// found closing node
				else
				{
					// next search
					first=info_string.IndexOf(">",right_start);

					// extract node
					temp_string=info_string.Substring(start,first-start+1);

					// have indent?
					string	indent="";
					for(k2=0;k2<indent_level;k2++)	indent=indent+" ";

					// add it if populated
					if(temp_string.Length>0)
					{
						info2_string=info2_string+"\r\n"+indent;
						info2_string=info2_string+temp_string;
					}

					// next search
					indent_level=indent_level-4;
					// Moves past the > of the closing tag; the next piece starts there.
					first=first+1;
					start=first;
				}
			}
				
			// The formatted text begins with a CRLF, since every emitted line is preceded by one.
			theResult=theResult+info2_string;
			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// display XML doucment as nodes
		//---------------------------------------
		public AppErrorCode XML_ShowNodes(ref string theResult)
		{
			// check the document
			if(m_XML_Document==null)	return(AppErrorCode.APP_Error_NoDocument);

			// Find Document root Node
			XmlNode	document_node=m_XML_Document.DocumentElement;

			// namespace info
			theResult=theResult+string.Format("Document Namespace={0}\r\n",m_XML_Document.NamespaceURI);
			// Unlike XML_ShowText, this walks the DOM from the root element, so the declaration
			// and any comments outside the root are not listed.
			theResult=theResult+string.Format("Document Node Namespace={0}\r\n",document_node.NamespaceURI);

			// extract all nodes
			theResult=theResult+XML_DisplayNode(document_node,0);
			theResult=theResult+"\r\n";

			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// load a local or wab URL document/resource
		//---------------------------------------
		public AppErrorCode XML_Load(ref string theResult)
		{
			// Asks for an .xml, .xsd or .xsl file starting in Globals.ConfigFileDirectory, loads
			// it into a fresh m_XML_Document with a matching namespace manager, and appends its
			// OuterXml. A cancelled dialog returns APP_Error_NoFilename and leaves the previous
			// document in place.
			AppErrorCode	return_value;
			string			fileName;

			// get the file to open
			OpenFileDialog the_dialog=new OpenFileDialog();
			the_dialog.CheckFileExists=true;
			the_dialog.CheckPathExists=true;
			the_dialog.InitialDirectory=Globals.ConfigFileDirectory;
			// RestoreDirectory puts the process's current directory back when the dialog closes,
			// so relative paths used elsewhere are not changed by the user's browsing.
			the_dialog.RestoreDirectory=true;
			the_dialog.Title="Open File: Schema Config File";
			the_dialog.Filter="XML Files and Schemas|*.xml;*.xsd;*.xsl";
			if(the_dialog.ShowDialog()==DialogResult.OK)
			{
				// get the file name
				fileName=the_dialog.FileName;

				// OK: open the document
				m_XML_Document=new XmlDocument();
				// The old document has already been replaced at this point, so a failed load loses
				// it.
				try
				{
					// load the doc
					m_XML_Document.Load(fileName);

					// create the namespace manager for the document
					m_XML_NamespaceManager=new XmlNamespaceManager(m_XML_Document.NameTable);

					// display result
					theResult=theResult+XML_DisplayOverall(ref m_XML_Document);

					// done
					return_value=AppErrorCode.APP_OK;
				}
				catch
				{
					// close the document
					m_XML_Document=null;
					// Clearing the field makes the display, search and save commands report
					// APP_Error_NoDocument until a load succeeds; the exception details are
					// dropped.
					return_value=AppErrorCode.APP_Error_Exception;
				}
			}
			else
			{
				return_value=AppErrorCode.APP_Error_NoFilename;
			}

			// return the doc
			return(return_value);
		}

		//---------------------------------------
		// save as a command
		//---------------------------------------
		public AppErrorCode XML_Save(ref string theResult)
		{
			// Writes m_XML_Document to a chosen path. With no document it returns
			// APP_Error_NoDocument without showing a dialog; a cancelled dialog returns
			// APP_Error_NoFilename, and a save exception becomes APP_Error_Exception.
			AppErrorCode	return_value;

			//------------
			// save can only be done if we had created something...
			//------------
			if(m_XML_Document==null)
			{
				return_value=AppErrorCode.APP_Error_NoDocument;
			}

			//------------
			// no so get the file to save as
			//------------
			else
			{
				// get the file to save as
				SaveFileDialog the_dialog=new SaveFileDialog();
				the_dialog.RestoreDirectory=true;
				the_dialog.Title="Save File: XML Files";
				the_dialog.Filter="XML Files|*.xml;*.xsd;*.xslt";
				if(the_dialog.ShowDialog()==DialogResult.OK)
				{
					// get the file name
					string	fileName=the_dialog.FileName;

					// save the document
					try
					{
						// save it
						m_XML_Document.Save(fileName);
						// XmlDocument.Save overwrites an existing file at that path.
						return_value=AppErrorCode.APP_OK;
					}
					catch
					{
						return_value=AppErrorCode.APP_Error_Exception;
					}
				}
				else
				{
					return_value=AppErrorCode.APP_Error_NoFilename;
				}
			}

			return(return_value);
		}

		//---------------------------------------
		// load a document from a URL, optionally thru a proxy server
		//---------------------------------------
		public static AppErrorCode XML_Load(ref XmlDocument theXmlDocument, string theURL, string theProxyServerURL)
		{
			// no proxy: grab document directly
			if(theProxyServerURL.Length<=0)
			{
				// An empty proxy string hands the request to the two-argument overload, which
				// fetches directly and has an offline fallback; only a non-empty proxy uses
				// HttpWebRequest here.
				return(XML_Load(ref theXmlDocument, theURL));
			}

			// 
			// have proxy server: use this process
			// 

			//We create a new HttpWebRequest object that enables us to GET an XML document...
			HttpWebRequest myRequest=(HttpWebRequest)WebRequest.Create(theURL);

			//HttpWebResponse passes the WebRequest and tells it to GET the document
			HttpWebResponse myResponse;
			//... but before that happens we pass it the proxy information
			WebProxy myProxy=new WebProxy(theProxyServerURL);

			// The proxy receives the process's default network credentials, so a proxy that asks
			// for authentication sees the logged-on user.
			myProxy.Credentials=CredentialCache.DefaultCredentials;
			myRequest.Proxy	   =myProxy;

			//... then we tell the gentleman (or lady) politely not to stay on line after sending the requested
			// info to us...
			myRequest.KeepAlive=false;

			//... and then we GET...?
			try
			{
				// Only getting the response is guarded: a connection failure, a proxy failure or
				// an HTTP error status becomes APP_Error_Exception. Reading and LoadXml below sit
				// outside the try, so malformed XML raises an exception to the caller.
				myResponse=(HttpWebResponse)myRequest.GetResponse();
			}
			catch
			{
				return (AppErrorCode.APP_Error_Exception);
			}

			//now we read the response from the server in a stream
			System.IO.Stream		receiveStream = myResponse.GetResponseStream();
			// The body is decoded as UTF-8 unless a byte order mark says otherwise, whatever
			// charset the server declares.
			System.IO.StreamReader	readStream    = new System.IO.StreamReader(receiveStream,Encoding.UTF8);

			//And finally we read the whole response
			string readFile=readStream.ReadToEnd();

			// release the response stream
			myResponse.Close();
			// The body is fully read into readFile before the response is closed, so parsing does
			// not depend on the connection.
			readStream.Close();

			// populate the document
			theXmlDocument.LoadXml(readFile);

			// done
			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// load a document from a URL
		//---------------------------------------
		public static AppErrorCode XML_Load(ref XmlDocument theXmlDocument, string theURL)
		{
			// Fetches the URL once with XDocument.Load and once with XmlDocument.Load. Any
			// exception other than a WebException, including malformed XML, returns
			// APP_Error_Exception without trying the fallback.
			XDocument	xdoc=new XDocument();

			// grab the URL using xdoc: allows us to work thru a proxy server
			try
			{
				// grab the URL using xdoc: allows us to work thru a proxy server
				xdoc=XDocument.Load(theURL);

				// now load it using the XMLDocument: this way we don't have to parse the XML directly
				theXmlDocument.Load(theURL);
			
				return(AppErrorCode.APP_OK);
			}

			// the xdoc attempt may fail if no proxy server or offline access required
			catch(System.Net.WebException)
			{
				// Only a WebException leads here: the MSXML DOMDocument loads the same URL, and
				// its xml text is parsed into theXmlDocument.
				try
				{
					// eat doc from offline source
					DOMDocument	document=new DOMDocument();
					// With async=false, load blocks until the document is complete, so the xml
					// property is read only after loading has finished.
					document.async=false;
					document.load(theURL);
					theXmlDocument.LoadXml(document.xml);

					xdoc=XDocument.Parse(document.xml);

					return(AppErrorCode.APP_OK);
				}
				// full exit: XML doc not accessable
				catch(Exception)
				{
					// A failure in either step, including parsing the xml text, ends with
					// APP_Error_Exception.
					return(AppErrorCode.APP_Error_Exception); 
				}
			}
			catch(Exception)
			{
				return(AppErrorCode.APP_Error_Exception); 
			}
		}
		
		//---------------------------------------
		// get command: query web and load doc
		//---------------------------------------
		public AppErrorCode XML_Get(ref string theResult)
		{
			// Loads m_URL through m_ProxyServer into a fresh shared document and namespace
			// manager, then appends the URL and the OuterXml. The display runs whatever code
			// XML_Load returned, and that code is passed back.
			AppErrorCode return_value;

			// check for URL
			if(m_URL.Length<=0)
			{
				return_value=AppErrorCode.APP_Error_NoURL;
			}

			// if URL exists we can go...
			else
			{
				// header info
				theResult=theResult+"URL="+m_URL+"\r\n";

				// query URL, get document
				m_XML_Document=new XmlDocument();
				// The manager is made from the new document's name table before loading; loading
				// into the same document object keeps that name table.
				m_XML_NamespaceManager=new XmlNamespaceManager(m_XML_Document.NameTable);
				return_value=XML_Load(ref m_XML_Document,m_URL,m_ProxyServer);

				// display result
				theResult=theResult+XML_DisplayOverall(ref m_XML_Document);
			}

			return(return_value);
		}

		//---------------------------------------
		// search command: search node tree for key
		//---------------------------------------
		public AppErrorCode XML_Search(ref string theResult)
		{
			// Looks up one key as descendant::key in the shared document with its namespace
			// manager and appends what XML_GetElementText returns: the InnerXml of the first
			// match, an empty string, or an XPath error in angle brackets.
			AppErrorCode	return_value;

			// check the document
			string			search_string="";
			// A missing document is checked before the search key.
			if(m_XML_Document==null)			
			{
				return_value=AppErrorCode.APP_Error_NoDocument;
				return(return_value);
			}
			else if(search_string.Length<=0)
			{
				return_value=AppErrorCode.APP_Error_NoSearchKey_QRZ;
				return(return_value);
			}

			// search for key in string
			theResult=theResult+string.Format("Search Key={0}\r\n",search_string);

			// create temporary string and namespace manager
			XmlDocument	temp_XML_Document=m_XML_Document;
			// temp_XML_Document is the same object as m_XML_Document, not a copy. When XmlnsSetup
			// strips the default xmlns, the shared document is rewritten, and prefixes pile up in
			// m_XML_NamespaceManager across searches.
			XmlnsSetup(ref temp_XML_Document, ref m_XML_NamespaceManager);

			// Find Document root Node
			XmlNode	document_node=temp_XML_Document.DocumentElement;

			// extract value using XmlNode class
			string _value;
			bool use_descendant=true;
			// With use_descendant set, key foo becomes descendant::foo, which finds the first foo
			// at any depth below the root and not only among its direct children.
			if(use_descendant)	_value=XML_GetElementText(ref document_node,"descendant::"+search_string,ref m_XML_NamespaceManager);
			else				_value=XML_GetElementText(ref document_node,search_string,ref m_XML_NamespaceManager);

			theResult=theResult+string.Format("Found Value={0}\r\n",_value);

			return(AppErrorCode.APP_OK);
		}

		//=========================================================================
		// create a document stub
		//=========================================================================
		public static XmlDocument XML_CreateDocument(string theDocumentName="", string theDocumentText="")
		{
			// Create an XML document
			XmlDocument return_value=new XmlDocument();

			// ad xml declaration element
			string version		= "1.0";
			// Returns a new document with an XML declaration and, when a name is given, one root
			// element holding the optional text. For example, ("Config","x") gives the declaration
			// followed by <Config>x</Config>, and no name gives just the declaration. The declared
			// encoding is what Save uses when writing to a file.
			string encoding		= "iso-8859-1";
			// An empty standalone string leaves the standalone attribute out of the declaration.
			string standalone	= "";
			XmlDeclaration xmldecl = return_value.CreateXmlDeclaration(version, encoding, standalone);
			// PrependChild keeps the declaration first, even though the root element is appended
			// after it.
			return_value.PrependChild(xmldecl);

			// add a document leaf
			if(theDocumentName.Length>0)
			{
				// create a data element
				XmlElement	node=return_value.CreateElement(theDocumentName);

				// attach it to the doc
				return_value.AppendChild(node);

				// set the leaf value
				if(theDocumentText.Length>0)	node.InnerText=theDocumentText;
			}

			// return the document
			return(return_value);
		}

		//=========================================================================
		// create XML file command
		//=========================================================================
		public AppErrorCode XML_Create(ref string theResult)
		{
			// Builds a fixed sample document in the shared m_XML_Document. It holds a declaration,
			// four header comments, and a QRZDatabase root with a version attribute. The root
			// contains a Callsign block of sample fields and a Session block with a Key. The
			// root's namespace and the OuterXml are then appended to theResult.
			AppErrorCode	return_value;

			// create an XmlNode that we will use to set elements
			XmlNode		rootNode;
			XmlNode		anode;
			XmlNode		bnode;
			XmlAttribute	attribute_node;

			XmlDeclaration	xmlDeclaration;

			// build log file timestamp
			string	timeStamp;
			// Two timestamps in the current culture's short formats: the current local time for
			// the comment inside the root, and the executable's last write time for the build line
			// in the header.
			DateTime	theTime=DateTime.Now;
			timeStamp=theTime.ToShortDateString()+" "+theTime.ToShortTimeString();

			// build program timestamp
			FileInfo	program_file=new FileInfo(Application.ExecutablePath);
			DateTime	prog_time=program_file.LastWriteTime;
			string	prog_timestamp=prog_time.ToShortDateString()+" "+prog_time.ToShortTimeString();
						
			// NameSpace path
			string	qrz_NS="http://xmldata.qrz.com";

			//-------------
			// First, we do set up a Document that we could later use for
			// appending elements in this case we append elements to a root node
			// called QRZDatabase, later we create a child node  called Callsign
			// to store location information.
			m_XML_Document=new XmlDocument();
			// The new document replaces whatever was loaded before, together with a fresh
			// namespace manager.
			m_XML_NamespaceManager=new XmlNamespaceManager(m_XML_Document.NameTable);

			// ad xml declaration element
			string version		= "1.0";
			string encoding		= "iso-8859-1";
			string standalone	= "";
			xmlDeclaration = m_XML_Document.CreateXmlDeclaration(version, encoding, standalone);
			m_XML_Document.PrependChild(xmlDeclaration);

			// add header comments
			anode=m_XML_Document.CreateComment("XML Generated by: "+Application.ProductName);
			m_XML_Document.AppendChild(anode);

			anode=m_XML_Document.CreateComment("Version: "+Application.ProductVersion);
			m_XML_Document.AppendChild(anode);

			anode=m_XML_Document.CreateComment("Software Build Date: "+prog_timestamp);
			m_XML_Document.AppendChild(anode);

			anode=m_XML_Document.CreateComment("Company Name: "+Application.CompanyName);
			m_XML_Document.AppendChild(anode);

			// Create the root node
			rootNode = m_XML_Document.CreateElement("QRZDatabase",qrz_NS);
			// Every element is created in qrz_NS without a prefix, so serialization declares it
			// once as the default xmlns on the root. Unprefixed XPath won't match these elements
			// until that declaration is rewritten or removed.
			m_XML_Document.AppendChild(rootNode);

			// Create and set the value of attribute
			attribute_node		= (XmlAttribute)m_XML_Document.CreateNode(XmlNodeType.Attribute,"version",null);
			// The version attribute is created with a null namespace, so it stays unqualified even
			// though the root element is namespaced.
			attribute_node.Value= "1.27";
			rootNode.Attributes.Append(attribute_node);

			// Since we are creating files for QRZ lets add comments so that
			// users may know where it came from.
			anode= m_XML_Document.CreateComment("QRZ Database Generated by "+Application.ProductName+" @ "+timeStamp);
			rootNode.AppendChild(anode);

			// This is our second child of QRZDatabase
			anode= m_XML_Document.CreateElement("Callsign",qrz_NS);
			// Callsign and Session are both direct children of the root, placed after the
			// generation comment.
			rootNode.AppendChild(anode);

			// This is our child of Callsign
			// This is the callsigns element with its inner text
			bnode= m_XML_Document.CreateElement("call",qrz_NS);
			// The field values below are fixed sample text and are not taken from any query.
			bnode.InnerText="W1AW";
			anode.AppendChild(bnode);

			// appends the value of indiv. QRZ info fields, but only if we have
			// desired the value of a field.
			bnode=m_XML_Document.CreateElement("dxcc",qrz_NS);
			bnode.InnerText="291";
			anode.AppendChild(bnode);

			bnode=m_XML_Document.CreateElement("name",qrz_NS);
			bnode.InnerText="ARRL HQ OPERATORS CLUB";
			anode.AppendChild(bnode);

			bnode=m_XML_Document.CreateElement("addr1",qrz_NS);
			bnode.InnerText="225 MAIN ST";
			anode.AppendChild(bnode);

			bnode=m_XML_Document.CreateElement("addr2",qrz_NS);
			bnode.InnerText="NEWINGTON";
			anode.AppendChild(bnode);

			bnode=m_XML_Document.CreateElement("state",qrz_NS);
			bnode.InnerText="CT";
			anode.AppendChild(bnode);

			bnode=m_XML_Document.CreateElement("zip",qrz_NS);
			bnode.InnerText="06111";
			anode.AppendChild(bnode);

			bnode=m_XML_Document.CreateElement("country",qrz_NS);
			bnode.InnerText="United States";
			anode.AppendChild(bnode);

			// and this section is where we add data from a qrz login to the XML output file
			// and creates our third child of QrzDatabase

			anode = m_XML_Document.CreateElement("Session",qrz_NS);
			rootNode.AppendChild(anode);

			bnode= m_XML_Document.CreateElement("Key",qrz_NS);
			// Once the default namespace is rewritten or removed, a descendant::Key lookup such as
			// XML_DisplayQRZ finds this element.
			bnode.InnerText="LogonKey";
			anode.AppendChild(bnode);

			// rootNode.NamespaceURI shows the URI passed to CreateElement.
			theResult=theResult+string.Format("Document Namespace={0}\r\n",rootNode.NamespaceURI);
			theResult=theResult+string.Format("OUTER XML=\r\n{0}\r\n",m_XML_Document.OuterXml);

			return_value=AppErrorCode.APP_OK;
			return(return_value);
		}

		//---------------------------------------
		// get a Node's Text Value, using NameSpace argument
		//---------------------------------------
		public string XML_GetElementText(ref XmlNode theXmlNode, string theSearchKey, ref XmlNamespaceManager theNamespaceManager)
		{
			// Evaluates theSearchKey relative to theXmlNode using the given namespace manager and
			// returns the text from XML_GetNodeText. No match gives an empty string, while an
			// invalid XPath or an undeclared prefix returns the exception message wrapped in angle
			// brackets.
			string	return_value;
			XmlNode	search_node;
			// we built test URLs containing errors to ensure it was working
			// it was, from the else branch an exception occurred with a descriptive string as to where
			try
			{
				// locate the node
				search_node=theXmlNode.SelectSingleNode(theSearchKey,theNamespaceManager);
			}

			// node not found
			catch(Exception ex)
			{
				return_value=string.Format("<{0}>",ex.Message);
				return(return_value);
			}

			// node found
			if(search_node!=null)	return_value=XML_GetNodeText(ref search_node);

			// node not found
			else					return_value="";

			return(return_value);
		}

		//---------------------------------------
		// get a Node's Text Value: this adds the safety check for exceptions thrown
		//---------------------------------------
		public static string XML_GetElementText(ref XmlNode theXmlNode, string theSearchKey)
		{
			// Same lookup without a namespace manager, but both failure cases give null instead of
			// text, so the callers in this class wrap the result in NullToEmpty. Prefixed names in
			// the XPath throw here, because no manager is supplied, and come back as null.
			string	return_value;
			XmlNode	search_node;
			// we built test URLs containing errors to ensure it was working
			// it was, from the else branch an exception occurred with a descriptive string as to where
			try
			{
				// locate the node
				search_node=theXmlNode.SelectSingleNode(theSearchKey);
			}

			// node not found
			catch(Exception)
			{
				return_value=null;
				return(return_value);
			}

			// node found
			if(search_node!=null)	return_value=XML_GetNodeText(ref search_node);

			// node not found
			else					return_value=null;

			return(return_value);
		}

		//---------------------------------------
		// get a Node's Text Value
		//---------------------------------------
		public static XmlNode XML_GetElementNode(ref XmlNode theXmlNode, string theSearchKey)
		{
			// Returns the first node matching theSearchKey under theXmlNode, or null when nothing
			// matches or the XPath throws. The node stays part of its document, so editing it
			// changes that document.
			XmlNode	return_value=null;

			// we built test URLs containing errors to ensure it was working
			// it was, from the else branch an exception occurred with a descriptive string as to where
			try
			{
				return_value=theXmlNode.SelectSingleNode(theSearchKey);
			}
			catch(Exception)
			{
				return_value=null;
			}
			return(return_value);
		}

		//---------------------------------------
		// replace element text in an XML document
		//---------------------------------------
		public static void XML_ReplaceElementText(ref XmlDocument theXmlDocument, string theSearchKey, string theNewValue)
		{
			// no action if no search key
			if(theSearchKey==null)			return;
			// A null or empty key leaves the document unchanged.
			if(theSearchKey.Length<=0)		return;

			XmlNode	search_node;

			// Find Document root Node
			XmlNode	document_node=theXmlDocument.DocumentElement;

			// get existing node
			try
			{
				// descendant:: matches the key at any depth below the root, and only the first
				// match in document order is changed; for example, key Key with value abc sets the
				// first Key element's text to abc.
				string xpath=string.Format("descendant::{0}",theSearchKey);
				search_node=document_node.SelectSingleNode(xpath);
			}
			catch
			{
				// An XPath error is treated like a missing node, so an element is created below.
				search_node=null;
			}
				

			// node found: replace its text
			if(search_node!=null)
			{
				// Setting InnerText replaces all child nodes of the match, child elements
				// included, with a single text node.
				search_node.InnerText=theNewValue;
			}

			// node not there: create it
			else
			{
				// A missing key becomes a new element with no namespace, appended as the root's
				// last child; later calls with the same key find and update it instead of adding
				// another.
				search_node=document_node.OwnerDocument.CreateElement(theSearchKey);
				search_node.InnerText=theNewValue;
				document_node.AppendChild(search_node);
			}
		}

		//---------------------------------------
		// get the test contained in an XML node
		//---------------------------------------
		public static string XML_GetNodeText(ref XmlNode theXmlNode)
		{
			// The option is a local fixed to XNTO_Default, so the result is the node's InnerXml:
			// its text plus any markup inside it. The other branches give alternatives. For
			// <Key>ab<!--c-->d</Key>, FirstText gives ab, AllText and InnerText give abd, and
			// InnerXml gives ab<!--c-->d.
			XmlNodeTextOption xnto=XmlNodeTextOption.XNTO_Default;
			string		return_value="";

			switch(xnto)
			{
				case XmlNodeTextOption.XNTO_FirstText:
					if(theXmlNode.HasChildNodes)
					{
						XmlNode child_node=theXmlNode.FirstChild;
						// The do-while assumes a first child exists, which the HasChildNodes check
						// guarantees.
						do
						{
							// extract child text
							if(child_node.NodeType==XmlNodeType.Text)
							{
								return_value=return_value+child_node.Value;
								// The break leaves the do-while, so only the first text child
								// counts and any later text is ignored.
								break;
							}

							// move to next child
							child_node=child_node.NextSibling;
						}while(child_node!=null);
					}
					break;

				case XmlNodeTextOption.XNTO_AllText:
					if(theXmlNode.HasChildNodes)
					{
						// init value
						return_value="";

						// extract values in child nodes
						XmlNode child_node=theXmlNode.FirstChild;
						do
						{
							// extract child text
							if(child_node.NodeType==XmlNodeType.Text)	return_value=return_value+child_node.Value;

							// move to next child
							child_node=child_node.NextSibling;
						}while(child_node!=null);


					}
					break;

				case XmlNodeTextOption.XNTO_InnerText:
					return_value=theXmlNode.InnerText;
					break;

				case XmlNodeTextOption.XNTO_InnerXml:
				case XmlNodeTextOption.XNTO_Default:
					return_value=theXmlNode.InnerXml;
					break;

				case XmlNodeTextOption.XNTO_FirstChildValue:
					// FirstChild.Value is null when the first child is an element, since elements
					// have no Value.
					if(theXmlNode.HasChildNodes)	return_value=theXmlNode.FirstChild.Value;
					break;

				case XmlNodeTextOption.XNTO_FirstChildInnerText:
					if(theXmlNode.HasChildNodes)	return_value=theXmlNode.FirstChild.InnerText;
					break;

				case XmlNodeTextOption.XNTO_FirstChildInnerXml:
					if(theXmlNode.HasChildNodes)	return_value=theXmlNode.FirstChild.InnerXml;
					break;

				// done
				default:
					break;
			}
			return(return_value);
		}

		//---------------------------------------
		// QRZ Queries
		//---------------------------------------
		public static string QRZ_CreateLogonQuery(string theQRZ_Username, string theQRZ_Password)
		{
			// Appends name=value pairs unchanged to the configured QRZ.URL.XML_QUERY base, with no
			// URL encoding. For user u1 and password p1 the tail is
			// username=u1;password=p1;agent=PRIRENIA_LOGGER. Nothing is added before username=, so
			// the base must already end with the separator the query needs.
			string	return_value;

			// get server URL
			string	server=Globals.ConfigFile.GetParameter("URL","QRZ.URL.XML_QUERY",true);

			// build complete query string
			return_value=server+
						 c_QRZ_UseridParm+theQRZ_Username+
						 ";"+c_QRZ_PasswordParm+theQRZ_Password+
						 ";"+c_QRZ_AgentParm+c_PRIRENIA_Agent;

			// return the result
			return(return_value);
		}

		//-------------------------------------------
		// XmlDocument file level document search
		//-------------------------------------------
		public static string XML_GetDescendantValue(ref XmlDocument theXML_Document, string theSearchKey, bool useXMLNS=true)
		{
			// Searches a rewritten copy: with useXMLNS the default xmlns becomes xmlns:qrz, which
			// takes elements such as Key out of the namespace, so descendant::Key matches without
			// a manager. The caller's document is left as it was. Without useXMLNS the caller's
			// document is searched directly. Null comes back when nothing matches.
			string	return_value;

			// add xmlns prefix
			XmlDocument	temp_xmlDocument=new XmlDocument();
			if(useXMLNS)							 temp_xmlDocument.LoadXml(XmlnsReplace(theXML_Document.OuterXml,"qrz"));
			else									 temp_xmlDocument=theXML_Document;

			// Find Document root Node
			XmlNode	document_node=temp_xmlDocument.DocumentElement;

			// searchQRZ Descendant Value
			string xpath=string.Format("descendant::{0}",theSearchKey);
			return_value=XML_GetElementText(ref document_node,xpath);

			// return the search result
			return(return_value);
		}
		public static XmlNode XML_GetDescendantNode(ref XmlDocument theXML_Document, string theSearchKey, bool useXMLNS=true)
		{
			// With useXMLNS the returned node belongs to the temporary copy, so changing it does
			// not affect theXML_Document; without it, the node is part of the caller's document.
			XmlNode	return_value;

			// add xmlns prefix
			XmlDocument	temp_xmlDocument=new XmlDocument();
			if(useXMLNS)							 temp_xmlDocument.LoadXml(XmlnsReplace(theXML_Document.OuterXml,"qrz"));
			else									 temp_xmlDocument=theXML_Document;

			// Find Document root Node
			XmlNode	document_node=temp_xmlDocument.DocumentElement;

			// searchQRZ Descendant Value
			string xpath=string.Format("descendant::{0}",theSearchKey);
			return_value=XML_GetElementNode(ref document_node,xpath);

			// return the search result
			return(return_value);
		}
		/// <summary>
		/// With useXMLNS the caller's reference is switched to the rewritten copy. Afterwards
		/// theXML_Document declares its former default namespace under the qrz prefix, and its
		/// unprefixed elements are in no namespace. Without useXMLNS the change is made in place.
		/// Either way, a missing key is appended to the root by XML_ReplaceElementText.
		/// </summary>
		public static void XML_UpdateDescendantValue(ref XmlDocument theXML_Document, string theSearchKey, string theNewValue, bool useXMLNS=true)
		{
			// add xmlns prefix
			XmlDocument	temp_xmlDocument=new XmlDocument();
			if(useXMLNS)							 temp_xmlDocument.LoadXml(XmlnsReplace(theXML_Document.OuterXml,"qrz"));
			else									 temp_xmlDocument=theXML_Document;

			// update the value
			XML_ReplaceElementText(ref temp_xmlDocument,theSearchKey,theNewValue);

			// return the updated document
			theXML_Document=temp_xmlDocument;
		}
		//=========================================================================
		// get a session key using logon & pass
		//=========================================================================
		public static string QRZ_GetSessionKey(ref string theResult,
			                                   ref XmlDocument theLogonResponse, string theQRZ_Username, string theQRZ_Password)
		{
			// Fetches the logon response into theLogonResponse and returns the InnerXml of its
			// first Key, or empty. A failed load only adds a message to theResult. The rewritten
			// copy is passed to XML_GetDescendantValue, whose own XmlnsReplace finds no xmlns=
			// left and changes nothing.
			string			return_value;
			AppErrorCode 	err;

			// build query string
			string	qrz_query		=QRZ_CreateLogonQuery(theQRZ_Username,theQRZ_Password);

			// grab it
			theLogonResponse=new XmlDocument();
			err=XML_Load(ref theLogonResponse,qrz_query,m_ProxyServer);
			if(err==AppErrorCode.APP_Error_Exception)	theResult=theResult+"Exception Occurred Retrieving QRZ Login Key\r\n";
			XmlDocument	temp_xmlDocument=new XmlDocument();

			// isolate session key
			string	temp=theLogonResponse.OuterXml;
			// A document that received no XML has an empty OuterXml, which skips the parsing and
			// gives an empty key.
			if(temp.Length>0)
			{
				// add xmlns prefix
				temp_xmlDocument.LoadXml(XmlnsReplace(theLogonResponse.OuterXml,"qrz"));

				// define search key
				return_value=NullToEmpty(XML_GetDescendantValue(ref temp_xmlDocument,"Key"));
			}
			else return_value="";

			return(return_value);
		}
		/// <summary>
		/// Logs on, stores the raw response in both m_XML_Document and m_QRZ_LogonResponse, and
		/// sets m_QRZ_SessionKey to the first Key. Any non-OK load clears the cached key and
		/// returns empty. The Message, Error, GMTime, SubExp and Count lines are appended for
		/// display only.
		/// </summary>
		public static string QRZ_GetSessionKey(ref string theResult, string theQRZ_Username, string theQRZ_Password)
		{
			AppErrorCode 	err;

			// build query string
			string	qrz_query		=QRZ_CreateLogonQuery(theQRZ_Username,theQRZ_Password);

			// grab it
			XmlDocument	new_xml_document=new XmlDocument();

			err=XML_Load(ref new_xml_document,qrz_query,m_ProxyServer);
			if(err==AppErrorCode.APP_Error_Exception)	theResult=theResult+"Exception Occurred Retrieving QRZ Login Key\r\n";
			// Clearing the cached key here makes the next query attempt a fresh logon.
			if(err!=AppErrorCode.APP_OK)				return(m_QRZ_SessionKey="");

			if(m_XML_Document==null)	m_XML_Document=new XmlDocument();
			m_XML_Document.LoadXml(new_xml_document.OuterXml);

			if(m_QRZ_LogonResponse==null) m_QRZ_LogonResponse=new XmlDocument();
			// Both documents are reloaded from the response text, so each holds its own tree and
			// shares no nodes with new_xml_document.
			m_QRZ_LogonResponse.LoadXml(new_xml_document.OuterXml);		// save the response

			// results
			new_xml_document.LoadXml(XmlnsReplace(new_xml_document.OuterXml,"qrz"));
			// xnode is taken after the rewrite, so the unprefixed descendant:: lookups below match
			// elements that were in the default namespace.
			XmlNode	xnode=new_xml_document.DocumentElement;

			// session key
			string	return_value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::Key"));
			// The key shown here and the key cached below both come from the first Key element;
			// the second lookup runs XmlnsReplace again, which finds nothing left to change.
			theResult=theResult+string.Format("Logon Key={0}\r\n",return_value);

			// save session key for batch callsign queries
			m_QRZ_SessionKey=NullToEmpty(XML_GetDescendantValue(ref new_xml_document,"Key"));

			// also show these fields for debugging
			string	messageValue=NullToEmpty(XML_GetElementText(ref xnode,"descendant::Message"));
			theResult=theResult+string.Format("Message={0}\r\n",messageValue);

			string	errorValue=NullToEmpty(XML_GetElementText(ref xnode,"descendant::Error"));
			theResult=theResult+string.Format("Error={0}\r\n",errorValue);

			string	gmValue=NullToEmpty(XML_GetElementText(ref xnode,"descendant::GMTime"));
			theResult=theResult+string.Format("GMT={0}\r\n",gmValue);

			string	subexValue=NullToEmpty(XML_GetElementText(ref xnode,"descendant::SubExp"));
			theResult=theResult+string.Format("Subscription Expires={0}\r\n",subexValue);

			string	countValue=NullToEmpty(XML_GetElementText(ref xnode,"descendant::Count"));
			theResult=theResult+string.Format("Query Count={0}\r\n",countValue);

			// The retry loops in QRZ_CallsignQuery assign this result to m_QRZ_SessionKey again,
			// which leaves the value as it is.
			return(m_QRZ_SessionKey);
		}

		//=========================================================================
		// issue callsign query command
		//=========================================================================
		public static AppErrorCode QRZ_CallsignQuery(ref XmlDocument	theLogonResponse,
													 ref XmlDocument	theCallsignResponse,
													 ref XmlDocument	the_DXCC_Response,
													 ref XmlDocument	theBioResponse,
													 string			theCallsign,
													 string			theUserID="",string thePassword="")
		{
			// Checks the callsign, user ID and password in that order, taking empty arguments from
			// the Credentials section of the config, then makes sure a session key exists and runs
			// the callsign, DXCC and bio queries with it. Each query writes a new document into
			// its ref parameter. The first failing load stops the sequence, so later parameters
			// keep what the caller passed in.
			AppErrorCode 	err;

			// get QRZ search key
			string			qrz_search_key=theCallsign;
			if(qrz_search_key.Length<=0)
			{
				err=AppErrorCode.APP_Error_NoSearchKey_QRZ;
				// Only these two outputs are cleared on an empty callsign; the DXCC and bio
				// documents stay as passed in.
				theLogonResponse=null;
				theCallsignResponse=null;
				return(err);
			}

			// user ID
			string			qrz_userID;
			if(theUserID.Length<=0)	qrz_userID=Globals.ConfigFile.GetParameter("Credentials","QRZ.USERID",true);
			else	 				qrz_userID=theUserID;
			if(qrz_userID.Length<=0)
			{
				err=AppErrorCode.APP_Error_NoUserID_QRZ;
				return(err);
			}

			// password
			string			qrz_password;
			if(thePassword.Length<=0)	qrz_password=Globals.ConfigFile.GetParameter("Credentials","QRZ.PASSWORD",true);
			else	 					qrz_password=thePassword;
			if(qrz_password.Length<=0)
			{
				err=AppErrorCode.APP_Error_NoPassword_QRZ;
				return(err);
			}

			// logon info
			string	void_string="";

			// get the session key
			for(int i=0;i<9;i++)
			{
				// The cached key is static and shared by every caller, so a logon happens only
				// while it is empty. Up to nine attempts are made, and the loop breaks as soon as
				// one returns a key. Logon messages go into void_string and are discarded.
				if(m_QRZ_SessionKey.Length<=0)		m_QRZ_SessionKey=QRZ_GetSessionKey(ref void_string,ref theLogonResponse,qrz_userID,qrz_password);
				else						   		break;
			}
			// Nine empty results in a row give APP_Error_NoSessionKey_QRZ.
			if(m_QRZ_SessionKey.Length<=0)
			{
				err=AppErrorCode.APP_Error_NoSessionKey_QRZ;
				return(err);
			}

			//-------------
			// build query string for requested callsign
			//-------------
			string			qrz_query;

			// callsign
			qrz_query=QRZ_CreateQuery(qrz_search_key,c_QRZ_CallsignQuery,m_QRZ_SessionKey);

			// grab it
			theCallsignResponse=new XmlDocument();
			// A failed callsign load returns its code before the DXCC query is built.
			err=XML_Load(ref theCallsignResponse,qrz_query,m_ProxyServer);
			if(err!=AppErrorCode.APP_OK)	return(err);

			// DXCC
			qrz_query=QRZ_CreateQuery(qrz_search_key,c_QRZ_DXCC_Query,m_QRZ_SessionKey);

			// grab it
			the_DXCC_Response=new XmlDocument();
			err=XML_Load(ref the_DXCC_Response,qrz_query,m_ProxyServer);
			if(err!=AppErrorCode.APP_OK)	return(err);

			// Bio
			qrz_query=QRZ_CreateQuery(qrz_search_key,c_QRZ_BioQuery,m_QRZ_SessionKey);

			// grab it
			theBioResponse=new XmlDocument();
			err=XML_Load(ref theBioResponse,qrz_query,m_ProxyServer);

			// When the first two loads succeed, the caller receives the result of the bio load.
			return(err);
		}

		//	//	//	//	//	//	//	//	//	//	//	//	//	//	//	//
		public static string QRZ_CreateQuery(string theCallsign, string theQueryType, string theSessionKey)
		{
			// Joins the configured base URL, s=, the session key and ';', then the query keyword
			// and the callsign, with no encoding. For key k9, callsign X1Y and keyword callsign=,
			// the tail is s=k9;callsign=X1Y.
			string	return_value;

			// URL
			return_value=Globals.ConfigFile.GetParameter("URL","QRZ.URL.XML_QUERY",true);

			// add session kry
			return_value=return_value+c_QRZ_KeyParm+theSessionKey+";";

			// type of query
			return_value=return_value+theQueryType;

			// add the actual callsign
			return_value=return_value+theCallsign;

			// return the string
			return(return_value);
		}

		//---------------------------------------
		// issue callsign query command using forms prompt
		//---------------------------------------
		public static AppErrorCode QRZ_CallsignQuery(ref string theResult, string theCallsign,
                                                             string theUserID="",string thePassword="")
		{
			// Unlike the document-returning overload, this one does not check the callsign, user
			// ID, password or key for being empty. It tries to log on up to nine times, then
			// queries even if the key is still empty. On success it stores the response in
			// m_XML_Document and m_QRZ_CallsignResponse and appends one labelled line per field.
			AppErrorCode 	err;

			// user ID
			string			qrz_userID;
			if(theUserID.Length<=0)	qrz_userID=Globals.ConfigFile.GetParameter("Credentials","QRZ.USERID",true);
			else	 				qrz_userID=theUserID;

			// password
			string			qrz_password;
			if(thePassword.Length<=0)	qrz_password=Globals.ConfigFile.GetParameter("Credentials","QRZ.PASSWORD",true);
			else	 					qrz_password=thePassword;

			// get the session key
			for(int i=0;i<9;i++)
			{
				// Logon output, including the key and status fields, goes into the same theResult
				// as the callsign details that follow.
				if(m_QRZ_SessionKey.Length<=0)		m_QRZ_SessionKey=QRZ_GetSessionKey(ref theResult,qrz_userID,qrz_password);
				else						   		break;
			}

			//-------------
			// build query string for requested callsign
			//-------------
			// callsign
			string	qrz_query				=QRZ_CreateQuery(theCallsign,c_QRZ_CallsignQuery,m_QRZ_SessionKey);

			// grab it
			XmlDocument	new_xml_document=new XmlDocument();
			err=XML_Load(ref new_xml_document,qrz_query,m_ProxyServer);
			// Only the exception code adds a message; any non-OK code returns before the shared
			// documents are touched.
			if(err==AppErrorCode.APP_Error_Exception)	theResult=theResult+"Exception Occurred Retrieving QRZ Callsign Info\r\n";
			if(err!=AppErrorCode.APP_OK)				return(err);

			if(m_XML_Document==null)	m_XML_Document=new XmlDocument();
			m_XML_Document.LoadXml(new_xml_document.OuterXml);

			if(m_QRZ_CallsignResponse==null)	m_QRZ_CallsignResponse=new XmlDocument();
			m_QRZ_CallsignResponse.LoadXml(new_xml_document.OuterXml);	// save the response

			// Rewriting the default xmlns to the qrz prefix lets each descendant:: lookup below
			// match without a namespace manager, while the stored copies above keep the original
			// text.
			new_xml_document.LoadXml(XmlnsReplace(new_xml_document.OuterXml,"qrz"));
			XmlNode	xnode=new_xml_document.DocumentElement;

			// also show these fields for debugging
			theResult=theResult+"CALLSIGN QUERY:\r\n";

			// Each line shows the InnerXml of the first element with that name anywhere in the
			// response, or empty when there is none; a name that occurs in several places yields
			// the first in document order.
			string	value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::Key"));
			theResult=theResult+string.Format("Logon Key={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::Error"));
			theResult=theResult+string.Format("Error={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::call"));
			theResult=theResult+string.Format("Call={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::aliases"));
			theResult=theResult+string.Format("Aliases={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::dxcc"));
			theResult=theResult+string.Format("DXCC={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::fname"));
			theResult=theResult+string.Format("First Name={0}\r\n",value);

			// The name element is labelled Last Name, while fname above is shown as the first
			// name.
			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::name"));
			theResult=theResult+string.Format("Last Name={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::addr1"));
			theResult=theResult+string.Format("Address={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::addr2"));
			theResult=theResult+string.Format("City={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::state"));
			theResult=theResult+string.Format("State={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::zip"));
			theResult=theResult+string.Format("ZIP={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::country"));
			theResult=theResult+string.Format("Country={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::ccode"));
			theResult=theResult+string.Format("Country Code={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::lat"));
			theResult=theResult+string.Format("Latitude={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::lon"));
			theResult=theResult+string.Format("Longitude={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::grid"));
			theResult=theResult+string.Format("Grid={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::county"));
			theResult=theResult+string.Format("County={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::fips"));
			theResult=theResult+string.Format("FIPS={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::land"));
			theResult=theResult+string.Format("Land={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::efdate"));
			theResult=theResult+string.Format("Effective Date={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::expdate"));
			theResult=theResult+string.Format("Expire Date={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::p_call"));
			theResult=theResult+string.Format("P Call={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::class"));
			theResult=theResult+string.Format("Class={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::codes"));
			theResult=theResult+string.Format("Codes={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::qslmgr"));
			theResult=theResult+string.Format("QSL MGR={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::email"));
			theResult=theResult+string.Format("EMAIL={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::url"));
			theResult=theResult+string.Format("URL={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::u_views"));
			theResult=theResult+string.Format("Views={0}\r\n",value);

			// Because XML_GetNodeText returns InnerXml, any markup inside bio is appended
			// unchanged.
			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::bio"));
			theResult=theResult+string.Format("BIO={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::image"));
			theResult=theResult+string.Format("Image={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::serial"));
			theResult=theResult+string.Format("Serial={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::moddate"));
			theResult=theResult+string.Format("Mod Date={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::MSA"));
			theResult=theResult+string.Format("MSA={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::AreaCode"));
			theResult=theResult+string.Format("Tel Area Code={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::TimeZone"));
			theResult=theResult+string.Format("Time Zone={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::GMTOffset"));
			theResult=theResult+string.Format("GMT Offset={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::DST"));
			theResult=theResult+string.Format("DST={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::eqsl"));
			theResult=theResult+string.Format("eQSL?={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::mqsl"));
			theResult=theResult+string.Format("Paper QSL?={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::lotw"));
			theResult=theResult+string.Format("LoTW?={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::cqzone"));
			theResult=theResult+string.Format("CQ Zone={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::ituzone"));
			theResult=theResult+string.Format("ITU Zone={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::iota"));
			theResult=theResult+string.Format("IOTA={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::geoloc"));
			theResult=theResult+string.Format("Source of Data={0}\r\n",value);

			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::born"));
			theResult=theResult+string.Format("Born={0}\r\n",value);

			// Every lookup yields text or an empty string, so the method ends with APP_OK whatever
			// the response contained.
			value=NullToEmpty(XML_GetElementText(ref xnode,"descendant::user"));
			theResult=theResult+string.Format("QRZ Manager={0}\r\n",value);

			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// config file: create command
		//---------------------------------------
		public AppErrorCode Parameters_CreateTable(ref string theResult)
		{
			// header info
			string	fname;

			// get the file to update
			SaveFileDialog the_dialog=new SaveFileDialog();
			// Creates a new XmlConfigFile in m_ParameterTable for the chosen path, or through the
			// parameterless Create when the dialog is cancelled. Any table already open is
			// replaced, and APP_OK is returned in both cases.
			the_dialog.RestoreDirectory=true;
			the_dialog.Title="Save File: XML Config File";
			the_dialog.Filter="XML Files | *.xml";
			if(the_dialog.ShowDialog()==DialogResult.OK)
			{
				// get the file name
				fname=the_dialog.FileName;

				// create a parameter table
				m_ParameterTable=new XmlConfigFile();
				m_ParameterTable.Create(fname);
			}
			else
			{
				// create default parameter table
				m_ParameterTable=new XmlConfigFile();
				m_ParameterTable.Create();
			}

			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// config file: get command
		//---------------------------------------
		public AppErrorCode Parameters_Get(ref string theResult)
		{
			// header info
			string	the_section	= "";
			// When no table is open, the user picks a file, which is loaded and kept in
			// m_ParameterTable for later calls; cancelling returns APP_Error_NoDocument.
			string	the_key		= "";
			string	value		= "";

			// get the file to update
			if(m_ParameterTable==null)
			{
				string	fname;

				// get the file to update
				OpenFileDialog the_dialog=new OpenFileDialog();
				the_dialog.CheckFileExists=true;
				the_dialog.CheckPathExists=true;
				the_dialog.InitialDirectory=Globals.ConfigFileDirectory;
				the_dialog.RestoreDirectory=true;
				the_dialog.Title="Open File: XML Config File";
				the_dialog.Filter="XML Files | *.xml";
				if(the_dialog.ShowDialog()==DialogResult.OK)
				{
					// get the file name
					fname=the_dialog.FileName;

					// open & load the config file
					m_ParameterTable=new XmlConfigFile(fname);
					m_ParameterTable.Load();
				}
				else return(AppErrorCode.APP_Error_NoDocument);
			}

			// find the value
			theResult=theResult+string.Format("Section={0}, Parameter={1}\r\n",the_section,the_key);
			value=m_ParameterTable.GetParameter(the_section,the_key);
			theResult=theResult+string.Format("Value={0}\r\n",value);

			// Done
			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// config file: set command
		//---------------------------------------
		public AppErrorCode Parameters_Set(ref string theResult)
		{
			// header info
			string	the_section	= "";
			// When no table is open, a save dialog picks the file, which is loaded and kept in
			// m_ParameterTable before the value is set; cancelling returns APP_Error_NoDocument.
			// SetParameter changes the table, and Parameters_SaveTable is what calls Save.
			string	the_key		= "";
			string	the_value	= "";

			// get the file to update
			if(m_ParameterTable==null)
			{
				string	fname;

				// get the file to update
				SaveFileDialog the_dialog=new SaveFileDialog();
				the_dialog.RestoreDirectory=true;
				the_dialog.Title="Save File: XML Config File";
				the_dialog.Filter="XML Files | *.xml";
				if(the_dialog.ShowDialog()==DialogResult.OK)
				{
					// get the file name
					fname=the_dialog.FileName;

					// open & load the config file
					m_ParameterTable=new XmlConfigFile(fname);
					m_ParameterTable.Load();
				}
				else return(AppErrorCode.APP_Error_NoDocument);
			}

			// set the value
			theResult=theResult+string.Format("Section={0}, Parameter={1}, Value={2}\r\n",the_section,the_key,the_value);
			m_ParameterTable.SetParameter(the_section,the_key,the_value);

			// Done
			return(AppErrorCode.APP_OK);
		}

		//=========================================================================
		// config file: load-file command
		//=========================================================================
		public AppErrorCode Parameters_LoadTable(ref string theResult)
		{
			// save only if we have a record set
			if(m_ParameterTable==null)
			{
				// Prompts only when no table exists; a table that is already open is loaded again
				// from its own Filename. A cancelled dialog leaves the field null, which the check
				// below turns into APP_Error_NoDocument.
				string	fname;

				// get the file to update
				OpenFileDialog the_dialog=new OpenFileDialog();
				the_dialog.CheckFileExists=true;
				the_dialog.CheckPathExists=true;
				the_dialog.RestoreDirectory=true;
				the_dialog.Title="Open File: XML Config File";
				the_dialog.Filter="XML Files | *.xml";
				if(the_dialog.ShowDialog()==DialogResult.OK)
				{
					// get the file name
					fname=the_dialog.FileName;

					// no: get one...
					m_ParameterTable=new XmlConfigFile();
					// Only the file name is set here; the reading happens in the shared Load call
					// below.
					m_ParameterTable.Filename=fname;
				}
			}

			// no table selected
			if(m_ParameterTable==null)	return(AppErrorCode.APP_Error_NoDocument);

			// load the tab;e
			m_ParameterTable.Load();

			// done
			return(AppErrorCode.APP_OK);
		}

		//---------------------------------------
		// config file: save-file command
		//---------------------------------------
		public AppErrorCode Parameters_SaveTable(ref string theResult)
		{
			// save only if we have a record set
			if(m_ParameterTable!=null)
			{
				// Saves to the table's own file with no dialog, so the path comes from how the
				// table was created or loaded.
				m_ParameterTable.Save();
				return(AppErrorCode.APP_OK);
			}

			// must not have config file open
			else return(AppErrorCode.APP_Error_NoDocument);
		}

		//	//	//	//	//	//	//	//	//	//	//	//	//	//
		public AppErrorCode Parameters_GetSections(ref string theResult)
		{
			// Needs an open table. theResult is overwritten, not appended, and entries are printed
			// from index 0 up to the first null, so the array must hold a null entry after the
			// last section.
			string[]	sections		= m_ParameterTable.GetSections();
			int		k				= 0;
			string	section_string;

			// print header info
			theResult="Section List:\r\n";

			// step thru the list of sections
			do
			{
				// The break on null is what ends the loop; the while condition is only reached
				// with a non-null entry.
				if((section_string=sections[k])==null)	break;
				theResult=theResult+string.Format("Section[{0}]={1}\r\n",k,section_string);
				k++;
			}while(section_string!=null);

			// done
			return(AppErrorCode.APP_OK);
		}

		//	//	//	//	//	//	//	//	//	//	//	//	//	//
		public AppErrorCode Parameters_GetKeys(ref string theResult)
		{
			// Lists the keys of the section named by section_string and overwrites theResult; like
			// Parameters_GetSections, it stops at the first null entry and needs an open table.
			string	section_string="";
			int		k=0;
			string	key_string;

			// print header info
			theResult=string.Format("Key List for Section={0}:\r\n",section_string);

			// step thru the list of sections
			string[]	keys=m_ParameterTable.GetKeys(section_string);
			k=0;
			do
			{
				if((key_string=keys[k])==null)	break;
				theResult=theResult+string.Format("Key[{0}]={1}\r\n",k,key_string);
				k++;
			}while(key_string!=null);

			// done
			return(AppErrorCode.APP_OK);
		}

		//	//	//	//	//	//	//	//	//	//	//	//	//	//
		public AppErrorCode Parameters_ListConfig(ref string theResult)
		{
			// step thru the list of parameters
			if(m_ParameterTable!=null)
			{
				// get first parameter
				if(m_ParameterTable.GetFirstParameter())
				{
					// GetFirstParameter and GetNextParameter move a cursor inside
					// m_ParameterTable, and the GetCurrent methods read the entry under it, so the
					// calls must come in this order. With no table, or no first entry, nothing is
					// appended.
					do
					{
						// display results
						string	the_section	= m_ParameterTable.GetCurrentSection();
						string	the_key		= m_ParameterTable.GetCurrentKey();
						// The checks run section first: an empty section reports an empty file, an
						// empty key an empty section, an empty value a missing value, and only a
						// complete entry prints all three parts.
						string	the_value	= m_ParameterTable.GetCurrentValue();

						// display the parameters
						if(the_section.          Length<=0)	theResult=theResult+string.Format("Config File Empty\r\n");
						else if(the_key.         Length<=0)	theResult=theResult+string.Format("Section Empty\r\n");
						else if(the_value.       Length<=0)	theResult=theResult+string.Format("Value Not Available\r\n");
						else	 							theResult=theResult+string.Format("Section={0}, Key={1}, Value={2}\r\n",the_section,the_key,the_value);
					}while(m_ParameterTable.GetNextParameter());
				}
			}

			// done
			return(AppErrorCode.APP_OK);
		}

		//	//	//	//	//	//	//	//	//	//	//	//	//	//
		public static string NullToEmpty(string theString)
		{
			// Maps null to an empty string and returns every other string unchanged, so results of
			// the null-returning lookups can be formatted and measured with Length.
			string	return_value;
			if(theString==null) return_value="";
			else				return_value=theString;
			return(return_value);
		}
		#endregion
	}
}
