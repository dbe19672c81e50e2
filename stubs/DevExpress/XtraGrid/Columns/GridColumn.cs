// Stand-in for the DevExpress WinForms controls (grid columns, DevExpress.XtraGrid.Columns), built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>What the user may do with a column's cells.</summary>
    public class OptionsColumn
    {
        private bool allowEdit = true;
        private bool allowFocus = true;
        private bool readOnly;

        internal event EventHandler Changed;

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; OnChanged(); }
        }

        public bool AllowFocus
        {
            get { return allowFocus; }
            set { allowFocus = value; OnChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnChanged(); }
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    /// <summary>The filter of a column: the rows shown are those its FilterCriteria fits.
    /// An empty filter (no criteria) lets every row through.</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
        {
        }

        public ColumnFilterInfo(CriteriaOperator filterCriteria)
        {
            FilterCriteria = filterCriteria;
        }

        public CriteriaOperator FilterCriteria { get; private set; }

        public string FilterString
        {
            get { return CriteriaOperator.ToString(FilterCriteria); }
        }

        public override string ToString()
        {
            return FilterString;
        }
    }

    /// <summary>
    /// A column of a grid view: the row property FieldName shown under Caption. A column shows
    /// while Visible; VisibleIndex orders the shown columns (setting it to -1 hides the column).
    /// </summary>
    public class GridColumn
    {
        // Visible columns with no index of their own go after those that have one, in the order
        // of the collection.
        private const int UnplacedIndex = 1000000;

        private string caption = string.Empty;
        private string fieldName = string.Empty;
        private string name = string.Empty;
        private int visibleIndex = -1;
        private int width = 75;
        private ColumnFilterInfo filterInfo = new ColumnFilterInfo();
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsColumn.Changed += delegate { OnChanged(ColumnChange.Layout); };
            DisplayFormat = new FormatInfo();
            DisplayFormat.Changed += delegate { OnChanged(ColumnChange.Look); };
            Summary = new GridColumnSummaryItemCollection();
            Summary.Changed += delegate { OnChanged(ColumnChange.Look); };
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(ColumnChange.Layout); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; OnChanged(ColumnChange.Layout); }
        }

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; }
        }

        public object Tag { get; set; }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                visibleIndex = value ? UnplacedIndex : -1;
                OnChanged(ColumnChange.Layout);
            }
        }

        /// <summary>The place of the column among the shown columns; -1 when it is hidden.</summary>
        public int VisibleIndex
        {
            get
            {
                if (visibleIndex < 0)
                    return -1;
                return View != null ? View.GetVisibleColumnIndex(this) : visibleIndex;
            }
            set
            {
                visibleIndex = value < 0 ? -1 : value;
                OnChanged(ColumnChange.Layout);
            }
        }

        /// <summary>The width in pixels; with the view's ColumnAutoWidth it is the column's share
        /// of the grid's width.</summary>
        public int Width
        {
            get { return width; }
            set
            {
                if (width == value)
                    return;
                width = Math.Max(value, 1);
                OnChanged(ColumnChange.Width);
            }
        }

        public OptionsColumn OptionsColumn { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public GridColumnSummaryItemCollection Summary { get; private set; }

        /// <summary>The filter on this column; setting it shows only the rows it fits.</summary>
        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set
            {
                filterInfo = value ?? new ColumnFilterInfo();
                OnChanged(ColumnChange.Filter);
            }
        }

        /// <summary>The editor of the cells: a RepositoryItemImageComboBox shows the Description
        /// of the value, a RepositoryItemMemoEdit wraps the text, a RepositoryItemCheckEdit shows a
        /// check box.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; OnChanged(ColumnChange.Layout); }
        }

        /// <summary>The view whose Columns hold this column.</summary>
        public ColumnView View { get; internal set; }

        /// <summary>The order key as set: -1 hidden, else the given index.</summary>
        internal int VisibleOrder
        {
            get { return visibleIndex; }
        }

        /// <summary>The footer text of the column's totals over the shown rows ("" without totals).</summary>
        public string SummaryText
        {
            get { return View != null ? View.GetSummaryText(this) : string.Empty; }
        }

        /// <summary>The header text: Caption, or FieldName when there is no caption.</summary>
        public string GetCaption()
        {
            return caption.Length > 0 ? caption : fieldName;
        }

        /// <summary>Whether the user may change the column's cells, as far as the column says.</summary>
        internal bool AllowsEdit
        {
            get { return OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly && OptionsColumn.AllowFocus; }
        }

        /// <summary>The text of a value of this column: its ColumnEdit's text for it, else the
        /// value in DisplayFormat.</summary>
        internal string GetDisplayText(object value)
        {
            var imageCombo = columnEdit as RepositoryItemImageComboBox;
            if (imageCombo != null)
                return imageCombo.GetDisplayText(value);
            return DisplayFormat.GetDisplayText(value);
        }

        internal void SetWidthFromView(int newWidth)
        {
            width = Math.Max(newWidth, 1);
        }

        public override string ToString()
        {
            return GetCaption();
        }

        private void OnChanged(ColumnChange change)
        {
            if (View != null)
                View.OnColumnChanged(this, change);
        }
    }

    /// <summary>What changed in a column, so the view does only what is needed.</summary>
    internal enum ColumnChange
    {
        Layout,
        Width,
        Look,
        Filter
    }

    /// <summary>The columns of a view. The string indexer finds a column by FieldName (then by Name).</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); }
        }

        public void AddRange(GridColumn[] columns)
        {
            if (columns == null)
                return;
            foreach (var column in columns)
            {
                column.View = view;
                Items.Add(column);
            }
            OnChanged();
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (var column in this)
            {
                if (column.FieldName == fieldName)
                    return column;
            }
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (var column in this)
            {
                if (column.Name == name)
                    return column;
            }
            return null;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].View = null;
            item.View = view;
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.View = null;
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (view != null)
                view.OnColumnsChanged();
        }
    }
}
