// Stand-in for Microsoft Word (Microsoft.Office.Interop.Word): only the members the project calls,
// as plain classes. A document is the text of its paragraphs; SaveAs writes that text to the file
// (HTML for wdFormatFilteredHTML), Documents.Open reads a file back into paragraphs. Made visible,
// Word shows one small window with the active document's text, which the user may edit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatFilteredHTML = 10, wdFormatXMLDocument = 12 }
    public enum WdNewDocumentType { wdNewBlankDocument = 0 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }
    public enum WdDefaultTableBehavior { wdWord8TableBehavior = 0, wdWord9TableBehavior = 1 }
    public enum WdAutoFitBehavior { wdAutoFitFixed = 0 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1 }
    public enum WdColorIndex { wdAuto = 0, wdDarkRed = 13 }
    public enum WdStyleType { wdStyleTypeParagraph = 1 }
    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekCurrentPageHeader = 9 }

    public delegate void ApplicationEvents4_QuitEventHandler();

    public interface ApplicationEvents4_Event
    {
        event ApplicationEvents4_QuitEventHandler Quit;
    }

    public class _Application : ApplicationEvents4_Event
    {
        private readonly Documents _documents;
        private readonly Microsoft.Office.Core.CommandBars _commandBars = new Microsoft.Office.Core.CommandBars();
        private ApplicationEvents4_QuitEventHandler _quit;

        public _Application()
        {
            _documents = new Documents(this);
        }

        event ApplicationEvents4_QuitEventHandler ApplicationEvents4_Event.Quit
        {
            add { _quit += value; }
            remove { _quit -= value; }
        }

        internal void RaiseQuit()
        {
            if (_quit != null) _quit();
        }

        public Microsoft.Office.Core.CommandBars CommandBars { get { return _commandBars; } }

        /// <summary>
        /// Selection.Range is the whole paragraph holding the caret, unlike Word, where it covers
        /// exactly the selected text; with no document it is null.
        /// </summary>
        public Selection Selection { get { return ActiveDocument == null ? null : new Selection(ActiveDocument); } }
        private readonly Window _activeWindow = new Window();

        public Application Application { get { return (Application)this; } }
        public Documents Documents { get { return _documents; } }
        public Document ActiveDocument { get { return _documents.Active; } }
        public Window ActiveWindow { get { return _activeWindow; } }
        private WordWindow _window;

        /// <summary>
        /// Setting false does nothing in this stub, unlike Word, which hides its window; true opens
        /// the single WordWindow.
        /// </summary>
        public bool Visible
        {
            get { return _window != null && _window.Visible; }
            set
            {
                if (!value || Visible) return;
                _window = new WordWindow((Application)this);
                _window.Show();
            }
        }

        /// <summary>
        /// The arguments are ignored: documents are dropped unsaved, the window stays open and no
        /// Quit event is raised, unlike Word, which exits and raises Quit.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            _documents.Clear();
        }
    }

    public class Application : _Application
    {
    }

    public class ApplicationClass : Application
    {
    }

    public class Window
    {
        private readonly Pane _activePane = new Pane();
        public Pane ActivePane { get { return _activePane; } }
    }

    public class Pane
    {
        private readonly View _view = new View();
        public View View { get { return _view; } }
    }

    public class View
    {
        public WdSeekView SeekView { get; set; }
    }

    public class Documents : IEnumerable
    {
        private readonly List<Document> _list = new List<Document>();
        private readonly _Application _application;

        internal Documents(_Application application)
        {
            _application = application;
        }

        internal _Application Application { get { return _application; } }

        public int Count { get { return _list.Count; } }
        internal Document Active { get { return _list.Count == 0 ? null : _list[_list.Count - 1]; } }

        /// <summary>
        /// Template and the other arguments are ignored, unlike Word, which builds the document
        /// from Template; it starts with one empty paragraph.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return Add(new Document(this, null));
        }

        public Document Add(ref object Template, ref object NewTemplate, object DocumentType, object Visible)
        {
            return Add(new Document(this, null));
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Document document = new Document(this, (string)FileName);
            document.Load((string)FileName);
            return Add(document);
        }

        private Document Add(Document document)
        {
            _list.Add(document);
            return document;
        }

        internal void Activate(Document document)
        {
            _list.Remove(document);
            _list.Add(document);
        }

        internal void Remove(Document document)
        {
            _list.Remove(document);
        }

        internal void Clear()
        {
            _list.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    public class Document
    {
        private readonly Documents _owner;
        private readonly Paragraphs _paragraphs = new Paragraphs();
        private readonly Tables _tables = new Tables();
        private readonly ListTemplates _listTemplates = new ListTemplates();
        private readonly Sections _sections = new Sections();
        private readonly Hyperlinks _hyperlinks = new Hyperlinks();
        private readonly Styles _styles = new Styles();

        internal Document(Documents owner, string fullName)
        {
            _owner = owner;
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public Paragraphs Paragraphs { get { return _paragraphs; } }
        public Tables Tables { get { return _tables; } }
        public ListTemplates ListTemplates { get { return _listTemplates; } }
        public Sections Sections { get { return _sections; } }
        public Hyperlinks Hyperlinks { get { return _hyperlinks; } }
        public Styles Styles { get { return _styles; } }
        public Application Application { get { return (Application)_owner.Application; } }

        /// <summary>
        /// The paragraph with the caret (index)
        /// </summary>
        internal int SelectedParagraph { get; set; }

        public void Activate()
        {
            _owner.Activate(this);
        }

        /// <summary>
        /// Текст документа: колонтитул и абзацы, по строке на абзац
        /// </summary>
        public string Text
        {
            get
            {
                List<string> lines = new List<string>();
                string header = _sections.Header.Range.Text;
                if (!string.IsNullOrEmpty(header)) lines.Add(header);
                foreach (Paragraph p in _paragraphs) lines.Add(p.Range.Text);
                return string.Join("\n", lines);
            }
        }

        /// <summary>
        /// Only paragraph text is read back, unlike Word: formatting, tables and headers are lost.
        /// A file starting with "PK" is read as .docx, one line per w:p from its w:t runs; text
        /// with &lt;p&gt; elements is then split as HTML, otherwise by lines.
        /// </summary>
        internal void Load(string fileName)
        {
            string text = File.ReadAllText(fileName, Encoding.UTF8);
            if (text.StartsWith("PK"))
            {
                // .docx: the text of word/document.xml, a line a paragraph
                using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(fileName))
                using (StreamReader reader = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                {
                    text = string.Join("\n", Regex.Matches(reader.ReadToEnd(), "<w:p[ >].*?</w:p>", RegexOptions.Singleline).Cast<Match>()
                        .Select(p => string.Concat(Regex.Matches(p.Value, "<w:t[^>]*>(.*?)</w:t>").Cast<Match>().Select(t => WebUtility.HtmlDecode(t.Groups[1].Value)))));
                }
            }
            MatchCollection htmlParagraphs = Regex.Matches(text, "<p>(.*?)</p>", RegexOptions.Singleline);
            string[] lines;
            if (htmlParagraphs.Count > 0)
            {
                lines = new string[htmlParagraphs.Count];
                for (int i = 0; i < lines.Length; i++) lines[i] = WebUtility.HtmlDecode(htmlParagraphs[i].Groups[1].Value);
            }
            else
            {
                lines = text.Replace("\r", "").Split('\n');
            }
            SetText(lines);
        }

        internal void SetText(string[] lines)
        {
            _paragraphs.Clear();
            _paragraphs.Last.Range.Text = lines[0];
            for (int i = 1; i < lines.Length; i++)
            {
                _paragraphs.Add().Range.Text = lines[i];
            }
        }

        /// <summary>
        /// Only FileName and FileFormat are used. Every format except wdFormatFilteredHTML writes
        /// plain UTF-8 text, unlike Word's binary and .docx formats, and the header goes first as
        /// its own line, so a save and reload turns it into the first body paragraph.
        /// </summary>
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            string content = Text;
            if (FileFormat is WdSaveFormat && (WdSaveFormat)FileFormat == WdSaveFormat.wdFormatFilteredHTML)
            {
                StringBuilder html = new StringBuilder("<html><body>\n");
                foreach (string line in content.Split('\n'))
                {
                    html.AppendFormat("<p>{0}</p>\n", WebUtility.HtmlEncode(line));
                }
                content = html.Append("</body></html>\n").ToString();
            }
            File.WriteAllText((string)FileName, content, System.Text.Encoding.UTF8);
            FullName = (string)FileName;
        }

        /// <summary>
        /// SaveChanges is ignored and the document is removed unsaved, unlike Word, which can save
        /// or prompt.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            _owner.Remove(this);
        }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly List<Paragraph> _list = new List<Paragraph>();

        public Paragraphs()
        {
            _list.Add(new Paragraph());
        }

        public int Count { get { return _list.Count; } }
        public Paragraph Last { get { return _list[_list.Count - 1]; } }
        public Paragraph this[int Index] { get { return _list[Index - 1]; } }

        /// <summary>
        /// Range is ignored and the paragraph goes at the end, unlike Word, which adds it before
        /// Range.
        /// </summary>
        public Paragraph Add(ref object Range)
        {
            return Add();
        }

        internal void Clear()
        {
            _list.RemoveRange(1, _list.Count - 1);
            _list[0] = new Paragraph();
        }

        internal Paragraph Add()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Range.CopyFormat(Last.Range);
            _list.Add(paragraph);
            return paragraph;
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    public class Paragraph
    {
        private readonly Range _range = new Range();
        public Range Range { get { return _range; } }
    }

    public class Range
    {
        private readonly Font _font = new Font();
        private readonly ParagraphFormat _paragraphFormat = new ParagraphFormat();
        private readonly ListFormat _listFormat = new ListFormat();
        private Table _table;

        public string Text
        {
            get { return _table != null ? _table.Text : _text; }
            set { _text = value; }
        }
        private string _text = "";

        public Font Font { get { return _font; } }
        public ParagraphFormat ParagraphFormat { get { return _paragraphFormat; } }

        private object _style = "Normal";

        public object get_Style()
        {
            return _style;
        }

        /// <summary>
        /// Any value is stored, unlike Word, which raises an error for a style the document lacks.
        /// </summary>
        public void set_Style(ref object Style)
        {
            _style = Style;
        }
        public ListFormat ListFormat { get { return _listFormat; } }

        internal void CopyFormat(Range other)
        {
            _font.Size = other._font.Size;
            _font.Name = other._font.Name;
            _font.Bold = other._font.Bold;
            _font.Italic = other._font.Italic;
            _paragraphFormat.Alignment = other._paragraphFormat.Alignment;
            _listFormat.ListTemplate = other._listFormat.ListTemplate;
        }

        internal void SetTable(Table table)
        {
            _table = table;
        }
    }

    public class Selection
    {
        private readonly Document _document;

        internal Selection(Document document)
        {
            _document = document;
        }

        public Range Range
        {
            get { return _document.Paragraphs[Math.Min(_document.SelectedParagraph, _document.Paragraphs.Count - 1) + 1].Range; }
        }

        public string Text { get { return Range.Text; } }
    }

    public class Hyperlinks : IEnumerable
    {
        private readonly List<Hyperlink> _list = new List<Hyperlink>();

        public Hyperlink Add(object Anchor, ref object Address, ref object SubAddress, ref object ScreenTip, ref object TextToDisplay, ref object Target)
        {
            Hyperlink hyperlink = new Hyperlink { Address = Address as string, ScreenTip = ScreenTip as string, TextToDisplay = TextToDisplay as string };
            Range range = Anchor as Range;
            // The shown text is appended to the end of the anchor range (a whole paragraph here),
            // unlike Word, which makes the anchor range itself the link.
            if (range != null && hyperlink.TextToDisplay != null) range.Text += hyperlink.TextToDisplay;
            _list.Add(hyperlink);
            return hyperlink;
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    public class Hyperlink
    {
        public string Address { get; set; }
        public string ScreenTip { get; set; }
        public string TextToDisplay { get; set; }
    }

    public class Styles : IEnumerable
    {
        private readonly List<Style> _list = new List<Style> { new Style { NameLocal = "Normal" } };

        /// <summary>
        /// An unknown name gives null here, unlike Word, which raises an error.
        /// </summary>
        public Style this[object Index] { get { return _list.Find(s => s.NameLocal == (string)Index); } }

        public Style Add(string Name, ref object Type)
        {
            Style style = new Style { NameLocal = Name };
            _list.Add(style);
            return style;
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    public class Style
    {
        public string NameLocal { get; set; }
    }

    public class Font
    {
        public float Size { get; set; }
        public string Name { get; set; }
        public int Bold { get; set; }
        public int Italic { get; set; }
        public WdColorIndex ColorIndex { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
    }

    public class ListFormat
    {
        internal ListTemplate ListTemplate { get; set; }

        public void ApplyListTemplate(ListTemplate ListTemplate, ref object ContinuePreviousList, ref object ApplyTo, ref object DefaultListBehavior)
        {
            this.ListTemplate = ListTemplate;
        }

        public void RemoveNumbers(ref object NumberType)
        {
            ListTemplate = null;
        }
    }

    public class ListTemplate
    {
    }

    public class ListTemplates
    {
        /// <summary>
        /// The template is returned but not kept, unlike Word, which adds it to the document's list
        /// templates.
        /// </summary>
        public ListTemplate Add(ref object OutlineNumbered, ref object Name)
        {
            return new ListTemplate();
        }
    }

    public class Tables
    {
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
        {
            Table table = new Table(NumRows, NumColumns);
            // Range.Text then returns the cells joined by tabs and newlines and ignores text set
            // on it; Tables keeps no list of the tables it makes.
            Range.SetTable(table);
            return table;
        }
    }

    public class Table
    {
        private readonly Cell[,] _cells;
        private readonly Borders _borders = new Borders();

        internal Table(int rows, int columns)
        {
            _cells = new Cell[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    _cells[r, c] = new Cell();
        }

        public Borders Borders { get { return _borders; } }

        public Cell Cell(int Row, int Column)
        {
            return _cells[Row - 1, Column - 1];
        }

        internal string Text
        {
            get
            {
                List<string> rows = new List<string>();
                for (int r = 0; r < _cells.GetLength(0); r++)
                {
                    List<string> row = new List<string>();
                    for (int c = 0; c < _cells.GetLength(1); c++) row.Add(_cells[r, c].Range.Text);
                    rows.Add(string.Join("\t", row));
                }
                return string.Join("\n", rows);
            }
        }
    }

    public class Cell
    {
        private readonly Range _range = new Range();
        public Range Range { get { return _range; } }
    }

    public class Borders
    {
        public int Enable { get; set; }
    }

    public class Sections : IEnumerable
    {
        private readonly Section _section = new Section();

        internal HeaderFooter Header { get { return _section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary]; } }

        public IEnumerator GetEnumerator()
        {
            return new Section[] { _section }.GetEnumerator();
        }
    }

    public class Section
    {
        private readonly HeadersFooters _headers = new HeadersFooters();
        public HeadersFooters Headers { get { return _headers; } }
    }

    public class HeadersFooters
    {
        private readonly HeaderFooter _primary = new HeaderFooter();
        /// <summary>
        /// There is one section, and every index gives the same primary header, unlike Word, which
        /// keeps separate first-page and even-page headers.
        /// </summary>
        public HeaderFooter this[WdHeaderFooterIndex Index] { get { return _primary; } }
    }

    public class HeaderFooter
    {
        private readonly Range _range = new Range();
        public Range Range { get { return _range; } }
    }

    /// <summary>
    /// The stand-in's window: the active document's text, editable
    /// </summary>
    internal class WordWindow : System.Windows.Forms.Form
    {
        private readonly _Application _application;
        private readonly System.Windows.Forms.TextBox _text = new System.Windows.Forms.TextBox();
        private readonly System.Windows.Forms.FlowLayoutPanel _bars = new System.Windows.Forms.FlowLayoutPanel();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 300 };
        private Document _shown;
        private int _barsVersion = -1;

        public WordWindow(_Application application)
        {
            _application = application;
            Text = "Word (стенд)";
            ClientSize = new System.Drawing.Size(700, 500);
            _text.Multiline = true;
            _text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            _text.Dock = System.Windows.Forms.DockStyle.Fill;
            _text.TextChanged += (s, e) =>
            {
                if (_text.Focused && _shown != null) _shown.SetText(_text.Text.Replace("\r", "").Split('\n'));
            };
            _text.KeyUp += (s, e) => selectParagraph();
            _text.MouseUp += (s, e) => selectParagraph();
            _bars.Dock = System.Windows.Forms.DockStyle.Top;
            _bars.AutoSize = true;
            Controls.Add(_text);
            Controls.Add(_bars);
            _timer.Tick += (s, e) => { showBars(); showDocument(); };
            _timer.Start();
            FormClosed += (s, e) => { _timer.Stop(); _application.RaiseQuit(); };
            showBars();
            showDocument();
        }

        private void selectParagraph()
        {
            if (_shown != null) _shown.SelectedParagraph = _text.GetLineFromCharIndex(_text.SelectionStart);
        }

        /// <summary>
        /// The visible command bars as buttons
        /// </summary>
        private void showBars()
        {
            if (_barsVersion == _application.CommandBars.Version) return;
            _barsVersion = _application.CommandBars.Version;
            _bars.Controls.Clear();
            foreach (Microsoft.Office.Core.CommandBar bar in _application.CommandBars)
            {
                if (!bar.Visible) continue;
                foreach (Microsoft.Office.Core.CommandBarControl control in bar.Controls)
                {
                    Microsoft.Office.Core.CommandBarButton button = control as Microsoft.Office.Core.CommandBarButton;
                    if (button == null || !button.Visible) continue;
                    System.Windows.Forms.Button shown = new System.Windows.Forms.Button { Text = button.Caption, AutoSize = true, Enabled = button.Enabled && bar.Enabled };
                    shown.Click += (s, e) => button.Execute();
                    _bars.Controls.Add(shown);
                }
            }
        }

        private void showDocument()
        {
            Document document = _application.ActiveDocument;
            string text = document == null ? "" : document.Text.Replace("\n", "\r\n");
            if (document == _shown && (_text.Focused || _text.Text == text)) return;
            _shown = document;
            _text.Text = text;
        }
    }
}
