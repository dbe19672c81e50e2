// Stand-in for Microsoft Word (Microsoft.Office.Interop.Word). Word is a host program and is not
// rebuilt: this plain stand-in keeps a document as the HTML text of its template, whose bookmarks
// are written as Word writes them in HTML (<a name="NAME"></a>), and SaveAs2 writes the filled
// document to an HTML file a person can open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public enum WdAutoFitBehavior
    {
        wdAutoFitFixed = 0,
        wdAutoFitContent = 1,
        wdAutoFitWindow = 2
    }

    /// <summary>The Word program: its open documents.</summary>
    public class Application
    {
        public Application()
        {
            Documents = new Documents();
        }

        public Documents Documents { get; private set; }

        public bool Visible { get; set; }

        /// <summary>Closes every open document without saving it.</summary>
        public void Quit()
        {
            foreach (Document document in new List<Document>(Documents))
            {
                document.Close();
            }
        }
    }

    public class Documents : IEnumerable<Document>
    {
        private const string BlankPage = "<!DOCTYPE html>\n<html>\n<head>\n</head>\n<body>\n</body>\n</html>\n";

        private readonly List<Document> _items = new List<Document>();
        private int _created;

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>A new document from the template's text (UTF-8); no template gives a blank page.</summary>
        public Document Add(object Template)
        {
            string path = Template as string;
            _created++;
            Document document = string.IsNullOrEmpty(path)
                ? new Document(this, "Документ" + _created, BlankPage)
                : new Document(this, Path.GetFileNameWithoutExtension(path), File.ReadAllText(path, Encoding.UTF8));
            _items.Add(document);
            return document;
        }

        internal void Remove(Document document)
        {
            _items.Remove(document);
        }

        public IEnumerator<Document> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Document
    {
        // A bookmark as Word writes it in HTML; what the anchor encloses is the bookmark's text.
        private static readonly Regex AnchorPattern = new Regex(
            "<a\\s+name\\s*=\\s*[\"']?([^\"'\\s>]+)[\"']?\\s*>(.*?)</a\\s*>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly Documents _owner;
        private readonly string _template;
        private readonly List<KeyValuePair<Match, Bookmark>> _anchors = new List<KeyValuePair<Match, Bookmark>>();

        internal Document(Documents owner, string name, string template)
        {
            _owner = owner;
            _template = template;
            Name = name;
            Bookmarks = new Bookmarks();
            Tables = new Tables();
            Content = new Range(null);
            foreach (Match match in AnchorPattern.Matches(template))
            {
                // Bookmark names are unique in Word: a repeated anchor stays as the template has it.
                string bookmarkName = match.Groups[1].Value;
                if (!Bookmarks.Exists(bookmarkName))
                {
                    Bookmark bookmark = Bookmarks.Add(bookmarkName, new Range(match.Groups[2].Value));
                    _anchors.Add(new KeyValuePair<Match, Bookmark>(match, bookmark));
                }
            }
        }

        public string Name { get; private set; }

        public Bookmarks Bookmarks { get; private set; }

        public Tables Tables { get; private set; }

        /// <summary>The end of the document: what is placed here goes before the closing body tag.</summary>
        public Range Content { get; private set; }

        /// <summary>Writes the document as a UTF-8 HTML page.</summary>
        public void SaveAs2(object FileName)
        {
            var html = new StringBuilder();
            int position = 0;
            foreach (KeyValuePair<Match, Bookmark> anchor in _anchors)
            {
                html.Append(_template, position, anchor.Key.Index - position);
                html.Append("<a name=\"").Append(anchor.Value.Name).Append("\"></a>");
                anchor.Value.Range.Render(html);
                position = anchor.Key.Index + anchor.Key.Length;
            }
            html.Append(_template, position, _template.Length - position);

            var content = new StringBuilder();
            Content.Render(content);
            string page = html.ToString();
            int bodyEnd = page.LastIndexOf("</body", StringComparison.OrdinalIgnoreCase);
            page = bodyEnd >= 0 ? page.Insert(bodyEnd, content.ToString()) : page + content;

            if (!Regex.IsMatch(page, "<meta[^>]*charset", RegexOptions.IgnoreCase))
            {
                Match head = Regex.Match(page, "<head[^>]*>", RegexOptions.IgnoreCase);
                page = head.Success
                    ? page.Insert(head.Index + head.Length, "\n<meta charset=\"utf-8\">")
                    : "<meta charset=\"utf-8\">\n" + page;
            }
            File.WriteAllText(Convert.ToString(FileName), page, new UTF8Encoding(false));
        }

        /// <summary>Closes the document without saving it.</summary>
        public void Close()
        {
            _owner.Remove(this);
        }
    }

    public class Bookmarks
    {
        private readonly Dictionary<string, Bookmark> _items = new Dictionary<string, Bookmark>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The bookmark by name; a missing one is an error, as in Word.</summary>
        public Bookmark this[object Index]
        {
            get
            {
                Bookmark bookmark;
                if (!_items.TryGetValue(Convert.ToString(Index), out bookmark))
                {
                    throw new ArgumentException("Закладка «" + Index + "» в документе не найдена.", "Index");
                }
                return bookmark;
            }
        }

        public bool Exists(string Name)
        {
            return Name != null && _items.ContainsKey(Name);
        }

        internal Bookmark Add(string name, Range range)
        {
            var bookmark = new Bookmark(name, range);
            _items.Add(name, bookmark);
            return bookmark;
        }
    }

    public class Bookmark
    {
        internal Bookmark(string name, Range range)
        {
            Name = name;
            Range = range;
        }

        internal string Name { get; private set; }

        public Range Range { get; private set; }
    }

    /// <summary>
    /// A place in the document: a bookmark, a table cell or the end of the document. Setting Text
    /// replaces what is there; tables and pictures are added after what is there.
    /// </summary>
    public class Range
    {
        // The template's own HTML at this place, until Text replaces it.
        private string _html;
        private readonly List<object> _items = new List<object>();

        internal Range(string html)
        {
            _html = html;
            InlineShapes = new InlineShapes(this);
        }

        public string Text
        {
            get
            {
                var text = new StringBuilder();
                foreach (object item in _items)
                {
                    text.Append(item as string);
                }
                return text.ToString();
            }
            set
            {
                _html = null;
                _items.Clear();
                _items.Add(value ?? string.Empty);
            }
        }

        public InlineShapes InlineShapes { get; private set; }

        internal void Place(object item)
        {
            _items.Add(item);
        }

        internal void Render(StringBuilder html)
        {
            html.Append(_html);
            foreach (object item in _items)
            {
                if (item is string)
                {
                    // Only the markup characters are escaped, so Cyrillic stays readable in the file;
                    // Word ends paragraphs with \r and lines with \v.
                    string text = ((string)item).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                    html.Append(Regex.Replace(text, "\r\n|[\r\n\v]", "<br>"));
                }
                else if (item is Table)
                {
                    ((Table)item).Render(html);
                }
                else
                {
                    ((InlineShape)item).Render(html);
                }
            }
        }
    }

    public class InlineShapes
    {
        private readonly Range _range;

        internal InlineShapes(Range range)
        {
            _range = range;
        }

        /// <summary>Embeds the image file at the range.</summary>
        public InlineShape AddPicture(string FileName)
        {
            var shape = new InlineShape(Convert.ToBase64String(File.ReadAllBytes(FileName)));
            _range.Place(shape);
            return shape;
        }
    }

    /// <summary>A picture; Height and Width are drawn in pixels once set.</summary>
    public class InlineShape
    {
        private readonly string _base64;
        private float? _height;
        private float? _width;

        internal InlineShape(string base64)
        {
            _base64 = base64;
        }

        public float Height
        {
            get { return _height ?? 0; }
            set { _height = value; }
        }

        public float Width
        {
            get { return _width ?? 0; }
            set { _width = value; }
        }

        internal void Render(StringBuilder html)
        {
            html.Append("<img src=\"data:image/png;base64,").Append(_base64).Append("\" alt=\"\"");
            if (_height.HasValue)
            {
                html.Append(" height=\"").Append(_height.Value.ToString(CultureInfo.InvariantCulture)).Append("\"");
            }
            if (_width.HasValue)
            {
                html.Append(" width=\"").Append(_width.Value.ToString(CultureInfo.InvariantCulture)).Append("\"");
            }
            html.Append(">");
        }
    }

    public class Tables
    {
        private readonly List<Table> _items = new List<Table>();

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>The table by its 1-based number.</summary>
        public Table this[int Index]
        {
            get { return _items[Index - 1]; }
        }

        /// <summary>A new empty table placed at the range.</summary>
        public Table Add(Range Range, int NumRows, int NumColumns)
        {
            var table = new Table(NumRows, NumColumns);
            Range.Place(table);
            _items.Add(table);
            return table;
        }
    }

    public class Table
    {
        private readonly Cell[,] _cells;
        private WdAutoFitBehavior _autoFit = WdAutoFitBehavior.wdAutoFitFixed;

        internal Table(int rows, int columns)
        {
            _cells = new Cell[rows, columns];
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    _cells[row, column] = new Cell();
                }
            }
            Borders = new Borders();
        }

        public Borders Borders { get; private set; }

        /// <summary>The cell by 1-based row and column.</summary>
        public Cell Cell(int Row, int Column)
        {
            return _cells[Row - 1, Column - 1];
        }

        public void AutoFitBehavior(WdAutoFitBehavior Behavior)
        {
            _autoFit = Behavior;
        }

        internal void Render(StringBuilder html)
        {
            string width = _autoFit == WdAutoFitBehavior.wdAutoFitContent ? "" : "width:100%;";
            string layout = _autoFit == WdAutoFitBehavior.wdAutoFitFixed ? "table-layout:fixed;" : "";
            string border = Borders.Enable != 0 ? "border:1px solid black;" : "";
            html.Append("\n<table style=\"border-collapse:collapse;").Append(width).Append(layout).Append("\">\n");
            for (int row = 0; row < _cells.GetLength(0); row++)
            {
                html.Append("<tr>");
                for (int column = 0; column < _cells.GetLength(1); column++)
                {
                    html.Append("<td style=\"").Append(border).Append("padding:2px 4px;vertical-align:top\">");
                    _cells[row, column].Range.Render(html);
                    html.Append("</td>");
                }
                html.Append("</tr>\n");
            }
            html.Append("</table>\n");
        }
    }

    public class Cell
    {
        internal Cell()
        {
            Range = new Range(null);
        }

        public Range Range { get; private set; }
    }

    public class Borders
    {
        /// <summary>1 - the table is drawn with borders, 0 - without.</summary>
        public int Enable { get; set; }
    }
}
