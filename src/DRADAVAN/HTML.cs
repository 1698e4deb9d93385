using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net;
using System.Data.OleDb;

namespace DRADAVAN
{
   /// <summary>
   /// Shared static state: m_URL, m_ProxyServer and m_HtmlString are read and written by every
   /// method here, so each call sees the results of the one before it.
   /// </summary>
   public static class HTML
   {
       //---------------
       // Class Members
       //---------------
       public static string m_URL          = "";
       public static string m_ProxyServer  = "";
       public static string m_HtmlString   = "";

       /// <summary>
       /// Created lazily by HTML_Get and then reused for every later download.
       /// </summary>
       public static WebClient m_WebClient;

       //---------------
       // Class Methods
       //---------------

        // ********************************************************************** 
        /// <summary>
        /// If the URL has no prefix, this method adds one to the URL.
        /// "http://" or "https://" are the only allowable prefixes.
        /// </summary>
        /// <param name="theURL"></param>
        /// <returns></returns>
        public static string AddHttpPrefix(string theURL)
        {
            if (Regex.IsMatch(theURL, @"^http://", RegexOptions.IgnoreCase)) return theURL;
            if (Regex.IsMatch(theURL, @"^https://", RegexOptions.IgnoreCase)) return theURL;
            return @"http://" + theURL;
        } // end of AddHttpPrefix() method

        // ********************************************************************** 
        /// <summary>
        /// Download the HTML from the current URL and return it in the theResultString.
        /// </summary>
        /// <param name="theResultString"></param>
        /// <returns></returns>
        public static AppErrorCode HTML_Get(ref string theResultString)
        {
            string theURL = AddHttpPrefix(m_URL);

            // The URL line is appended before the download is tried, so it is present even when
            // the download fails.
            theResultString = theResultString + String.Format("URL={0}\r\n", theURL);

            // If the WebClient hasn't already been created, then create it
            if (m_WebClient == null) m_WebClient = new WebClient();
            try
            {
                // On failure m_HtmlString keeps its earlier value, so the HTML from the previous
                // successful get, load or save is appended after the error message.
                m_HtmlString = m_WebClient.DownloadString(theURL);
            }
            catch (Exception e)
            {
                theResultString = theResultString + e.Message + "\r\n";
            }

            theResultString = theResultString + m_HtmlString;

            // Always returns APP_OK, even when the download threw. Callers can only spot a failure
            // in the text.
            return AppErrorCode.APP_OK;
        } // end of HTML_Get() method


        // ********************************************************************** 
        /// <summary>
        /// Append the URL and the current HTML text to theResultString.
        /// </summary>
        /// <param name="theResultString"></param>
        /// <returns></returns>
        public static AppErrorCode HTML_Show(ref string theResultString)
        {

            // m_URL is shown as stored, without the prefix that HTML_Get adds.
            theResultString = theResultString + String.Format("URL={0}\r\n", m_URL);
            theResultString = theResultString + m_HtmlString;


            return AppErrorCode.APP_OK;
        } // end of HTML_Show() method


        // ********************************************************************** 
        /// <summary>
        /// Append the URL and the current HTML text to theResultString.
        /// </summary>
        /// <param name="theResultString"></param>
        /// <returns></returns>
        public static AppErrorCode HTML_GetProxy(ref string theResultString)
        {

            // This does the same as HTML_Show; m_ProxyServer is not read here.
            theResultString = theResultString + String.Format("URL={0}\r\n", m_URL);
            theResultString = theResultString + m_HtmlString;


            return AppErrorCode.APP_OK;
        } // end of HTML_GetProxy() method


        // ********************************************************************** 
        /// <summary>
        /// Perform an HTTPS get on the URL provided.  
        /// </summary>
        /// <param name="theResultString"></param>
        /// <param name="theURL"></param>
        /// <returns></returns>
        public static AppErrorCode HTML_GetHttps(
                ref string theResultString,
                string theURL)
        {
            theResultString = theResultString + String.Format("URL={0}\r\n", theURL);

            // Create a request for the URL.
            Uri theUri = new Uri(theURL);
            // new Uri throws on a relative or malformed URL before the try block, so that
            // exception reaches the caller instead of being turned into APP_Error_Exception.
            WebRequest theRequest = WebRequest.Create(theUri);

            // Set the value of the credentials property for the request.
            theRequest.Credentials = CredentialCache.DefaultCredentials;

            WebResponse theResponse = null;
            try
            {
                // Specify the transaction timeout value.
                theRequest.Timeout = 10000;

                // Get the response for the request.
                theResponse = theRequest.GetResponse();
                theResultString = theResultString + String.Format("Content length is {0}\r\n", theResponse.ContentLength);
                theResultString = theResultString + String.Format("Content type is {0}\r\n", theResponse.ContentType);

                // Get the stream associated with the response.
                Stream ReceiveStream = theResponse.GetResponseStream();
                // The body is always decoded as UTF-8, whatever charset the Content-Type header
                // gives.
                StreamReader readStream = new StreamReader(ReceiveStream, Encoding.UTF8);
                theResultString = theResultString + readStream.ReadToEnd();

                theResponse.Close();
                readStream.Close();

            }
            catch (Exception e)
            {
                if (theResponse != null) theResponse.Close();
                theResultString = theResultString + e.Message;
                return AppErrorCode.APP_Error_Exception;
            }

            // The cached m_HtmlString is appended after the downloaded body on success.
            theResultString = theResultString + m_HtmlString;

            return AppErrorCode.APP_OK;
        } // end of HTML_GetHTTPS() method


