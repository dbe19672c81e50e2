// Stand-in for the DevExpress WinForms controls (the grid view, DevExpress.XtraGrid.Views.Grid), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    /// <summary>How a GridView shows itself.</summary>
    public class GridOptionsView
    {
        private bool showFooter;
        private bool rowAutoHeight;
        private bool columnAutoWidth = true;
        private bool showAutoFilterRow;
        private bool showGroupPanel = true;

        internal event EventHandler Changed;

        /// <summary>A footer under the rows shows the columns' totals (their Summary).</summary>
        public bool ShowFooter
        {
            get { return showFooter; }
            set { showFooter = value; OnChanged(); }
        }

        /// <summary>Rows are as high as their wrapped text.</summary>
        public bool RowAutoHeight
        {
            get { return rowAutoHeight; }
            set { rowAutoHeight = value; OnChanged(); }
        }

        /// <summary>The columns share the grid's width in proportion to their Width; otherwise
        /// each is Width wide and the grid scrolls sideways.</summary>
        public bool ColumnAutoWidth
        {
            get { return columnAutoWidth; }
            set { columnAutoWidth = value; OnChanged(); }
        }

        /// <summary>A row of text boxes over the columns: the rows shown are those whose cell
        /// text contains what is typed.</summary>
        public bool ShowAutoFilterRow
        {
            get { return showAutoFilterRow; }
            set { showAutoFilterRow = value; OnChanged(); }
        }

        /// <summary>Kept: rows are not grouped.</summary>
        public bool ShowGroupPanel
        {
            // Only stored here: in DevExpress, true (also its default) shows a panel above the
            // column headers onto which headers are dragged to group the rows, while this stub
            // draws no such panel, and the flag is left out of the layout that UpdateColumns
            // compares.
            get { return showGroupPanel; }
            set { showGroupPanel = value; OnChanged(); }
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>The look of a row, asked for each time it is painted.</summary>
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        /// <summary>Set BackColor, ForeColor or Font to change the row's look.</summary>
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>The look of a cell, asked for each time it is painted, after RowStyle.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        /// <summary>Comes with the font and colours in force (Font is never null); set them to
        /// change the cell's look.</summary>
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>A click on a data cell.</summary>
    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs mouse, int rowHandle, GridColumn column, object cellValue)
            : base(mouse.Button, mouse.Clicks, mouse.X, mouse.Y, mouse.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }
    }

    /// <summary>
    /// Rows and columns on a System.Windows.Forms.DataGridView in virtual mode: every painted cell
    /// reads its row's property, so a repaint shows the rows as they are. A column whose field is a
    /// bool shows a check box; when the column may be edited, a click on it (or Space) ticks it:
    /// CellValueChanging, the row's property is written, CellValueChanged. Other editable cells
    /// take typed text, converted to the property's type. A click on a column header sorts by that
    /// column (again: the other way). The focused row is the DataGridView's current row.
    /// </summary>
    public class GridView : ColumnView
    {
        // Rows after this many are not measured for RowAutoHeight.
        private const int MaxMeasuredRows = 5000;

        // A column is never narrower, also when the columns share the grid's width.
        private const int MinimumColumnWidth = 20;

        private readonly Dictionary<GridColumn, DataGridViewColumn> shownColumns = new Dictionary<GridColumn, DataGridViewColumn>();
        private readonly HashSet<DataGridViewColumn> wrapColumns = new HashSet<DataGridViewColumn>();
        private Panel host;
        private GridTable table;
        private GridFooter footer;
        private GridAutoFilterRow filterRow;
        private Control headerPanel;
        private List<object> shownLayout;
        private int syncing;

        public GridView()
        {
            OptionsView = new GridOptionsView();
            OptionsView.Changed += delegate { OnLayoutChanged(); };
            GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
        }

        /// <summary>Asked for each painted row; a colour set on e.Appearance colours the row.</summary>
        public event RowStyleEventHandler RowStyle;

        /// <summary>Asked for each painted cell after RowStyle.</summary>
        public event RowCellStyleEventHandler RowCellStyle;

        /// <summary>A mouse click on a data cell (RowHandle and Column say which).</summary>
        public event RowCellClickEventHandler RowCellClick;

        public GridOptionsView OptionsView { get; private set; }

        /// <summary>Kept: rows are not grouped.</summary>
        public GroupFooterShowMode GroupFooterShowMode { get; set; }

        internal override Control ViewControl
        {
            get
            {
                EnsureUi();
                return host;
            }
        }

        /// <summary>The DataGridView that shows the rows.</summary>
        internal DataGridView Table
        {
            get
            {
                EnsureUi();
                return table;
            }
        }

        /// <summary>A panel shown above the column headers (the bands of a banded view).</summary>
        internal virtual Control CreateHeaderPanel()
        {
            return null;
        }

        internal IEnumerable<DataGridViewColumn> DisplayedColumns
        {
            get
            {
                return table.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            }
        }

        internal DataGridViewColumn GetShownColumn(GridColumn column)
        {
            DataGridViewColumn shown;
            return column != null && shownColumns.TryGetValue(column, out shown) ? shown : null;
        }

        /// <summary>Where a shown column is drawn, left and width, in the coordinates of the
        /// view's panels (which line up with the DataGridView); empty when it is scrolled out of
        /// sight.</summary>
        internal Rectangle GetColumnBounds(DataGridViewColumn column)
        {
            if (column.DataGridView != table || !column.Visible)
                return Rectangle.Empty;
            var bounds = table.GetColumnDisplayRectangle(column.Index, false);
            if (bounds.Width <= 0)
                return Rectangle.Empty;
            return new Rectangle(bounds.X, 0, bounds.Width, table.ColumnHeadersHeight);
        }

        internal int RowHeadersWidth
        {
            get { return table.RowHeadersVisible ? table.RowHeadersWidth : 0; }
        }

        internal override void UpdateColumns()
        {
            EnsureUi();
            // The columns are built again only when something they show changed, so that reading
            // the rows again keeps the scroll position and the current column.
            var layout = GetColumnsLayout();
            if (shownLayout != null && layout.SequenceEqual(shownLayout))
            {
                footer.Visible = OptionsView.ShowFooter;
                return;
            }
            shownLayout = layout;
            syncing++;
            try
            {
                table.SuspendLayout();
                if (table.IsCurrentCellInEditMode)
                    table.CancelEdit();
                table.RowCount = 0;
                table.Columns.Clear();
                shownColumns.Clear();
                wrapColumns.Clear();
                var autoWidth = OptionsView.ColumnAutoWidth;
                var wrap = OptionsView.RowAutoHeight;
                table.AutoSizeColumnsMode = autoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                table.ScrollBars = autoWidth ? ScrollBars.Vertical : ScrollBars.Both;
                var visible = GetVisibleColumns();
                var totalWidth = Math.Max(visible.Sum(c => c.Width), 1);
                var weightScale = totalWidth > 60000 ? 60000f / totalWidth : 1f;
                foreach (var column in visible)
                {
                    var check = IsCheckColumn(column);
                    DataGridViewColumn shown = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    shown.Name = column.Name.Length > 0 ? column.Name : column.FieldName;
                    shown.HeaderText = column.GetCaption();
                    shown.Tag = column;
                    shown.SortMode = DataGridViewColumnSortMode.Programmatic;
                    shown.ReadOnly = check || !CanEdit(column);
                    shown.MinimumWidth = MinimumColumnWidth;
                    shown.Width = Math.Max(column.Width, MinimumColumnWidth);
                    shown.FillWeight = Math.Max(column.Width * weightScale, 1f);
                    if (!check)
                    {
                        shown.ValueType = typeof(string);
                        if (wrap || column.ColumnEdit is RepositoryItemMemoEdit)
                            wrapColumns.Add(shown);
                    }
                    if (column == SortColumn)
                        shown.HeaderCell.SortGlyphDirection = SortDescending ? SortOrder.Descending : SortOrder.Ascending;
                    table.Columns.Add(shown);
                    shownColumns.Add(column, shown);
                }
                table.ResumeLayout();
                footer.Visible = OptionsView.ShowFooter;
                filterRow.Visible = OptionsView.ShowAutoFilterRow;
                filterRow.Rebuild();
                if (headerPanel != null)
                    headerPanel.Invalidate();
            }
            finally
            {
                syncing--;
            }
        }

        /// <summary>What the shown columns depend on, one entry per shown column and one for the options.</summary>
        private List<object> GetColumnsLayout()
        {
            var layout = new List<object>
            {
                string.Join("|", OptionsView.ColumnAutoWidth, OptionsView.RowAutoHeight, OptionsView.ShowAutoFilterRow,
                    OptionsView.ShowFooter, OptionsBehavior.Editable, OptionsBehavior.ReadOnly)
            };
            foreach (var column in GetVisibleColumns())
            {
                layout.Add(column);
                layout.Add(string.Join("|", column.GetCaption(), column.FieldName, IsCheckColumn(column),
                    CanEdit(column), column.ColumnEdit == null ? string.Empty : column.ColumnEdit.GetType().Name));
            }
            return layout;
        }

        internal override void UpdateRows()
        {
            EnsureUi();
            syncing++;
            try
            {
                var count = table.Columns.Count > 0 ? RowCount : 0;
                if (table.RowCount != count)
                {
                    if (table.IsCurrentCellInEditMode)
                        table.CancelEdit();
                    table.RowCount = count;
                }
                foreach (var pair in shownColumns)
                {
                    var direction = pair.Key == SortColumn ? (SortDescending ? SortOrder.Descending : SortOrder.Ascending) : SortOrder.None;
                    if (pair.Value.HeaderCell.SortGlyphDirection != direction)
                        pair.Value.HeaderCell.SortGlyphDirection = direction;
                }
                FitRowHeights();
                table.Invalidate();
                footer.Invalidate();
            }
            finally
            {
                syncing--;
            }
        }

        internal override void InvalidateRows()
        {
            if (table == null)
                return;
            FitRowHeights();
            table.Invalidate();
            footer.Invalidate();
        }

        /// <summary>With RowAutoHeight each row is as high as the wrapped text of its cells.</summary>
        private void FitRowHeights()
        {
            if (!OptionsView.RowAutoHeight || wrapColumns.Count == 0)
                return;
            var font = table.DefaultCellStyle.Font ?? table.Font;
            var minimum = table.RowTemplate.Height;
            var count = Math.Min(table.RowCount, MaxMeasuredRows);
            syncing++;
            try
            {
                for (var i = 0; i < count; i++)
                {
                    var height = minimum;
                    foreach (var shown in wrapColumns)
                    {
                        var column = (GridColumn)shown.Tag;
                        var text = column.GetDisplayText(GetRowCellValue(i, column));
                        if (text.Length == 0)
                            continue;
                        var size = TextRenderer.MeasureText(text, font, new Size(Math.Max(shown.Width - 6, 1), int.MaxValue), WrapFlags);
                        height = Math.Max(height, size.Height + 6);
                    }
                    var row = table.Rows[i];
                    if (row.Height != height)
                        row.Height = height;
                }
            }
            finally
            {
                syncing--;
            }
        }

        private const TextFormatFlags WrapFlags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix | TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.TextBoxControl;

        /// <summary>Cells of wrapping columns draw their text on several lines (Mono's
        /// DataGridView does not wrap).</summary>
        private void TableCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !wrapColumns.Contains(table.Columns[e.ColumnIndex]))
                return;
            var selected = (e.State & DataGridViewElementStates.Selected) != 0;
            var back = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            var fore = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            var bounds = e.CellBounds;
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, bounds);
            using (var pen = new Pen(table.GridColor))
            {
                e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
                e.Graphics.DrawLine(pen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            }
            var text = Convert.ToString(e.FormattedValue);
            var textBounds = new Rectangle(bounds.X + 2, bounds.Y + 3, bounds.Width - 5, bounds.Height - 5);
            TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font ?? table.Font, textBounds, fore, WrapFlags | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        internal override void UpdateFocus()
        {
            if (table == null)
                return;
            syncing++;
            try
            {
                var handle = FocusedRowHandle;
                if (handle >= 0 && handle < table.RowCount && table.Columns.Count > 0)
                {
                    var current = table.CurrentCell;
                    if (current == null || current.RowIndex != handle)
                    {
                        var columnIndex = current != null ? current.ColumnIndex : DisplayedColumns.First().Index;
                        table.CurrentCell = table[columnIndex, handle];
                    }
                }
                else if (table.CurrentCell != null)
                {
                    table.CurrentCell = null;
                }
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                syncing--;
            }
        }

        internal override void OnColumnWidthChanged(GridColumn column)
        {
            var shown = GetShownColumn(column);
            if (shown == null)
                return;
            syncing++;
            try
            {
                shown.Width = Math.Max(column.Width, MinimumColumnWidth);
                shown.FillWeight = Math.Max(column.Width, 1);
            }
            finally
            {
                syncing--;
            }
            LayoutPanels();
        }

        protected virtual void OnRowStyle(RowStyleEventArgs e)
        {
            var handler = RowStyle;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnRowCellStyle(RowCellStyleEventArgs e)
        {
            var handler = RowCellStyle;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnRowCellClick(RowCellClickEventArgs e)
        {
            var handler = RowCellClick;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>Ticks or clears the check box of a cell, as the user's click does.</summary>
        internal void ToggleCheck(int rowHandle, GridColumn column)
        {
            if (!CanEdit(column))
                return;
            var current = GetRowCellValue(rowHandle, column);
            var isChecked = current is bool && (bool)current;
            WriteCellValue(rowHandle, column, !isChecked, true);
        }

        private void EnsureUi()
        {
            if (host != null)
                return;
            host = new Panel();
            host.BorderStyle = BorderStyle.FixedSingle;
            table = new GridTable();
            table.Dock = DockStyle.Fill;
            footer = new GridFooter(this);
            footer.Dock = DockStyle.Bottom;
            footer.Visible = false;
            filterRow = new GridAutoFilterRow(this);
            filterRow.Dock = DockStyle.Top;
            filterRow.Visible = false;
            headerPanel = CreateHeaderPanel();
            // Docked in reverse order of adding: the header first (at the very top), the table last.
            host.Controls.Add(table);
            host.Controls.Add(footer);
            host.Controls.Add(filterRow);
            if (headerPanel != null)
            {
                headerPanel.Dock = DockStyle.Top;
                host.Controls.Add(headerPanel);
            }

            table.CellValueNeeded += TableCellValueNeeded;
            table.CellValuePushed += TableCellValuePushed;
            table.CellFormatting += TableCellFormatting;
            table.CellPainting += TableCellPainting;
            table.CurrentCellChanged += TableCurrentCellChanged;
            table.CellMouseClick += TableCellMouseClick;
            table.CellMouseDoubleClick += TableCellMouseDoubleClick;
            table.ColumnHeaderMouseClick += TableColumnHeaderMouseClick;
            table.KeyDown += TableKeyDown;
            table.ColumnWidthChanged += TableColumnWidthChanged;
            table.Scroll += delegate { LayoutPanels(); };
            table.SizeChanged += delegate
            {
                if (OptionsView.ColumnAutoWidth)
                    FitRowHeights();
                LayoutPanels();
            };
            table.DataError += (sender, e) => e.ThrowException = false;
            table.Rebound += delegate { UpdateFocus(); };
        }

        private void LayoutPanels()
        {
            if (table == null)
                return;
            filterRow.LayoutBoxes();
            footer.Invalidate();
            if (headerPanel != null)
                headerPanel.Invalidate();
        }

        private GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < table.Columns.Count ? table.Columns[index].Tag as GridColumn : null;
        }

        private void TableCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            var value = GetRowCellValue(e.RowIndex, column);
            if (table.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                e.Value = value is bool ? value : false;
            else
                e.Value = value;
        }

        private void TableCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || !CanEdit(column) || IsCheckColumn(column))
                return;
            WriteCellValue(e.RowIndex, column, e.Value, true);
        }

        private void TableCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnAt(e.ColumnIndex);
            if (column == null || !IsValidRowHandle(e.RowIndex))
                return;
            var value = GetRowCellValue(e.RowIndex, column);
            if (!(table.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                e.Value = column.GetDisplayText(value);
                e.FormattingApplied = true;
            }

            var rowAppearance = new AppearanceObject();
            OnRowStyle(new RowStyleEventArgs(e.RowIndex, rowAppearance));
            var cellAppearance = new AppearanceObject();
            var defaultFont = e.CellStyle.Font ?? table.Font;
            cellAppearance.Font = rowAppearance.Options.UseFont && rowAppearance.Font != null ? rowAppearance.Font : defaultFont;
            if (rowAppearance.Options.UseBackColor)
                cellAppearance.BackColor = rowAppearance.BackColor;
            if (rowAppearance.Options.UseForeColor)
                cellAppearance.ForeColor = rowAppearance.ForeColor;
            OnRowCellStyle(new RowCellStyleEventArgs(e.RowIndex, column, value, cellAppearance));

            if (cellAppearance.Options.UseBackColor && !cellAppearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = cellAppearance.BackColor;
            if (cellAppearance.Options.UseForeColor && !cellAppearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = cellAppearance.ForeColor;
                e.CellStyle.SelectionForeColor = cellAppearance.ForeColor;
            }
            if (cellAppearance.Font != null && !ReferenceEquals(cellAppearance.Font, defaultFont))
                e.CellStyle.Font = cellAppearance.Font;
        }

        private void TableCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing > 0 || table.Rebinding)
                return;
            var current = table.CurrentCell;
            SetFocusFromUser(current != null ? current.RowIndex : GridControl.InvalidRowHandle);
        }

        private void TableCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            var location = table.PointToClient(Control.MousePosition);
            var mouse = new MouseEventArgs(e.Button, e.Clicks, location.X, location.Y, e.Delta);
            OnRowCellClick(new RowCellClickEventArgs(mouse, e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
            RaiseClick(mouse);
            if (e.Button == MouseButtons.Left && table.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                ToggleCheck(e.RowIndex, column);
        }

        private void TableCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var location = table.PointToClient(Control.MousePosition);
            RaiseDoubleClick(new MouseEventArgs(e.Button, 2, location.X, location.Y, e.Delta));
        }

        private void TableColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            var column = ColumnAt(e.ColumnIndex);
            if (column == null)
                return;
            SortBy(column, column == SortColumn && !SortDescending);
        }

        private void TableKeyDown(object sender, KeyEventArgs e)
        {
            var current = table.CurrentCell;
            if (e.KeyCode == Keys.Space && current != null && !table.IsCurrentCellInEditMode
                && table.Columns[current.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                var column = ColumnAt(current.ColumnIndex);
                if (column != null && CanEdit(column))
                {
                    ToggleCheck(current.RowIndex, column);
                    e.Handled = true;
                }
            }
            if (!e.Handled)
                RaiseKeyDown(e);
        }

        private void TableColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing == 0 && !OptionsView.ColumnAutoWidth)
            {
                var column = e.Column.Tag as GridColumn;
                if (column != null)
                    column.SetWidthFromView(e.Column.Width);
            }
            if (syncing == 0 && wrapColumns.Contains(e.Column))
                FitRowHeights();
            LayoutPanels();
        }
    }

    /// <summary>The DataGridView of a GridView: one row selected at a time, no new-row line.</summary>
    internal sealed class GridTable : DataGridView
    {
        /// <summary>True while the handle is made or the binding context changes: Mono's
        /// DataGridView then drops its current cell, which is not the user moving.</summary>
        public bool Rebinding { get; private set; }

        /// <summary>Raised after such a moment, so that the focused row is shown again.</summary>
        public event EventHandler Rebound;

        protected override void OnHandleCreated(EventArgs e)
        {
            Rebinding = true;
            try
            {
                base.OnHandleCreated(e);
            }
            finally
            {
                Rebinding = false;
            }
            OnRebound();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            Rebinding = true;
            try
            {
                base.OnBindingContextChanged(e);
            }
            finally
            {
                Rebinding = false;
            }
            OnRebound();
        }

        private void OnRebound()
        {
            var handler = Rebound;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public GridTable()
        {
            DoubleBuffered = true;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BorderStyle = BorderStyle.None;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
        }
    }

    /// <summary>The footer of a GridView: each column's totals under the column.</summary>
    internal sealed class GridFooter : Control
    {
        private readonly GridView view;

        public GridFooter(GridView view)
        {
            this.view = view;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Control;
            Height = Font.Height + 10;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                e.Graphics.DrawLine(pen, 0, 0, Width, 0);
                foreach (var shown in view.DisplayedColumns)
                {
                    var column = shown.Tag as GridColumn;
                    if (column == null || column.Summary.Count == 0)
                        continue;
                    var bounds = view.GetColumnBounds(shown);
                    var cell = new Rectangle(bounds.X + 1, 3, bounds.Width - 3, Height - 6);
                    if (cell.Width <= 2 || cell.Right < view.RowHeadersWidth)
                        continue;
                    e.Graphics.DrawRectangle(pen, cell);
                    var text = column.SummaryText;
                    var textBounds = new Rectangle(cell.X + 2, cell.Y, cell.Width - 4, cell.Height);
                    TextRenderer.DrawText(e.Graphics, text, Font, textBounds, ForeColor,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }

    /// <summary>The auto filter row of a GridView: a text box over each shown column.</summary>
    internal sealed class GridAutoFilterRow : Control
    {
        private readonly GridView view;
        private readonly Dictionary<DataGridViewColumn, TextBox> boxes = new Dictionary<DataGridViewColumn, TextBox>();

        public GridAutoFilterRow(GridView view)
        {
            this.view = view;
            BackColor = SystemColors.Control;
            using (var probe = new TextBox())
                Height = probe.PreferredHeight + 2;
        }

        public void Rebuild()
        {
            foreach (var box in boxes.Values)
            {
                Controls.Remove(box);
                box.Dispose();
            }
            boxes.Clear();
            if (!Visible)
                return;
            foreach (var shown in view.DisplayedColumns)
            {
                var column = shown.Tag as GridColumn;
                if (column == null)
                    continue;
                var box = new TextBox();
                box.BorderStyle = BorderStyle.FixedSingle;
                box.Text = view.GetAutoFilterText(column);
                box.TextChanged += delegate { view.SetAutoFilterText(column, box.Text); };
                boxes.Add(shown, box);
                Controls.Add(box);
            }
            LayoutBoxes();
        }

        public void LayoutBoxes()
        {
            foreach (var pair in boxes)
            {
                var bounds = view.GetColumnBounds(pair.Key);
                var left = Math.Max(bounds.X, view.RowHeadersWidth);
                var visible = bounds.Width > 0 && bounds.Right > left && left < Width;
                pair.Value.Visible = visible;
                if (visible)
                    pair.Value.SetBounds(left, 1, bounds.Right - left, Height - 2);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutBoxes();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && boxes.Count == 0)
                Rebuild();
        }
    }
}
