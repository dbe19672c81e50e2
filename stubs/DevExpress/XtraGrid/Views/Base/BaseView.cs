// Stand-in for the DevExpress WinForms controls (grid views, DevExpress.XtraGrid.Views.Base), built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>A cell's value is being changed (CellValueChanging, before it is written to the
    /// row) or has been changed (CellValueChanged).</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object Value { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }

        public int FocusedRowHandle { get; private set; }
    }

    /// <summary>Whether the user may change cells of the view.</summary>
    public class ColumnViewOptionsBehavior
    {
        private bool editable = true;
        private bool readOnly;

        internal event EventHandler Changed;

        public bool Editable
        {
            get { return editable; }
            set { editable = value; OnChanged(); }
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

    /// <summary>
    /// A way of showing a GridControl's data. The GridControl shows its MainView; setting a view's
    /// GridControl makes it that control's MainView when the control has none. Between BeginInit
    /// and EndInit (of the view or of its GridControl) nothing is built.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int initCount;

        protected BaseView()
        {
            Name = string.Empty;
        }

        /// <summary>A double click on a row of the view (the GridControl raises its own DoubleClick
        /// too). The EventArgs is a MouseEventArgs.</summary>
        public event EventHandler DoubleClick;

        public event EventHandler Click;

        public event KeyEventHandler KeyDown;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                var old = gridControl;
                gridControl = value;
                if (old != null && old.MainView == this)
                    old.MainView = null;
                if (value != null)
                {
                    if (!value.ViewCollection.Contains(this))
                        value.ViewCollection.Add(this);
                    if (value.MainView == null)
                        value.MainView = this;
                }
                OnDataSourceChanged();
            }
        }

        /// <summary>True between BeginInit and EndInit of the view or of its GridControl.</summary>
        public bool IsLoading
        {
            get { return initCount > 0 || (gridControl != null && gridControl.IsLoading); }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (!IsLoading)
                OnDataSourceChanged();
        }

        /// <summary>Reads the rows of the GridControl's DataSource again.</summary>
        public virtual void RefreshData()
        {
        }

        /// <summary>The control that shows the view inside its GridControl.</summary>
        internal abstract Control ViewControl { get; }

        /// <summary>Whether this view is the one its GridControl shows.</summary>
        internal bool IsShown
        {
            get { return gridControl != null && gridControl.MainView == this; }
        }

        internal void SetGridControl(GridControl control)
        {
            gridControl = control;
        }

        /// <summary>The data source, the view or its GridControl changed (or loading ended).</summary>
        internal virtual void OnDataSourceChanged()
        {
        }

        internal void RaiseDoubleClick(MouseEventArgs e)
        {
            var handler = DoubleClick;
            if (handler != null)
                handler(this, e);
            if (gridControl != null)
                gridControl.RaiseDoubleClick(e);
        }

        internal void RaiseClick(MouseEventArgs e)
        {
            var handler = Click;
            if (handler != null)
                handler(this, e);
            if (gridControl != null)
                gridControl.RaiseClick(e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            var handler = KeyDown;
            if (handler != null)
                handler(this, e);
            if (gridControl != null && !e.Handled)
                gridControl.RaiseKeyDown(e);
        }
    }

    /// <summary>
    /// A view of rows and columns. The rows are the items of the GridControl's DataSource (a
    /// BindingSource, an IListSource or any IEnumerable, read item by item), those that every
    /// column's FilterInfo fits, in the order of the sorted column. A row handle is the index of a
    /// row among the shown rows. Cell values are the row's properties by FieldName ("A.B" reads a
    /// property of a property). The rows are read again on RefreshData / RefreshDataSource and when
    /// the source says it changed (IBindingList.ListChanged, INotifyCollectionChanged); a row's
    /// INotifyPropertyChanged repaints it.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        private readonly List<object> sourceRows = new List<object>();
        private readonly List<object> rows = new List<object>();
        private readonly List<object> hookedSources = new List<object>();
        private readonly List<INotifyPropertyChanged> hookedRows = new List<INotifyPropertyChanged>();
        private readonly Dictionary<GridColumn, string> autoFilterTexts = new Dictionary<GridColumn, string>();
        private readonly Dictionary<Type, Dictionary<string, PropertyDescriptor>> propertyCache = new Dictionary<Type, Dictionary<string, PropertyDescriptor>>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private object focusedRow;
        private GridColumn sortColumn;
        private bool sortDescending;
        private bool loaded;
        private bool loading;
        private bool loadAgain;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new ColumnViewOptionsBehavior();
            OptionsBehavior.Changed += delegate { OnLayoutChanged(); };
        }

        /// <summary>Raised before an edited value is written to the row (a tick of a check box
        /// included); Value is the new value and the focused row is the edited one.</summary>
        public event CellValueChangedEventHandler CellValueChanging;

        /// <summary>Raised after an edited value was written to the row.</summary>
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>Raised when the focused row handle, or the row object at it, changes.</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public GridColumnCollection Columns { get; private set; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }

        /// <summary>The GridControl's DataSource.</summary>
        public object DataSource
        {
            get { return GridControl != null ? GridControl.DataSource : null; }
        }

        /// <summary>The number of shown rows (after the filters).</summary>
        public int RowCount
        {
            get { return rows.Count; }
        }

        /// <summary>The handle of the focused row; GridControl.InvalidRowHandle when none is.
        /// Setting a handle focuses that row; a handle out of range is ignored.</summary>
        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (value != GridControl.InvalidRowHandle && !IsValidRowHandle(value))
                    return;
                SetFocus(value, true);
            }
        }

        /// <summary>The row object at a handle, or null.</summary>
        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rows[rowHandle] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        /// <summary>The handle of the row shown at a position; rows are not grouped, so it is the
        /// position itself while it is in range.</summary>
        public int GetVisibleRowHandle(int visibleIndex)
        {
            return IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;
        }

        /// <summary>The handle of a row object among the shown rows; InvalidRowHandle when it is
        /// not shown.</summary>
        public int GetRowHandle(object row)
        {
            for (var i = 0; i < rows.Count; i++)
            {
                if (ReferenceEquals(rows[i], row))
                    return i;
            }
            return GridControl.InvalidRowHandle;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GetFieldValue(GetRow(rowHandle), fieldName);
        }

        /// <summary>The text the cell shows.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? string.Empty : column.GetDisplayText(GetRowCellValue(rowHandle, column));
        }

        /// <summary>Writes a value to a row's property (converted to the property's type) and
        /// raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            WriteCellValue(rowHandle, column, value, false);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value);
        }

        public override void RefreshData()
        {
            LoadData();
        }

        /// <summary>The shown columns in their order.</summary>
        internal virtual IList<GridColumn> GetVisibleColumns()
        {
            var indexed = Columns.Select((column, index) => new { column, index });
            return indexed.Where(x => x.column.Visible)
                .OrderBy(x => x.column.VisibleOrder)
                .ThenBy(x => x.index)
                .Select(x => x.column)
                .ToList();
        }

        internal int GetVisibleColumnIndex(GridColumn column)
        {
            return GetVisibleColumns().IndexOf(column);
        }

        internal GridColumn SortColumn
        {
            get { return sortColumn; }
        }

        internal bool SortDescending
        {
            get { return sortDescending; }
        }

        /// <summary>Sorts the rows by a column (null: the source order).</summary>
        internal void SortBy(GridColumn column, bool descending)
        {
            sortColumn = column;
            sortDescending = descending;
            ApplyFilterAndSort();
        }

        internal string GetAutoFilterText(GridColumn column)
        {
            string text;
            return autoFilterTexts.TryGetValue(column, out text) ? text : string.Empty;
        }

        /// <summary>The text typed in the auto filter row over a column: shown rows are those whose
        /// cell text contains it (without regard to case).</summary>
        internal void SetAutoFilterText(GridColumn column, string text)
        {
            if (string.IsNullOrEmpty(text))
                autoFilterTexts.Remove(column);
            else
                autoFilterTexts[column] = text;
            ApplyFilterAndSort();
        }

        internal string GetSummaryText(GridColumn column)
        {
            var parts = new List<string>();
            foreach (var item in column.Summary)
            {
                var field = item.FieldName.Length > 0 ? item.FieldName : column.FieldName;
                var values = rows.Select(row => GetFieldValue(row, field));
                parts.Add(item.Format(item.Calculate(values, rows.Count)));
            }
            return string.Join("  ", parts.ToArray());
        }

        /// <summary>Whether the user may change a column's cells: the view is editable and not
        /// read-only, the column allows it, and the row property can be written.</summary>
        internal bool CanEdit(GridColumn column)
        {
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !column.AllowsEdit)
                return false;
            var property = FindFieldProperty(column.FieldName);
            return property != null && !property.IsReadOnly;
        }

        /// <summary>The type of a field, read from the rows or from the data source's item type.</summary>
        internal Type GetFieldType(string fieldName)
        {
            var property = FindFieldProperty(fieldName);
            return property == null ? null : property.PropertyType;
        }

        internal static bool IsBoolType(Type type)
        {
            return type == typeof(bool) || type == typeof(bool?);
        }

        /// <summary>A column shows a check box when its field is a bool (or its ColumnEdit is a check edit).</summary>
        internal bool IsCheckColumn(GridColumn column)
        {
            return column.ColumnEdit is RepositoryItemCheckEdit || IsBoolType(GetFieldType(column.FieldName));
        }

        internal object GetFieldValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;
            var property = GetProperty(row, fieldName);
            if (property != null)
                return ReadProperty(property, row);
            if (fieldName.IndexOf('.') < 0)
                return null;
            var value = row;
            foreach (var part in fieldName.Split('.'))
            {
                if (value == null)
                    return null;
                property = GetProperty(value, part);
                if (property == null)
                    return null;
                value = ReadProperty(property, value);
            }
            return value;
        }

        /// <summary>
        /// Writes a cell: converts the value to the property's type, raises CellValueChanging
        /// (when asked), sets the property, raises CellValueChanged and repaints. Returns false when
        /// the value could not be written.
        /// </summary>
        internal bool WriteCellValue(int rowHandle, GridColumn column, object value, bool raiseChanging)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null)
                return false;
            var property = GetProperty(row, column.FieldName);
            if (property == null || property.IsReadOnly)
                return false;
            object converted;
            if (!TryConvert(value, property.PropertyType, out converted))
                return false;
            if (raiseChanging)
                OnCellValueChanging(new CellValueChangedEventArgs(rowHandle, column, converted));
            try
            {
                property.SetValue(row, converted);
            }
            catch (Exception)
            {
                OnLookChanged();
                return false;
            }
            OnCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, converted));
            OnLookChanged();
            return true;
        }

        internal override void OnDataSourceChanged()
        {
            LoadData();
        }

        internal void OnColumnsChanged()
        {
            OnLayoutChanged();
        }

        internal void OnColumnChanged(GridColumn column, ColumnChange change)
        {
            switch (change)
            {
                case ColumnChange.Filter:
                    ApplyFilterAndSort();
                    break;
                case ColumnChange.Look:
                    OnLookChanged();
                    break;
                case ColumnChange.Width:
                    OnColumnWidthChanged(column);
                    break;
                default:
                    OnLayoutChanged();
                    break;
            }
        }

        protected virtual void OnCellValueChanging(CellValueChangedEventArgs e)
        {
            var handler = CellValueChanging;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCellValueChanged(CellValueChangedEventArgs e)
        {
            var handler = CellValueChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            var handler = FocusedRowChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>The columns, their order or the options changed: the shown columns are built
        /// again (and the rows read, the first time).</summary>
        internal void OnLayoutChanged()
        {
            if (!CanShow())
                return;
            if (!loaded)
            {
                LoadData();
                return;
            }
            UpdateColumns();
            UpdateRows();
        }

        /// <summary>The rows' look may have changed: repaint.</summary>
        internal void OnLookChanged()
        {
            if (CanShow())
                InvalidateRows();
        }

        /// <summary>The UI shows the current columns.</summary>
        internal abstract void UpdateColumns();

        /// <summary>The UI shows the current rows and focused row.</summary>
        internal abstract void UpdateRows();

        /// <summary>The UI repaints the rows.</summary>
        internal abstract void InvalidateRows();

        internal abstract void OnColumnWidthChanged(GridColumn column);

        /// <summary>The UI moves its focus to the focused row.</summary>
        internal abstract void UpdateFocus();

        /// <summary>The user moved to another row.</summary>
        internal void SetFocusFromUser(int rowHandle)
        {
            SetFocus(rowHandle, false);
        }

        private bool CanShow()
        {
            return IsShown && !IsLoading && !GridControl.IsDisposed;
        }

        /// <summary>Reads the rows of the data source again, keeps the focused row where it can.</summary>
        private void LoadData()
        {
            if (!CanShow())
                return;
            if (GridControl.InvokeRequired)
            {
                if (GridControl.IsHandleCreated)
                    GridControl.BeginInvoke((MethodInvoker)LoadData);
                return;
            }
            if (loading)
            {
                loadAgain = true;
                return;
            }
            loading = true;
            try
            {
                do
                {
                    loadAgain = false;
                    ReadSource();
                    loaded = true;
                    UpdateColumns();
                    Filter();
                    UpdateRows();
                    KeepFocus();
                }
                while (loadAgain);
            }
            finally
            {
                loading = false;
            }
        }

        private void ApplyFilterAndSort()
        {
            if (!CanShow())
                return;
            if (!loaded)
            {
                LoadData();
                return;
            }
            Filter();
            UpdateRows();
            KeepFocus();
        }

        private void ReadSource()
        {
            Unhook();
            sourceRows.Clear();
            propertyCache.Clear();
            var items = ResolveRows(DataSource, hookedSources);
            foreach (var item in items)
                sourceRows.Add(item);
            Hook();
        }

        private void Filter()
        {
            var filters = Columns.Where(c => c.FilterInfo.FilterCriteria != null).ToList();
            var autoFilters = autoFilterTexts.Where(x => Columns.Contains(x.Key)).ToList();
            IEnumerable<object> shown = sourceRows.Where(row =>
            {
                foreach (var column in filters)
                {
                    try
                    {
                        if (!column.FilterInfo.FilterCriteria.Fit(field => GetFieldValue(row, field)))
                            return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                foreach (var filter in autoFilters)
                {
                    var text = filter.Key.GetDisplayText(GetFieldValue(row, filter.Key.FieldName));
                    if (text.IndexOf(filter.Value, StringComparison.CurrentCultureIgnoreCase) < 0)
                        return false;
                }
                return true;
            });
            if (sortColumn != null && Columns.Contains(sortColumn))
            {
                var comparer = new ValueComparer();
                var field = sortColumn.FieldName;
                shown = sortDescending
                    ? shown.OrderByDescending(row => GetFieldValue(row, field), comparer)
                    : shown.OrderBy(row => GetFieldValue(row, field), comparer);
            }
            rows.Clear();
            rows.AddRange(shown);
        }

        /// <summary>After the rows changed: the same row object stays focused where it is still
        /// shown, else the same handle (within range); FocusedRowChanged is raised when the handle
        /// or the object changed.</summary>
        private void KeepFocus()
        {
            int handle;
            var index = focusedRow == null ? -1 : rows.FindIndex(row => ReferenceEquals(row, focusedRow));
            if (index >= 0)
                handle = index;
            else if (rows.Count == 0)
                handle = GridControl.InvalidRowHandle;
            else if (focusedRowHandle < 0)
                handle = 0;
            else
                handle = Math.Min(focusedRowHandle, rows.Count - 1);
            SetFocus(handle, true);
        }

        private void SetFocus(int handle, bool moveUi)
        {
            var previous = focusedRowHandle;
            var previousRow = focusedRow;
            focusedRowHandle = handle;
            focusedRow = GetRow(handle);
            if (moveUi && CanShow())
                UpdateFocus();
            SyncCurrency();
            if (previous != focusedRowHandle || !ReferenceEquals(previousRow, focusedRow))
                OnFocusedRowChanged(new FocusedRowChangedEventArgs(previous, focusedRowHandle));
        }

        /// <summary>A BindingSource data source follows the focused row (its Position), as editors
        /// bound to the same BindingSource show the focused row.</summary>
        private void SyncCurrency()
        {
            var bindingSource = DataSource as BindingSource;
            if (bindingSource == null || focusedRow == null)
                return;
            try
            {
                var index = bindingSource.IndexOf(focusedRow);
                if (index >= 0 && bindingSource.Position != index)
                    bindingSource.Position = index;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The items of a data source: a BindingSource gives the items of its DataSource when that
        /// is a list (read afresh, so a collection view's own items count), else its List; an
        /// IListSource its list; any other IEnumerable its items. The objects that can say the rows
        /// changed are gathered in notifiers.
        /// </summary>
        private static IEnumerable ResolveRows(object source, List<object> notifiers)
        {
            if (source == null)
                return new object[0];
            if (source is IBindingList || source is INotifyCollectionChanged)
                notifiers.Add(source);
            var bindingSource = source as BindingSource;
            if (bindingSource != null)
            {
                var inner = bindingSource.DataSource;
                if (string.IsNullOrEmpty(bindingSource.DataMember) && inner != null && !(inner is Type)
                    && !(inner is string) && (inner is IEnumerable || inner is IListSource))
                {
                    return ResolveRows(inner, notifiers);
                }
                return bindingSource.List ?? (IEnumerable)new object[0];
            }
            var listSource = source as IListSource;
            if (listSource != null)
                return ResolveRows(listSource.GetList(), notifiers);
            var enumerable = source as IEnumerable;
            if (enumerable != null && !(source is string))
                return enumerable;
            return new object[0];
        }

        private void Hook()
        {
            foreach (var source in hookedSources)
            {
                var bindingList = source as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged += SourceListChanged;
                else
                    ((INotifyCollectionChanged)source).CollectionChanged += SourceCollectionChanged;
            }
            foreach (var row in sourceRows.OfType<INotifyPropertyChanged>())
            {
                row.PropertyChanged += RowPropertyChanged;
                hookedRows.Add(row);
            }
        }

        private void Unhook()
        {
            foreach (var source in hookedSources)
            {
                var bindingList = source as IBindingList;
                if (bindingList != null)
                    bindingList.ListChanged -= SourceListChanged;
                else
                    ((INotifyCollectionChanged)source).CollectionChanged -= SourceCollectionChanged;
            }
            hookedSources.Clear();
            foreach (var row in hookedRows)
                row.PropertyChanged -= RowPropertyChanged;
            hookedRows.Clear();
        }

        private void SourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
                RepaintFromAnyThread();
            else
                LoadData();
        }

        private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LoadData();
        }

        private void RowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RepaintFromAnyThread();
        }

        private void RepaintFromAnyThread()
        {
            if (!CanShow())
                return;
            if (GridControl.InvokeRequired)
            {
                if (GridControl.IsHandleCreated)
                    GridControl.BeginInvoke((MethodInvoker)OnLookChanged);
                return;
            }
            OnLookChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Unhook();
            base.Dispose(disposing);
        }

        /// <summary>The property of a field, from the first row or from the source's item type.</summary>
        private PropertyDescriptor FindFieldProperty(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
                return null;
            if (sourceRows.Count > 0 && sourceRows[0] != null)
                return FindPath(TypeDescriptor.GetProperties(sourceRows[0]), fieldName);
            var properties = GetItemProperties(DataSource);
            return properties == null ? null : FindPath(properties, fieldName);
        }

        private static PropertyDescriptor FindPath(PropertyDescriptorCollection properties, string fieldName)
        {
            var property = Find(properties, fieldName);
            if (property != null || fieldName.IndexOf('.') < 0)
                return property;
            foreach (var part in fieldName.Split('.'))
            {
                if (properties == null)
                    return null;
                property = Find(properties, part);
                if (property == null)
                    return null;
                properties = TypeDescriptor.GetProperties(property.PropertyType);
            }
            return property;
        }

        private static PropertyDescriptorCollection GetItemProperties(object source)
        {
            try
            {
                var type = source as Type;
                if (type != null)
                    return TypeDescriptor.GetProperties(type);
                var bindingSource = source as BindingSource;
                if (bindingSource != null && bindingSource.DataSource is Type)
                    return TypeDescriptor.GetProperties((Type)bindingSource.DataSource);
                var typedList = source as ITypedList;
                if (typedList != null)
                    return typedList.GetItemProperties(null);
                var listSource = source as IListSource;
                if (listSource != null)
                    return GetItemProperties(listSource.GetList());
                if (source is IEnumerable)
                {
                    foreach (var indexer in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        var parameters = indexer.GetIndexParameters();
                        if (indexer.Name == "Item" && parameters.Length == 1 && parameters[0].ParameterType == typeof(int)
                            && indexer.PropertyType != typeof(object))
                        {
                            return TypeDescriptor.GetProperties(indexer.PropertyType);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private PropertyDescriptor GetProperty(object row, string name)
        {
            if (row is ICustomTypeDescriptor)
                return Find(TypeDescriptor.GetProperties(row), name);
            Dictionary<string, PropertyDescriptor> byName;
            var type = row.GetType();
            if (!propertyCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, PropertyDescriptor>();
                propertyCache.Add(type, byName);
            }
            PropertyDescriptor property;
            if (!byName.TryGetValue(name, out property))
            {
                property = Find(TypeDescriptor.GetProperties(row), name);
                byName.Add(name, property);
            }
            return property;
        }

        private static PropertyDescriptor Find(PropertyDescriptorCollection properties, string name)
        {
            return properties.Find(name, false) ?? properties.Find(name, true);
        }

        private static object ReadProperty(PropertyDescriptor property, object row)
        {
            try
            {
                return property.GetValue(row);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Converts an edited value (often the typed text) to a property type.</summary>
        private static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            var canBeNull = !type.IsValueType || underlying != type;
            var text = value as string;
            if (value == null || value is DBNull || (text != null && text.Trim().Length == 0 && underlying != typeof(string)))
            {
                result = null;
                return canBeNull;
            }
            if (underlying.IsInstanceOfType(value))
                return true;
            var culture = CultureInfo.CurrentCulture;
            try
            {
                if (text == null)
                {
                    if (value is IConvertible && !underlying.IsEnum)
                    {
                        result = Convert.ChangeType(value, underlying, culture);
                        return true;
                    }
                    text = Convert.ToString(value, culture);
                }
                if (underlying == typeof(string))
                {
                    result = text;
                    return true;
                }
                if (underlying.IsEnum)
                {
                    result = Enum.Parse(underlying, text, true);
                    return true;
                }
                if (CriteriaNumber(underlying))
                {
                    var number = decimal.Parse(text.Replace("\u00A0", string.Empty).Replace(" ", string.Empty), NumberStyles.Any, culture);
                    result = Convert.ChangeType(number, underlying, culture);
                    return true;
                }
                result = TypeDescriptor.GetConverter(underlying).ConvertFromString(null, culture, text);
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        private static bool CriteriaNumber(Type type)
        {
            return type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort)
                || type == typeof(int) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong)
                || type == typeof(float) || type == typeof(double) || type == typeof(decimal);
        }

        /// <summary>Orders cell values: nulls first, then as the values compare.</summary>
        private sealed class ValueComparer : IComparer<object>
        {
            public int Compare(object x, object y)
            {
                var xNull = x == null || x is DBNull;
                var yNull = y == null || y is DBNull;
                if (xNull || yNull)
                    return xNull == yNull ? 0 : xNull ? -1 : 1;
                var compared = CriteriaOperator.Compare(x, y);
                if (compared.HasValue)
                    return compared.Value;
                return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