        // ********************************************************************** 
        /// <summary>
        /// Browse the disk for an HTML file and load it into the HTML text.
        /// </summary>
        /// <param name="theResultString"></param>
        /// <returns></returns>
        public static AppErrorCode HTML_Load(ref string theResultString)
        {
            OpenFileDialog theBrowser = new OpenFileDialog();
            theBrowser.Filter = "HTML File|*.htm;*.html;*.mht";
            DialogResult theDialogResult = theBrowser.ShowDialog();
            AppErrorCode theAppErrorCode;
            if (theDialogResult == DialogResult.OK)
            {
                theAppErrorCode = AppErrorCode.APP_OK;
                string theFilename;
                theFilename = theBrowser.FileName;

                // The text is read with the framework's default encoding detection. The loaded
                // text replaces the shared HTML, so a later HTML_Save writes this content.
                m_HtmlString = File.ReadAllText(theFilename);
                theResultString = theResultString + m_HtmlString;


            }
            else
            {
                // A cancelled dialog leaves m_HtmlString and theResultString unchanged.
                theAppErrorCode = AppErrorCode.APP_Error_NoFilename;
            }

            return theAppErrorCode;
        } // end of HTML_Load() method


        // ********************************************************************** 
        /// <summary>
        /// Save the HTML text to an HTML file.
        /// </summary>
        /// <param name="theResultString"></param>
        /// <returns></returns>
        public static AppErrorCode HTML_Save(ref string theResultString)
        {
            SaveFileDialog theBrowser = new SaveFileDialog();
            theBrowser.Filter = "HTML File|*.htm;*.html;*.mht";
            DialogResult theDialogResult = theBrowser.ShowDialog();
            AppErrorCode theAppErrorCode;
            if (theDialogResult == DialogResult.OK)
            {
                theAppErrorCode = AppErrorCode.APP_OK;
                string theFilename;
                theFilename = theBrowser.FileName;

                // An existing file is overwritten; the shared text is saved even if it is empty.
                File.WriteAllText(theFilename, m_HtmlString);
            }
            else
            {
                theAppErrorCode = AppErrorCode.APP_Error_NoFilename;
            }

            return theAppErrorCode;
        } // end of HTML_Save() method


        // ********************************************************************** 
        /// <summary>
        /// Perform an HTTPS get on the URL provided.
        /// </summary>
        /// <param name="theResult"></param>
        /// <returns></returns>
        private static AppErrorCode HTML_GetHttps(ref string theResult)
        {
            theResult = theResult + String.Format("URL={0}\r\n", m_URL);

            // Create a request for the URL.
            Uri theUri = new Uri(m_URL);
            WebRequest theRequest = WebRequest.Create(theUri);   

            // Set the value of the credentials property for the request.
            theRequest.Credentials = CredentialCache.DefaultCredentials;

			WebResponse theResponse = null;
			try
			{
                // Specify the transaction timeout value.
                theRequest.Timeout = 10000;

			    // Get the response for the request.
			    theResponse = theRequest.GetResponse();
			    theResult = theResult + String.Format("Content length is {0}\r\n", theResponse.ContentLength);
			    theResult = theResult + String.Format("Content type is {0}\r\n", theResponse.ContentType);

                // Get the stream associated with the response.
                Stream ReceiveStream = theResponse.GetResponseStream();
                StreamReader readStream = new StreamReader(ReceiveStream, Encoding.UTF8);
                theResult = theResult + readStream.ReadToEnd();

                theResponse.Close();
                readStream.Close();

            }
            catch (Exception e)
            {
                if (theResponse != null) theResponse.Close();
                theResult = theResult + e.Message;
                return AppErrorCode.APP_Error_Exception;
            }

            theResult = theResult + m_HtmlString;

            return AppErrorCode.APP_OK;
        } // end of HTML_GetHTTPS() method

  } // end of HTML Class
} // end of DRADAVAN namespace
