// Stand-in for Microsoft Word and its interop assembly (Microsoft.Office.Interop.Word), which
// can't be had here. A document made from a template holds the template file's lines as its
// paragraphs. Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Application() { Documents = new Documents(); }

        public bool Visible { get; set; }
        public Documents Documents { get; private set; }
    }

    public class Documents
    {

        /// <summary>
        /// A new document from the template file (the first argument); the others are not read.
        /// </summary>
        public Document Add(ref object theTemplate, ref object theNewTemplate, ref object theDocumentType, ref object theVisible)
        {
            Document theDocument = new Document();
            string theFilename = theTemplate as string;
            if (theFilename != null && theFilename.Length > 0)
                foreach (string theLine in File.ReadAllLines(theFilename)) theDocument.m_Paragraphs.Add(new Paragraph(theLine));
            return theDocument;
        }
    }

    public class Document
    {
        internal List<Paragraph> m_Paragraphs = new List<Paragraph>();

        public Paragraphs Paragraphs { get { return new Paragraphs(m_Paragraphs); } }
        public ListParagraphs ListParagraphs { get { return new ListParagraphs(m_Paragraphs); } }
    }

    public class Paragraphs
    {
        private List<Paragraph> m_Paragraphs;
        internal Paragraphs(List<Paragraph> theParagraphs) { m_Paragraphs = theParagraphs; }

        public int Count { get { return m_Paragraphs.Count; } }
        public Paragraph this[int theIndex] { get { return m_Paragraphs[theIndex - 1]; } }
    }

    /// <summary>
    /// The paragraphs that are list items: here, those that start with "- " or "* ".
    /// </summary>
    public class ListParagraphs
    {
        private List<Paragraph> m_Paragraphs;
        internal ListParagraphs(List<Paragraph> theParagraphs) { m_Paragraphs = theParagraphs; }

        public int Count
        {
            get { return m_Paragraphs.FindAll(p => p.Range.Text.StartsWith("- ") || p.Range.Text.StartsWith("* ")).Count; }
        }
    }

    public class Paragraph
    {
        internal Paragraph(string theText) { Range = new Range(); Range.Text = theText; }
        public Range Range { get; private set; }
    }

    public class Range
    {
        public string Text { get; set; }
    }
}
