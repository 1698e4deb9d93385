// Stand-in for Microsoft Visio and its interop assembly (Microsoft.Office.Interop.Visio), which
// can't be had here. Documents are held in memory. A template file is plain text:
//   Keywords=Angle=-90 Horizontal=0.25      document properties, one "Name=Value" a line
//   Page=Front                              starts a page
//   Call: <:C:>                             each further line is one shape's text
//   {1.5;2;90}Date: <:D:>                   optionally with the shape's position (inches) and angle
// SaveAs writes every page in that form, with each shape's position and angle, so Open reads it
// back; line breaks in a shape's text are written as \n. Selection.Move and Rotate change the
// shapes' position and angle, Copy and Paste go through the application's clipboard, and
// PrintOut writes the pages of its range to standard output. Only the members the program calls
// are here; the Document properties that only the display methods read are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Visio
{
    public enum VisCutCopyPasteCodes { visCopyPasteNormal = 0, visCopyPasteNoTranslate = 1 }
    public enum VisSelectionTypes { visSelTypeAll = 1 }
    public enum VisSelectMode { visSelModeSkipSuper = 256 }
    public enum VisUnitCodes { visInches = 65, visDegrees = 81 }
    public enum VisPrintOutRange { visPrintAll = 0, visPrintFromTo = 2 }

    public class Application
    {
        internal List<Document> m_Documents = new List<Document>();
        internal Shape m_Clipboard;
        internal int m_DrawingCount;

        public Application() { Documents = new Documents(this); }

        public bool Visible { get; set; }
        public Documents Documents { get; private set; }
        /// <summary>
        /// Always this fixed text here, unlike Visio, whose Name gives the application's own name.
        /// </summary>
        public string Name { get { return "Visio stand-in"; } }
        public int Stat { get { return 0; } }
        public string UserName { get { return Environment.UserName; } }
        /// <summary>
        /// A fixed text here, unlike Visio, whose Version gives the version number of the running
        /// application.
        /// </summary>
        public string Version { get { return "stand-in"; } }

        /// <summary>
        /// One window a open document.
        /// </summary>
        public Windows Windows
        {
            get
            {
                List<Window> theWindows = new List<Window>();
                foreach (Document theDocument in m_Documents) theWindows.Add(new Window(theDocument));
                return new Windows(theWindows);
            }
        }

        /// <summary>
        /// Here this only forgets the documents and the clipboard. Visio closes the application,
        /// and the Application object can't be used after that.
        /// </summary>
        public void Quit()
        {
            m_Documents.Clear();
            m_Clipboard = null;
        }
    }

    public class Documents
    {
        private Application m_Application;
        internal Documents(Application theApplication) { m_Application = theApplication; }

        public int Count { get { return m_Application.m_Documents.Count; } }
        public Document this[int theIndex] { get { return m_Application.m_Documents[theIndex - 1]; } }

        /// <summary>
        /// A new untitled document made from the template, or a blank one-page document when the
        /// template name is "".
        /// </summary>
        public Document Add(string theTemplate)
        {
            Document theDocument = new Document(m_Application);
            if (theTemplate == null || theTemplate.Length <= 0) theDocument.Pages.Add();
            else theDocument.Read(theTemplate);
            m_Application.m_DrawingCount++;
            theDocument.Name = "Drawing" + m_Application.m_DrawingCount;
            theDocument.Template = theTemplate;
            m_Application.m_Documents.Add(theDocument);
            return theDocument;
        }

        public Document Open(string theFilename)
        {
            Document theDocument = new Document(m_Application);
            theDocument.Read(theFilename);
            theDocument.SetFile(theFilename);
            m_Application.m_Documents.Add(theDocument);
            return theDocument;
        }
    }

    public class Document
    {
        private static readonly string[] c_Properties = { "Keywords", "Title", "Subject", "Category", "Company", "Description", "Manager", "Creator" };
        internal Application m_Application;
        internal Dictionary<string, double> m_PageCells = new Dictionary<string, double> { { "PageWidth", 8.5 }, { "PageHeight", 11.0 } };

        internal Document(Application theApplication)
        {
            m_Application = theApplication;
            Pages = new Pages(this);
            Name = ""; FullName = ""; Path = ""; Template = "";
            Keywords = ""; Title = ""; Subject = ""; Category = ""; Company = ""; Description = ""; Manager = ""; Creator = "";
            Saved = true;
            TimeCreated = DateTime.Now;
        }

        public Pages Pages { get; private set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Path { get; set; }
        public string Template { get; set; }
        public bool Saved { get; set; }
        public string Keywords { get; set; }
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Category { get; set; }
        public string Company { get; set; }
        public string Description { get; set; }
        public string Manager { get; set; }
        public string Creator { get; set; }
        public DateTime TimeCreated { get; set; }
        public int Index { get { return m_Application.m_Documents.IndexOf(this) + 1; } }

        internal void SetFile(string theFilename)
        {
            FullName = System.IO.Path.GetFullPath(theFilename);
            Name = System.IO.Path.GetFileName(FullName);
            Path = System.IO.Path.GetDirectoryName(FullName) + System.IO.Path.DirectorySeparatorChar;
        }

        internal void Read(string theFilename)
        {
            Page thePage = null;
            foreach (string theLine in File.ReadAllLines(theFilename))
            {
                if (theLine.StartsWith("Page="))
                {
                    thePage = Pages.Add();
                    thePage.Name = theLine.Substring(5);
                }
                else if (thePage != null)
                {
                    if (theLine.Trim().Length > 0) thePage.m_Shapes.Add(Shape.Parse(thePage, theLine));
                }
                else
                {
                    int theEquals = theLine.IndexOf('=');
                    if (theEquals > 0) SetProperty(theLine.Substring(0, theEquals).Trim(), theLine.Substring(theEquals + 1));
                }
            }
        }

        private void SetProperty(string theName, string theValue)
        {
            double theNumber;
            if (m_PageCells.ContainsKey(theName) && double.TryParse(theValue, NumberStyles.Float, CultureInfo.InvariantCulture, out theNumber))
                m_PageCells[theName] = theNumber;
            else if (Array.IndexOf(c_Properties, theName) >= 0)
                GetType().GetProperty(theName).SetValue(this, theValue, null);
        }

        public void SaveAs(string theFilename)
        {
            StringBuilder theText = new StringBuilder();
            foreach (string theName in c_Properties)
                theText.AppendFormat("{0}={1}\r\n", theName, GetType().GetProperty(theName).GetValue(this, null));
            foreach (KeyValuePair<string, double> theCell in m_PageCells)
                theText.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}\r\n", theCell.Key, theCell.Value);
            for (int i = 1; i <= Pages.Count; i++)
            {
                theText.AppendFormat("Page={0}\r\n", Pages[i].Name);
                foreach (Shape theShape in Pages[i].Shapes) theText.Append(theShape.Format()).Append("\r\n");
            }
            File.WriteAllText(theFilename, theText.ToString());
            SetFile(theFilename);
            Saved = true;
        }

        /// <summary>
        /// The "printer": the pages theFromPage to theToPage (-1: the last) to standard output.
        /// </summary>
        public void PrintOut(VisPrintOutRange thePrintRange, int theFromPage, int theToPage, bool theScaleCurrentViewToPaper,
                             string thePrinter, bool thePrintToFile, string theOutputFilename, int theCopies,
                             bool theCollate, bool theColorAsBlack)
        {
            // Only the range, the page numbers and the copy count are used here. Nothing goes to
            // thePrinter or to theOutputFilename, and Collate and the colour and scale settings
            // are ignored, unlike Visio, which prints on the printer or to the file it is given.
            int theFirst = thePrintRange == VisPrintOutRange.visPrintFromTo ? theFromPage : 1;
            int theLast = (thePrintRange == VisPrintOutRange.visPrintFromTo && theToPage > 0) ? theToPage : Pages.Count;
            for (int theCopy = 0; theCopy < Math.Max(1, theCopies); theCopy++)
                for (int i = theFirst; i <= theLast && i <= Pages.Count; i++)
                {
                    Console.WriteLine("=== PRINT {0} page {1}: {2} ===", Name, i, Pages[i].Name);
                    foreach (Shape theShape in Pages[i].Shapes) Console.WriteLine(theShape.Text);
                }
            Console.Out.Flush();
        }

        public void Close()
        {
            m_Application.m_Documents.Remove(this);
        }

        // Properties that only the program's document display methods read.
        public object AlternateNames { get; set; }
        /// <summary>
        /// Each of these properties is null until it is set here, while in Visio each one returns
        /// the document's actual setting.
        /// </summary>
        public object BottomMargin { get; set; }
        public object BuildNumberCreated { get; set; }
        public object BuildNumberEdited { get; set; }
        public object ClassID { get; set; }
        public object Colors { get; set; }
        public object Container { get; set; }
        public object ContainsWorkspaceEx { get; set; }
        public object CustomMenus { get; set; }
        public object CustomMenusFile { get; set; }
        public object CustomToolbars { get; set; }
        public object CustomToolbarsFile { get; set; }
        public object DataRecordsets { get; set; }
        public object DefaultFillStyle { get; set; }
        public object DefaultGuideStyle { get; set; }
        public object DefaultLineStyle { get; set; }
        public object DefaultSavePath { get; set; }
        public object DefaultStyle { get; set; }
        public object DefaultTextStyle { get; set; }
        public object DocumentSheet { get; set; }
        public object DynamicGridEnabled { get; set; }
        public object EmailRoutingData { get; set; }
        public object EventList { get; set; }
        public object Fonts { get; set; }
        public object FooterCenter { get; set; }
        public object FooterLeft { get; set; }
        public object FooterMargin { get; set; }
        public object FooterRight { get; set; }
        public object FullBuildNumberCreated { get; set; }
        public object FullBuildNumberEdited { get; set; }
        public object GestureFormatSheet { get; set; }
        public object GlueEnabled { get; set; }
        public object GlueSettings { get; set; }
        public object HeaderCenter { get; set; }
        public object HeaderFooterColor { get; set; }
        public object HeaderFooterFont { get; set; }
        public object HeaderLeft { get; set; }
        public object HeaderMargin { get; set; }
        public object HeaderRight { get; set; }
        public object HyperlinkBase { get; set; }
        public object ID { get; set; }
        public object InPlace { get; set; }
        public object Language { get; set; }
        public object LeftMargin { get; set; }
        public object MacrosEnabled { get; set; }
        public object MasterShortcuts { get; set; }
        public object Masters { get; set; }
        public object Mode { get; set; }
        public object OLEObjects { get; set; }
        public object ObjectType { get; set; }
        public object PaperSize { get; set; }
        public object PersistsEvents { get; set; }
        public object PreviewPicture { get; set; }
        public object PrintCenteredH { get; set; }
        public object PrintCenteredV { get; set; }
        public object PrintFitOnPages { get; set; }
        public object PrintLandscape { get; set; }
        public object PrintPagesAcross { get; set; }
        public object PrintPagesDown { get; set; }
        public object PrintScale { get; set; }
        public object Printer { get; set; }
        public object ProgID { get; set; }
        public object Protection { get; set; }
        public object ReadOnly { get; set; }
        public object RemovePersonalInformation { get; set; }
        public object RightMargin { get; set; }
        public object SavePreviewMode { get; set; }
        public object SharedWorkspace { get; set; }
        public object SnapEnabled { get; set; }
        public object SnapExtensions { get; set; }
        public object SnapSettings { get; set; }
        public object SolutionXMLElementCount { get; set; }
        public object Stat { get; set; }
        public object Styles { get; set; }
        public object Sync { get; set; }
        public object Time { get; set; }
        public object TimeEdited { get; set; }
        public object TimePrinted { get; set; }
        public object TimeSaved { get; set; }
        public object TopMargin { get; set; }
        public object Type { get; set; }
        public object UndoEnabled { get; set; }
        public object VBProject { get; set; }
        public object VBProjectData { get; set; }
        public object Version { get; set; }
        public object ZoomBehavior { get; set; }
    }

    public class Pages
    {
        private Document m_Document;
        internal List<Page> m_Pages = new List<Page>();
        internal Pages(Document theDocument) { m_Document = theDocument; }

        public int Count { get { return m_Pages.Count; } }
        public Page this[int theIndex] { get { return m_Pages[theIndex - 1]; } }

        public Page Add()
        {
            Page thePage = new Page(m_Document);
            thePage.Name = "Page-" + (m_Pages.Count + 1);
            m_Pages.Add(thePage);
            return thePage;
        }
    }

    public class Page
    {
        internal List<Shape> m_Shapes = new List<Shape>();
        internal Page(Document theDocument) { Document = theDocument; }

        public string Name { get; set; }
        public Document Document { get; private set; }
        public Shapes Shapes { get { return new Shapes(m_Shapes); } }
        public PageSheet PageSheet { get { return new PageSheet(Document.m_PageCells); } }

        public void Delete(int theRemoveBackground)
        {
            Document.Pages.m_Pages.Remove(this);
        }

        public Selection CreateSelection(VisSelectionTypes theSelectionType, VisSelectMode theSelectMode, object theData)
        {
            return new Selection(new List<Shape>(m_Shapes));
        }

        /// <summary>
        /// Pastes the application's clipboard; with visCopyPasteNoTranslate at the copied position.
        /// </summary>
        public void Paste(VisCutCopyPasteCodes theFlags)
        {
            // theFlags is ignored, so the copy always keeps its copied position; Visio pastes into
            // the centre of the window with visCopyPasteNormal.
            Shape theCopy = Document.m_Application.m_Clipboard;
            if (theCopy == null) return;
            m_Shapes.Add(theCopy.Clone(this));
            Document.Saved = false;
        }

        public Shape DrawRectangle(double theX1, double theY1, double theX2, double theY2)
        {
            // Only the rectangle's centre is kept here, and the shape has no width or height,
            // unlike Visio, which draws a shape with these corners.
            Shape theShape = new Shape(this);
            theShape.m_X = (theX1 + theX2) / 2;
            theShape.m_Y = (theY1 + theY2) / 2;
            m_Shapes.Add(theShape);
            return theShape;
        }
    }

    public class Shapes : IEnumerable
    {
        private List<Shape> m_Shapes;
        internal Shapes(List<Shape> theShapes) { m_Shapes = theShapes; }

        public int Count { get { return m_Shapes.Count; } }
        public Shape this[int theIndex] { get { return m_Shapes[theIndex - 1]; } }
        public IEnumerator GetEnumerator() { return new List<Shape>(m_Shapes).GetEnumerator(); }
    }

    public class Shape
    {
        private Page m_Page;
        internal double m_X, m_Y, m_Angle;
        internal Shape(Page thePage) { m_Page = thePage; Text = ""; }

        public string Text { get; set; }
        public double PinX { get { return m_X; } }
        public double PinY { get { return m_Y; } }
        public double Angle { get { return m_Angle; } }

        public void Copy(VisCutCopyPasteCodes theFlags)
        {
            m_Page.Document.m_Application.m_Clipboard = Clone(m_Page);
        }

        /// <summary>
        /// One step forward in the page's stacking order.
        /// </summary>
        public void BringForward()
        {
            int theIndex = m_Page.m_Shapes.IndexOf(this);
            if (theIndex < 0 || theIndex >= m_Page.m_Shapes.Count - 1) return;
            m_Page.m_Shapes[theIndex] = m_Page.m_Shapes[theIndex + 1];
            m_Page.m_Shapes[theIndex + 1] = this;
        }

        internal Shape Clone(Page thePage)
        {
            Shape theShape = new Shape(thePage);
            theShape.Text = Text;
            theShape.m_X = m_X; theShape.m_Y = m_Y; theShape.m_Angle = m_Angle;
            return theShape;
        }

        internal string Format()
        {
            string theText = Text.Replace("\\", "\\\\").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
            return string.Format(CultureInfo.InvariantCulture, "{{{0};{1};{2}}}{3}", m_X, m_Y, m_Angle, theText);
        }

        internal static Shape Parse(Page thePage, string theLine)
        {
            Shape theShape = new Shape(thePage);
            int theEnd = theLine.IndexOf('}');
            if (theLine.StartsWith("{") && theEnd > 0)
            {
                string[] theParts = theLine.Substring(1, theEnd - 1).Split(';');
                if (theParts.Length == 3)
                {
                    theShape.m_X = double.Parse(theParts[0], CultureInfo.InvariantCulture);
                    theShape.m_Y = double.Parse(theParts[1], CultureInfo.InvariantCulture);
                    theShape.m_Angle = double.Parse(theParts[2], CultureInfo.InvariantCulture);
                    theLine = theLine.Substring(theEnd + 1);
                }
            }
            StringBuilder theText = new StringBuilder();
            for (int i = 0; i < theLine.Length; i++)
            {
                if (theLine[i] == '\\' && i + 1 < theLine.Length)
                {
                    i++;
                    theText.Append(theLine[i] == 'n' ? "\r\n" : theLine[i].ToString());
                }
                else theText.Append(theLine[i]);
            }
            theShape.Text = theText.ToString();
            return theShape;
        }
    }

    public class Selection
    {
        private List<Shape> m_Shapes;
        internal Selection(List<Shape> theShapes) { m_Shapes = theShapes; }

        public void Move(double theDX, double theDY, VisUnitCodes theUnits)
        {
            // theUnits is ignored here and the offsets are always taken as inches, unlike Visio,
            // which reads them in the given unit. Moving also leaves Document.Saved as it is,
            // while Visio clears it after any change.
            foreach (Shape theShape in m_Shapes) { theShape.m_X += theDX; theShape.m_Y += theDY; }
        }

        /// <summary>
        /// Turns the selected shapes together about their centre.
        /// </summary>
        public void Rotate(double theAngle, VisUnitCodes theUnits)
        {
            // theUnits is ignored here and theAngle is always taken as degrees, unlike Visio,
            // which reads it in the given unit.
            if (m_Shapes.Count <= 0) return;
            double theCX = 0, theCY = 0;
            foreach (Shape theShape in m_Shapes) { theCX += theShape.m_X; theCY += theShape.m_Y; }
            theCX /= m_Shapes.Count; theCY /= m_Shapes.Count;
            double theRadians = theAngle * Math.PI / 180.0;
            double theCos = Math.Cos(theRadians), theSin = Math.Sin(theRadians);
            foreach (Shape theShape in m_Shapes)
            {
                double theX = theShape.m_X - theCX, theY = theShape.m_Y - theCY;
                theShape.m_X = Math.Round(theCX + theX * theCos - theY * theSin, 6);
                theShape.m_Y = Math.Round(theCY + theX * theSin + theY * theCos, 6);
                theShape.m_Angle = theShape.m_Angle + theAngle;
            }
        }
    }

    public class Windows
    {
        private List<Window> m_Windows;
        internal Windows(List<Window> theWindows) { m_Windows = theWindows; }

        public int Count { get { return m_Windows.Count; } }
        public Window this[short theIndex] { get { return m_Windows[theIndex - 1]; } }
    }

    public class Window
    {
        internal Window(Document theDocument) { Document = theDocument; }

        public Document Document { get; private set; }

        /// <summary>
        /// Brings the window to the front; there is no screen here.
        /// </summary>
        public void Activate() { }
    }

    public class PageSheet
    {
        private Dictionary<string, double> m_Cells;
        internal PageSheet(Dictionary<string, double> theCells) { m_Cells = theCells; }

        public Cells Cells { get { return new Cells(m_Cells); } }
    }

    public class Cells
    {
        private Dictionary<string, double> m_Cells;
        internal Cells(Dictionary<string, double> theCells) { m_Cells = theCells; }

        public Cell this[string theName] { get { return new Cell(m_Cells[theName]); } }
    }

    public class Cell
    {
        internal Cell(double theValue) { ResultIU = theValue; }
        public double ResultIU { get; private set; }
    }
}
