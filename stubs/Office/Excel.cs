// Stand-in for Microsoft Excel (Microsoft.Office.Interop.Excel). Excel is a host program and is
// not rebuilt: this plain stand-in keeps a workbook's cells in memory, reads templates from CSV
// text (separator ';') and SaveAs writes the first sheet as a CSV file (UTF-8 with BOM, so Excel
// reads Cyrillic) a person can open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlCSV = 6,
        xlWorkbookDefault = 51
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        xlR1C1 = -4150
    }

    public enum XlLineStyle
    {
        xlContinuous = 1
    }

    /// <summary>The Excel program.</summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
            ReferenceStyle = XlReferenceStyle.xlA1;
        }

        public Workbooks Workbooks { get; private set; }

        public XlReferenceStyle ReferenceStyle { get; set; }

        public bool Visible { get; set; }

        /// <summary>Ends the program; workbooks are kept in memory only, so nothing is left open.</summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        private int _created;

        /// <summary>A new workbook from the template CSV (separator ';'); no template gives a blank one.</summary>
        public Workbook Add(object Template)
        {
            // A template is read here as ';'-separated CSV text with every field kept as a string,
            // unlike Excel, which opens the template as a workbook file.
            string path = Template as string;
            _created++;
            if (string.IsNullOrEmpty(path))
            {
                return new Workbook("Книга" + _created);
            }
            var workbook = new Workbook(Path.GetFileNameWithoutExtension(path));
            workbook.Worksheets[1].ReadCsv(File.ReadAllText(path, Encoding.UTF8), ';');
            return workbook;
        }
    }

    public class Workbook
    {
        internal Workbook(string name)
        {
            Name = name;
            Worksheets = new Sheets();
        }

        /// <summary>The name of the template the workbook was made from, without extension.</summary>
        public string Name { get; private set; }

        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// Writes sheet 1 as CSV whatever the format. Local true (Excel with the Russian locale):
        /// separator ';' and the current culture's numbers; otherwise ',' and the invariant culture.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // FileFormat, the passwords, AccessMode and every other argument but Filename and
            // Local are ignored in this stub, unlike Excel, which applies them.
            bool local = Local is bool && (bool)Local;
            string csv = Worksheets[1].WriteCsv(local ? ';' : ',', local ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture);
            File.WriteAllText(Convert.ToString(Filename), csv, new UTF8Encoding(true));
        }

        /// <summary>Closes the workbook; what SaveAs wrote stays.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> _items = new List<Worksheet> { new Worksheet() };

        /// <summary>The sheet by its 1-based number; sheets up to it are added when missing.</summary>
        public Worksheet this[int Index]
        {
            get
            {
                // An index past the last sheet adds blank sheets in this stub, unlike Excel, which
                // raises an error for such an index.
                while (_items.Count < Index)
                {
                    _items.Add(new Worksheet());
                }
                return _items[Index - 1];
            }
        }
    }

    public class Worksheet
    {
        private static readonly Regex SumPattern = new Regex(
            "^=\\s*SUM\\(\\s*(\\$?[A-Z]+\\$?[0-9]+)\\s*:\\s*(\\$?[A-Z]+\\$?[0-9]+)\\s*\\)\\s*$", RegexOptions.IgnoreCase);

        private readonly Dictionary<long, object> _values = new Dictionary<long, object>();
        private readonly Dictionary<long, string> _formulas = new Dictionary<long, string>();
        private readonly Dictionary<long, XlLineStyle> _lines = new Dictionary<long, XlLineStyle>();
        private readonly HashSet<long> _computing = new HashSet<long>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1, 1048576, 16384);
        }

        /// <summary>All cells; Cells[row, column] is one cell.</summary>
        public Range Cells { get; private set; }

        /// <summary>The rectangle between two cells (cell Ranges or A1 addresses).</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = ToRange(Cell1);
            Range second = Cell2 is Range || Cell2 is string ? ToRange(Cell2) : first;
            return new Range(this, Math.Min(first.Top, second.Top), Math.Min(first.Left, second.Left),
                Math.Max(first.Bottom, second.Bottom), Math.Max(first.Right, second.Right));
        }

        private Range ToRange(object cell)
        {
            Range range = cell as Range;
            if (range != null)
            {
                return range;
            }
            Match match = Regex.Match(Convert.ToString(cell).Replace("$", ""), "^([A-Za-z]+)([0-9]+)$");
            if (!match.Success)
            {
                // An address that can't be read throws ArgumentException in this stub, where Excel
                // raises a COMException.
                throw new ArgumentException("Адрес ячейки «" + cell + "» не распознан.");
            }
            int column = 0;
            foreach (char letter in match.Groups[1].Value.ToUpperInvariant())
            {
                column = column * 26 + letter - 'A' + 1;
            }
            int row = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            return new Range(this, row, column, row, column);
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 20) | (uint)column;
        }

        /// <summary>The cell's value; a formula gives what it computes.</summary>
        internal object GetValue(int row, int column)
        {
            long key = Key(row, column);
            string formula;
            if (_formulas.TryGetValue(key, out formula))
            {
                return Compute(key, formula);
            }
            object value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        internal string GetFormula(int row, int column)
        {
            string formula;
            return _formulas.TryGetValue(Key(row, column), out formula) ? formula : null;
        }

        internal void SetValue(int row, int column, object value)
        {
            long key = Key(row, column);
            _formulas.Remove(key);
            if (value == null)
            {
                _values.Remove(key);
            }
            else
            {
                _values[key] = value;
            }
        }

        internal void SetFormula(int row, int column, object formula)
        {
            string text = formula as string;
            if (text == null || !text.StartsWith("="))
            {
                // Text without a leading '=' is kept as a string in this stub, so "12" stays text
                // that SUM skips, unlike Excel, which parses it as the number 12.
                SetValue(row, column, formula);
                return;
            }
            long key = Key(row, column);
            _values.Remove(key);
            _formulas[key] = text;
        }

        internal XlLineStyle GetLineStyle(int row, int column)
        {
            XlLineStyle style;
            // A cell with no border set gives 0 in this stub, where Excel gives xlLineStyleNone
            // (-4142).
            return _lines.TryGetValue(Key(row, column), out style) ? style : 0;
        }

        internal void SetLineStyle(int row, int column, XlLineStyle style)
        {
            _lines[Key(row, column)] = style;
        }

        // Only =SUM(A1:B2) is computed: the sum of the numbers in the rectangle. Other formulas stay text.
        private object Compute(long key, string formula)
        {
            Match match = SumPattern.Match(formula);
            if (!match.Success || !_computing.Add(key))
            {
                return match.Success ? (object)0m : formula;
            }
            try
            {
                Range range = get_Range(match.Groups[1].Value, match.Groups[2].Value);
                decimal sum = 0;
                for (int row = range.Top; row <= range.Bottom; row++)
                {
                    for (int column = range.Left; column <= range.Right; column++)
                    {
                        object value = GetValue(row, column);
                        if (value is byte || value is short || value is int || value is long || value is float
                            || value is double || value is decimal || value is sbyte || value is ushort
                            || value is uint || value is ulong)
                        {
                            sum += Convert.ToDecimal(value);
                        }
                    }
                }
                return sum;
            }
            finally
            {
                _computing.Remove(key);
            }
        }

        internal void ReadCsv(string text, char separator)
        {
            int row = 1;
            int column = 1;
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == separator || c == '\n')
                {
                    if (field.Length > 0)
                    {
                        SetValue(row, column, field.ToString());
                    }
                    field.Clear();
                    column++;
                    if (c == '\n')
                    {
                        row++;
                        column = 1;
                    }
                }
                else if (c != '\r')
                {
                    field.Append(c);
                }
            }
        }

        internal string WriteCsv(char separator, CultureInfo culture)
        {
            // The written area runs from A1 to the last row and column that hold something.
            int rows = 0;
            int columns = 0;
            var keys = new List<long>(_values.Keys);
            keys.AddRange(_formulas.Keys);
            foreach (long key in keys)
            {
                if (_formulas.ContainsKey(key) || Convert.ToString(_values[key]) != string.Empty)
                {
                    rows = Math.Max(rows, (int)(key >> 20));
                    columns = Math.Max(columns, (int)(key & 0xFFFFF));
                }
            }

            var csv = new StringBuilder();
            for (int row = 1; row <= rows; row++)
            {
                for (int column = 1; column <= columns; column++)
                {
                    if (column > 1)
                    {
                        csv.Append(separator);
                    }
                    object value = GetValue(row, column);
                    string text = value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero
                        ? ((DateTime)value).ToString("d", culture)
                        : Convert.ToString(value, culture) ?? string.Empty;
                    if (text.IndexOf(separator) >= 0 || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                    {
                        text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    }
                    csv.Append(text);
                }
                csv.Append("\r\n");
            }
            return csv.ToString();
        }
    }

    /// <summary>A rectangle of cells on a sheet.</summary>
    public class Range
    {
        private readonly Worksheet _sheet;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            _sheet = sheet;
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        internal int Top { get; private set; }

        internal int Left { get; private set; }

        internal int Bottom { get; private set; }

        internal int Right { get; private set; }

        /// <summary>One cell, counted from this range's top-left cell (1-based).</summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = Top + Convert.ToInt32(RowIndex) - 1;
                int column = Left + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(_sheet, row, column, row, column);
            }
        }

        /// <summary>
        /// One cell: its value. A rectangle: set from a two-dimensional array (object[,] or string[,],
        /// filled from the top-left cell) or one value for every cell; read as a 1-based object[,].
        /// </summary>
        public object Value2
        {
            get
            {
                if (Top == Bottom && Left == Right)
                {
                    // A stored DateTime comes back as a DateTime in this stub, unlike Excel, whose
                    // Value2 gives dates as serial-number doubles.
                    return _sheet.GetValue(Top, Left);
                }
                var values = (object[,])Array.CreateInstance(typeof(object),
                    new[] { Bottom - Top + 1, Right - Left + 1 }, new[] { 1, 1 });
                for (int row = Top; row <= Bottom; row++)
                {
                    for (int column = Left; column <= Right; column++)
                    {
                        values[row - Top + 1, column - Left + 1] = _sheet.GetValue(row, column);
                    }
                }
                return values;
            }
            set
            {
                Array array = value as Array;
                if (array == null || array.Rank != 2)
                {
                    ForEachCell(delegate(int row, int column) { _sheet.SetValue(row, column, value); });
                    return;
                }
                int rows = Math.Min(array.GetLength(0), Bottom - Top + 1);
                int columns = Math.Min(array.GetLength(1), Right - Left + 1);
                for (int row = 0; row < rows; row++)
                {
                    for (int column = 0; column < columns; column++)
                    {
                        _sheet.SetValue(Top + row, Left + column,
                            array.GetValue(array.GetLowerBound(0) + row, array.GetLowerBound(1) + column));
                    }
                }
            }
        }

        /// <summary>The top-left cell's formula (or value); set on every cell of the range.</summary>
        public object Formula
        {
            get { return _sheet.GetFormula(Top, Left) ?? _sheet.GetValue(Top, Left) ?? string.Empty; }
            set { ForEachCell(delegate(int row, int column) { _sheet.SetFormula(row, column, value); }); }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        internal Worksheet Sheet
        {
            get { return _sheet; }
        }

        internal void ForEachCell(Action<int, int> action)
        {
            for (int row = Top; row <= Bottom; row++)
            {
                for (int column = Left; column <= Right; column++)
                {
                    action(row, column);
                }
            }
        }
    }

    /// <summary>The borders of a range: kept, though CSV can't show them.</summary>
    public class Borders
    {
        private readonly Range _range;

        internal Borders(Range range)
        {
            _range = range;
        }

        public XlLineStyle LineStyle
        {
            get { return _range.Sheet.GetLineStyle(_range.Top, _range.Left); }
            set { _range.ForEachCell(delegate(int row, int column) { _range.Sheet.SetLineStyle(row, column, value); }); }
        }
    }
}
