// Stand-in for Microsoft's MSXML DOMDocument (COM), which can't be had here. It loads a file or
// URL through System.Xml and gives back its text.
using System.Xml;

namespace MSXML2
{
    public class DOMDocument
    {
        private XmlDocument m_Document = new XmlDocument();

        public bool async { get; set; }

        public bool load(object theSource)
        {
            m_Document = new XmlDocument();
            m_Document.Load(theSource.ToString());
            return true;
        }

        public string xml { get { return m_Document.OuterXml; } }
    }
}
