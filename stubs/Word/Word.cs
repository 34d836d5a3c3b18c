// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word). Word cannot run
// here, so this reads the .docx file itself and holds only the members that TestFYP calls.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public enum WdOutlineLevel
    {
        wdOutlineLevel1 = 1,
        wdOutlineLevelBodyText = 10
    }

    public enum WdStatistic
    {
        wdStatisticWords = 0
    }

    public class Application
    {
        private Documents _documents;
        private Selection _selection;

        public Application()
        {
            _documents = new Documents(this);
        }

        public Documents Documents
        {
            get { return _documents; }
        }

        public Selection Selection
        {
            get { return _selection; }
            internal set { _selection = value; }
        }

        /// <summary>
        /// There is no Word process to end.
        /// </summary>
        public void Quit(ref object unused1, ref object unused2, ref object unused3)
        {
        }
    }

    public class Documents
    {
        private static readonly XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reads FileName as a .docx. A paragraph is level 1 when its own outline level, or its
        /// style's in styles.xml, is 0, as Heading 1's is; the other arguments are not used.
        /// </summary>
        public Document Open(ref object FileName, ref object unused1, ref object unused2, ref object unused3,
            ref object unused4, ref object unused5, ref object unused6, ref object unused7, ref object unused8,
            ref object unused9, ref object unused10, ref object unused11, ref object unused12,
            ref object unused13, ref object unused14, ref object unused15)
        {
            Document doc = new Document(app);
            using (ZipArchive zip = new ZipArchive(File.OpenRead((string)FileName)))
            {
                XDocument body = Load(zip, "word/document.xml");
                XDocument styles = Load(zip, "word/styles.xml");

                foreach (XElement p in body.Descendants(w + "p"))
                {
                    XElement pPr = p.Element(w + "pPr");
                    string styleId = (string)pPr?.Element(w + "pStyle")?.Attribute(w + "val");
                    XElement style = styles?.Root.Elements(w + "style")
                        .FirstOrDefault(s => styleId != null && (string)s.Attribute(w + "styleId") == styleId);
                    // Only an outline level of 0 becomes level 1 and every other level turns into
                    // body text, and a level set only on a basedOn parent style is not followed;
                    // Word reports levels 1 to 9 and inherits them.
                    string level = (string)pPr?.Element(w + "outlineLvl")?.Attribute(w + "val")
                        ?? (string)style?.Element(w + "pPr")?.Element(w + "outlineLvl")?.Attribute(w + "val");

                    // Only w:t text is joined, so tabs and breaks, which Word's Range.Text shows
                    // as characters, add nothing here.
                    doc.Add(string.Concat(p.Descendants(w + "t").Select(t => t.Value)) + "\r",
                        level == "0" ? WdOutlineLevel.wdOutlineLevel1 : WdOutlineLevel.wdOutlineLevelBodyText);
                }
            }
            return doc;
        }

        private static XDocument Load(ZipArchive zip, string name)
        {
            ZipArchiveEntry entry = zip.GetEntry(name);
            if (entry == null) return null;
            using (Stream stream = entry.Open())
            {
                return XDocument.Load(stream);
            }
        }
    }

    /// <summary>
    /// The document's text is its paragraphs one after another, each ending in '\r' as in Word.
    /// </summary>
    public class Document
    {
        private Application app;
        private StringBuilder text = new StringBuilder();
        private List<Paragraph> paragraphs = new List<Paragraph>();

        internal Document(Application app)
        {
            this.app = app;
        }

        internal string Text(int start, int end)
        {
            return text.ToString(start, end - start);
        }

        internal void Add(string paragraphText, WdOutlineLevel level)
        {
            paragraphs.Add(new Paragraph(new Range(this, text.Length, text.Length + paragraphText.Length), level));
            text.Append(paragraphText);
        }

        /// <summary>
        /// There is no window to bring forward.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// The whole document becomes the application's Selection.
        /// </summary>
        public void Select()
        {
            app.Selection = new Selection(paragraphs);
        }

        public Range Range(ref object Start, ref object End)
        {
            // A missing argument throws here, where Word takes it as the document's start or end.
            return new Range(this, (int)Start, (int)End);
        }

        /// <summary>
        /// Nothing is closed here, whereas Word closes the document.
        /// </summary>
        public void Close(ref object unused1, ref object unused2, ref object unused3)
        {
        }
    }

    public class Selection
    {
        private IEnumerable<Paragraph> _paragraphs;

        internal Selection(IEnumerable<Paragraph> paragraphs)
        {
            _paragraphs = paragraphs;
        }

        public IEnumerable<Paragraph> Paragraphs
        {
            get { return _paragraphs; }
        }
    }

    public class Paragraph
    {
        private Range _range;
        private WdOutlineLevel _outlineLevel;

        internal Paragraph(Range range, WdOutlineLevel outlineLevel)
        {
            _range = range;
            _outlineLevel = outlineLevel;
        }

        public Range Range
        {
            get { return _range; }
        }

        public WdOutlineLevel OutlineLevel
        {
            get { return _outlineLevel; }
        }
    }

    public class Range
    {
        private Document doc;
        private int _start;
        private int _end;

        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            _start = start;
            _end = end;
        }

        public int Start
        {
            get { return _start; }
        }

        public int End
        {
            get { return _end; }
        }

        public string Text
        {
            get { return doc.Text(Start, End); }
        }

        /// <summary>
        /// Only words are asked for: the runs of characters between white space.
        /// </summary>
        public int ComputeStatistics(WdStatistic Statistic)
        {
            // Statistic is not read, so every value gives the word count, unlike Word.
            return Regex.Matches(Text, @"\S+").Count;
        }
    }
}
